/*
 * Subscribes to three lists of global event ids and, when one fires, calls toggleOn, toggleOff or
 * toggleInv on the matching list of ToggleObjects, each with its own Vector3 argument. Each
 * objects array pairs by index with its args array, so the args must be at least as long.
 * Subscriptions made in Start are removed in OnDestroy.
 */
using UnityEngine;

public class EventToggleCtrl : MonoBehaviour
{
    public int[] mOnEvents;
    public Vector3[] mOnArgs;
    public ToggleObject[] mOnObjects;

    public int[] mOffEvents;
    public Vector3[] mOffArgs;
    public ToggleObject[] mOffObjects;

    public int[] mInvEvents;
    public Vector3[] mInvArgs;
    public ToggleObject[] mInvObjects;

    void Start()
    {
        foreach(int e  in mOnEvents) {
            GlobalEvent.subscribe(e, new GlobalEvent.DelegateType(onToggleOn));
        }
        foreach (int e in mOffEvents) {
            GlobalEvent.subscribe(e, new GlobalEvent.DelegateType(onToggleOff));
        }
        foreach (int e in mInvEvents) {
            GlobalEvent.subscribe(e, new GlobalEvent.DelegateType(onToggleInv));
        }
    }

    void OnDestroy()
    {
        // Passes new delegates over the same handlers that Start subscribed.
        foreach (int e in mOnEvents) {
            GlobalEvent.unsubscribe(e, new GlobalEvent.DelegateType(onToggleOn));
        }
        foreach (int e in mOffEvents) {
            GlobalEvent.unsubscribe(e, new GlobalEvent.DelegateType(onToggleOff));
        }
        foreach (int e in mInvEvents) {
            GlobalEvent.unsubscribe(e, new GlobalEvent.DelegateType(onToggleInv));
        }
    }

    void Update()
    {}

    private bool onToggleOn(int evnt, GameObject sender, System.Object arg)
    {
        // One ToggleArg serves the whole loop; its v3d is overwritten before each object, and
        // objects that are not alive are skipped.
        ToggleArg ta = new ToggleArg();
        for (int i = 0; i < mOnObjects.Length; ++i) {
            ta.v3d = mOnArgs[i];
            var o = mOnObjects[i];
            if (o.isAlive) {
                o.toggleOn(sender, ta);
            }
        }

        return true;
    }

    private bool onToggleOff(int evnt, GameObject sender, System.Object arg)
    {
        ToggleArg ta = new ToggleArg();
        for (int i = 0; i < mOffObjects.Length; ++i) {
            ta.v3d = mOffArgs[i];
            var o = mOffObjects[i];
            if (o.isAlive) {
                o.toggleOff(sender, ta);
            }
        }

        return true;
    }

    private bool onToggleInv(int evnt, GameObject sender, System.Object arg)
    {
        ToggleArg ta = new ToggleArg();
        for (int i = 0; i < mInvObjects.Length; ++i) {
            ta.v3d = mInvArgs[i];
            var o = mInvObjects[i];
            if (o.isAlive) {
                o.toggleInv(sender, ta);
            }
        }

        return true;
    }
}
