/*
 * Static event bus keyed by integer ids, each id mapping to one combined multicast delegate of
 * listeners. fire calls listeners newest first and removes any that return false, so a listener
 * stays subscribed only by returning true.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalEvent : Singleton<GlobalEvent>
{
    public delegate bool DelegateType(int evnt, GameObject sender, System.Object e);
    static Dictionary<int, System.Delegate> m_Delegates = new Dictionary<int, System.Delegate>();

    public static void subscribe(int evnt, DelegateType listener)
    {
        System.Delegate d;

        if (m_Delegates.TryGetValue(evnt, out d))
        {
            m_Delegates[evnt] = System.Delegate.Combine(d, listener);
        }
        else
        {
            m_Delegates[evnt] = listener;
        }
    }

    public static void unsubscribe(int evnt, DelegateType listener)
    {
        System.Delegate d;

        if (m_Delegates.TryGetValue(evnt, out d))
        {
            var currentDel = System.Delegate.Remove(d, listener);

            // Delegate.Remove returns null when the last listener goes, and the key is then
            // dropped so fire finds nothing.
            if (currentDel == null)
            {
                m_Delegates.Remove(evnt);
            }
            else
            {
                m_Delegates[evnt] = currentDel;
            }
        }
    }

    /// <summary>
    /// Drops every listener for each given id; ids with no listeners are skipped.
    /// </summary>
    public static void unsubscribe_all(params int[] evnts)
    {
        for (int i = 0; i < evnts.Length; ++i)
        {
            int evnt = evnts[i];
            if (m_Delegates.ContainsKey(evnt))
            {
                m_Delegates.Remove(evnt);
            }
        }
    }

    public static void fire(int evnt, GameObject sender, System.Object arg)
    {
        System.Delegate d;
        if (m_Delegates.TryGetValue(evnt, out d))
        {
            // A snapshot: listeners added or removed during the loop do not change this pass.
            System.Delegate[] ds = d.GetInvocationList();
            for (int i = ds.Length - 1; i >= 0; --i)
            {
                DelegateType callback = ds[i] as DelegateType;

                bool ret = callback.Invoke(evnt, sender, arg);
                // Looks the delegate up again, because earlier callbacks in this pass may have
                // changed it.
                if (ret == false && m_Delegates.TryGetValue(evnt, out d))
                {
                    System.Delegate currentDel = System.Delegate.Remove(d, callback);
                    if (currentDel == null)
                    {
                        m_Delegates.Remove(evnt);
                    }
                    else
                    {
                        m_Delegates[evnt] = currentDel;
                    }
                }
            }
        }
    }
}
