/// <summary>
/// Sets a uniform scale from the value given to applyLerp; with mbUseCurrent set, toggleOn first
/// writes the current x scale into v.v3d.x, and toggleOff into v.v3d.y, before calling the base
/// class.
/// </summary>
public class ZoomToggle : ToggleObject
{
    public bool mbUseCurrent;

    public override void toggleOn(UnityEngine.GameObject sender, ToggleArg v)
    {
        if (mbUseCurrent)
        {
            v.v3d.x = transform.localScale.x;
        }
        base.toggleOn(sender, v);
    }

    public override void toggleOff(UnityEngine.GameObject sender, ToggleArg v)
    {
        if (mbUseCurrent)
        {
            v.v3d.y = transform.localScale.x;
        }
        base.toggleOff(sender, v);
    }

    protected override void applyLerp(float v)
    {
        transform.localScale = new UnityEngine.Vector3(v, v, v);
    }
}
