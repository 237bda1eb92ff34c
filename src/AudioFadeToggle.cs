/// <summary>
/// Drives an AudioSource's volume with the ToggleObject lerp value, and if asked deactivates the
/// object when a fade ends at volume 0. Without an AudioSource it does nothing.
/// </summary>
public class AudioFadeToggle : ToggleObject
{
    private UnityEngine.AudioSource mAudio;
    public bool mbDeactivateAfterFadeOut;

    private void Start()
    {
        mAudio = GetComponent<UnityEngine.AudioSource>();
        base.Start();
    }

    protected override void applyLerp(float v)
    {
        if (mAudio != null)
        {
            mAudio.volume = v;
        }
    }

    protected override void onEnd()
    {
        if (mbDeactivateAfterFadeOut && mAudio != null && mAudio.volume == 0f)
        {
            gameObject.SetActive(false);
        }
    }
}
