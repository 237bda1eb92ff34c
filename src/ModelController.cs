using UnityEngine;

/// <summary>
/// Base receiver for input gestures; every hook is a no-op until a subclass overrides it.
/// </summary>
public class ModelController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {}

    // Update is called once per frame
    void Update()
    {}

    public virtual void injectClick(WB_Click t)
    { }

    public virtual void injectDoubleClick(WB_Click t)
    {}

    public virtual void injectTouchBegin(WB_Touch t)
    {}

    public virtual void injectTouchMove(WB_Touch t)
    {}

    public virtual void injectTouchEnd(System.Collections.Generic.List<WB_Touch> tl)
    {}

    public virtual void injectZoomBegin(WB_TouchZoom t)
    {}

    public virtual void injectZoomMove(WB_TouchZoom t)
    {}

    public virtual void injectZoomEnd(WB_TouchZoom t)
    {}

    public virtual void setProperty(string name, string value)
    {}

    /// <summary>
    /// Returns the value in the form setProperty takes, or null when this controller does not hold
    /// the name.
    /// </summary>
    public virtual string getProperty(string name)
    {
        return null;
    }
}
