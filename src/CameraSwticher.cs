/// <summary>
/// A scene hook that turns the cameras it found at Start on when the scene activates and off when
/// it deactivates. The list is captured only once.
/// </summary>
public class CameraSwticher : SceneLogic
{
    private UnityEngine.Camera[] mAllCamera;

    private void Start()
    {
        mAllCamera = UnityEngine.Object.FindObjectsOfType<UnityEngine.Camera>();
    }

    private void Update()
    {
    }

    public override void OnSceneActivate()
    {
        for (int i = 0; i < mAllCamera.Length; i++)
        {
            mAllCamera[i].gameObject.SetActive(true);
        }
    }

    public override void OnSceneDeactivate()
    {
        for (int i = 0; i < mAllCamera.Length; i++)
        {
            mAllCamera[i].gameObject.SetActive(false);
        }
    }
}
