/// <summary>
/// Sets blend shape 0 of the object's SkinnedMeshRenderer to the lerp value, so toggle ranges are
/// given in blend-shape weight units.
/// </summary>
public class BlendShapeToggle : ToggleObject
{
    private UnityEngine.SkinnedMeshRenderer mSkin;

    private void Start()
    {
        mSkin = GetComponent<UnityEngine.SkinnedMeshRenderer>();
        base.Start();
    }

    protected override void applyLerp(float v)
    {
        if (mSkin != null)
        {
            mSkin.SetBlendShapeWeight(0, v);
        }
    }
}
