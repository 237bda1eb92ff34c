/*
 * Lazily created single store that maps integer event ids to multicast handlers taking the id and
 * a string array. Observers add and remove handlers per id, and PostNotification calls every
 * handler registered for the id.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
    // Singleton.
    private static NotificationCenter mInstance;

    // 事件委托的字典
    public Dictionary<int, OnAppEventDelegate> notificationDelegateDict = new Dictionary<int, OnAppEventDelegate>();

    // Use this for initialization.
    public NotificationCenter()
    {

    }

    // 獲取到實例
    public static NotificationCenter GetInstance()
    {
        if (mInstance == null) {
            mInstance = new NotificationCenter();
        }
        return mInstance;
    }

    // 增加一个响应事件
    public void AddObsever(int name, OnAppEventDelegate onNotified)
    {
        OnAppEventDelegate list = null;
        notificationDelegateDict.TryGetValue(name, out list);
        // Skips only when the new handler equals the whole stored delegate, such as a sole
        // identical handler; otherwise it is appended.
        if (onNotified != list) {
            list += onNotified;
            notificationDelegateDict[name] = list;
        }
    }

    // 移除一个响应事件
    public void RemoveObsever(int name, OnAppEventDelegate onNotified)
    {
        OnAppEventDelegate list = null;
        // A null handler removes every handler for the id.
        if (null == onNotified) {
            if (notificationDelegateDict.ContainsKey(name)) {
                notificationDelegateDict.Remove(name);
            }
        }
        else if (notificationDelegateDict.TryGetValue(name, out list)) {
            list -= onNotified;
            // Removing the last handler drops the id, so hasEvent then returns false.
            if (null == list) {
                notificationDelegateDict.Remove(name);
            }
            else {
                notificationDelegateDict[name] = list;
            }
        }
    }

    // Send Notification.
    public void PostNotification(int name, string[] param)
    {
        OnAppEventDelegate list = null;
        if (notificationDelegateDict.TryGetValue(name, out list)) {
            if (null != list) {
                list(name, param);
            }
        }
    }

    public bool hasEvent(int name)
    {
        return notificationDelegateDict.ContainsKey(name);
    }
}
