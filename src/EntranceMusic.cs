/// <summary>
/// Plays the AudioSource on its own object at Start and on each scene activation, and stops it on
/// deactivation. Without an AudioSource both calls do nothing.
/// </summary>
public class EntranceMusic : SceneLogic
{
    private UnityEngine.AudioSource mAS;

    private void Start()
    {
        mAS = transform.GetComponent<UnityEngine.AudioSource>();
        PlayMusic();
    }

    private void Update()
    {
    }

    public override void OnSceneActivate()
    {
        PlayMusic();
    }

    public override void OnSceneDeactivate()
    {
        StopMusic();
    }

    private void PlayMusic()
    {
        if (mAS != null)
        {
            mAS.Play();
        }
    }

    private void StopMusic()
    {
        if (mAS != null)
        {
            mAS.Stop();
        }
    }
}
