/// <summary>
/// Fades the renderer's material alpha with the ToggleObject lerp value and keeps the material's
/// own RGB. It activates the object when a fade starts and can deactivate it when a fade ends at
/// alpha 0.
/// </summary>
[UnityEngine.RequireComponent(typeof(UnityEngine.Renderer))]
public class AlphaFadeToggle : ToggleObject
{
    private UnityEngine.Renderer mRenderer;
    private UnityEngine.Color mColor;
    public bool mbDeactivateAfterFadeOut;

    private void Start()
    {
        mRenderer = GetComponent<UnityEngine.Renderer>();
        if (mRenderer != null)
        {
            // The colour is cached once, so applyLerp changes only its alpha.
            mColor = mRenderer.material.color;
        }
        base.Start();
    }

    protected override void applyLerp(float v)
    {
        mColor.a = v;
        if (mRenderer != null)
        {
            mRenderer.material.color = mColor;
        }
    }

    protected override void onStart()
    {
        gameObject.SetActive(true);
    }

    protected override void onEnd()
    {
        if (mbDeactivateAfterFadeOut && mColor.a == 0f)
        {
            gameObject.SetActive(false);
        }
    }
}
