/// <summary>
/// A base class for components that animate one value between two end points and act on it.
/// toggleOn starts mLerp from v3d.x to v3d.y, toggleOff goes from v3d.y to v3d.x, and v3d.z is
/// passed as the third StartLerp argument. The start value is applied at once, and Update feeds
/// each later step to applyLerp. onStart runs when a toggle begins and onEnd when the lerp arrives,
/// either at once or in a later Update. The shutdown flags clear isAlive after a toggle completes
/// in their direction.
/// </summary>
public class ToggleArg
{
    public UnityEngine.Vector3 v3d;
}

public class ToggleObject : UnityEngine.MonoBehaviour
{
    public bool bInitOn;
    public bool bShutdownAfterToggleOn;
    public bool bShutdownAfterToggleOff;
    /// <summary>
    /// toggleOn, toggleOff and Update share this instance; each new toggle calls StartLerp on it
    /// again.
    /// </summary>
    protected Lerp0To1 mLerp = new Lerp0To1();

    public bool isOn { get; protected set; }

    public bool isFinished { get; protected set; }

    public bool isAlive { get; protected set; }

    /// <summary>
    /// Subclasses with their own Start must call base.Start, as the fade and blend-shape toggles
    /// do. Otherwise isAlive stays false and isOn ignores bInitOn.
    /// </summary>
    protected void Start()
    {
        isAlive = true;
        isOn = bInitOn;
        isFinished = true;
    }

    protected virtual void Update()
    {
        // onEnd runs from Update only on a frame where mLerp.Update returns true and the lerp is
        // no longer in progress.
        bool arrived = mLerp.Update();
        if (mLerp.InProgress)
        {
            isFinished = false;
            applyLerp(mLerp.CurrentValue.x);
        }
        else if (arrived)
        {
            isFinished = true;
            applyLerp(mLerp.CurrentValue.x);
            if (bShutdownAfterToggleOn && isOn)
            {
                isAlive = false;
            }
            if (bShutdownAfterToggleOff && !isOn)
            {
                isAlive = false;
            }
            onEnd();
        }
    }

    public virtual void toggleOn(UnityEngine.GameObject sender, ToggleArg v)
    {
        UnityEngine.Vector3 range = v.v3d;
        mLerp.StartLerp(range.x, range.y, range.z);
        // onStart runs before the first applyLerp, so AlphaFadeToggle activates its object before
        // setting the start alpha.
        onStart();
        applyLerp(range.x);
        isOn = true;
        // If mLerp reports it has already arrived, the toggle completes here, handling the
        // shutdown flag and onEnd without waiting for Update.
        isFinished = mLerp.LastArriveEnd;
        if (isFinished)
        {
            if (bShutdownAfterToggleOn)
            {
                isAlive = false;
            }
            onEnd();
        }
    }

    public virtual void toggleOff(UnityEngine.GameObject sender, ToggleArg v)
    {
        UnityEngine.Vector3 range = v.v3d;
        // The same range runs reversed, so one ToggleArg can drive both directions. For example
        // v3d (0, 1, z) goes 0→1 on and 1→0 off.
        mLerp.StartLerp(range.y, range.x, range.z);
        onStart();
        applyLerp(range.y);
        isOn = false;
        isFinished = mLerp.LastArriveEnd;
        if (isFinished)
        {
            if (bShutdownAfterToggleOff)
            {
                isAlive = false;
            }
            onEnd();
        }
    }

    public virtual void toggleInv(UnityEngine.GameObject sender, ToggleArg v)
    {
        // isOn is set when a toggle starts, so inverting mid-fade restarts from the opposite end
        // value rather than from the current one.
        if (isOn)
        {
            toggleOff(sender, v);
        }
        else
        {
            toggleOn(sender, v);
        }
    }

    public virtual void stop()
    {
        // Only the flag is set. mLerp is left as is, and Update sets isFinished false again while
        // it is in progress.
        isFinished = true;
    }

    protected virtual void applyLerp(float v)
    {
    }

    protected virtual void onStart()
    {
    }

    protected virtual void onEnd()
    {
    }
}
