/*
 * Receives caret-separated strings from the plugin and posts them to NotificationCenter keyed by
 * the hash of the first part, passing all parts, the name included, as parameters.
 */
using UnityEngine;

public class PluginMessageCenter : MonoBehaviour
{
    public void MessageFromPlugin(string message)
    {
        /*
         * 格式定义，使用^符号分割字符串
         * 第一个字符串 EventName 
         * 第二个字符串 Param1 
         * 第三个字符串 Param2
         */
        Debug.LogFormat("[unity] Message From Plugin : {0}, TimeStamp: {1}", message, Time.realtimeSinceStartup);

        char[] strSeparator = { '^' };
        string[] strMsg = message.Split(strSeparator);

        // Observers must register under the same name's GetHashCode to receive this.
        NotificationCenter.GetInstance().PostNotification(strMsg[0].GetHashCode(), strMsg);
    }
}
