/// <summary>
/// Base class for per-scene behaviours. OnSceneActivate and OnSceneDeactivate are empty virtual
/// hooks for subclasses.
/// </summary>
public class SceneLogic : UnityEngine.MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public virtual void OnSceneActivate()
    {
    }

    public virtual void OnSceneDeactivate()
    {
    }
}
