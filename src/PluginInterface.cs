/*
 * Sends messages to the Android side by calling a static Java method with an event name and two
 * parameters, and adds the PluginMessageCenter that receives replies to this singleton's
 * GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class PluginInterface : Singleton<PluginInterface>
{
    private PluginMessageCenter messageCenter;

    private const string packageName = "testu.sd.com.testu.";

    /// <summary>
    /// Java class handles cached by short class name, each built once under the fixed package
    /// prefix.
    /// </summary>
    private static Dictionary<string, AndroidJavaClass> s_AndroidPlayer = new Dictionary<string, AndroidJavaClass>();

    public PluginMessageCenter MessageCenter
    {
        get
        {
            return messageCenter;
        }
    }

    void Awake()
    {
        messageCenter = gameObject.AddComponent<PluginMessageCenter>();
    }

    private static AndroidJavaClass getAndroidPlayer(string ClassName)
    {
        AndroidJavaClass jc = null;
        if (s_AndroidPlayer != null)
        {
            if (s_AndroidPlayer.ContainsKey(ClassName)) {
                jc = s_AndroidPlayer[ClassName];
            }
            else {
                jc = new AndroidJavaClass(packageName + ClassName);
                s_AndroidPlayer.Add(ClassName, jc);
            }
        }
        return jc;
    }

    public static void SendMessageToPlugin(string msg, string param1, string param2)
    {
        Debug.LogFormat("[unity] SendMessageToPlugin() eventName = {0} , param1 = {1} , param2 = {2}, at: {3}", msg, param1, param2, Time.realtimeSinceStartup);
        AndroidJavaClass jcpc = getAndroidPlayer("AndroidMessageCenter");
        // The class handle is made on first use and reused for later messages.
        jcpc.CallStatic("SendMessageToAndroid", msg, param1, param2);
    }
}
