/// <summary>
/// At Start it reparents the object under the game object named mTargetParent, or to the scene root
/// if the name is empty or not found. It then disables itself.
/// </summary>
public class DetatchFromParent : UnityEngine.MonoBehaviour
{
    public string mTargetParent;

    private void Start()
    {
        if (string.IsNullOrEmpty(mTargetParent))
        {
            transform.SetParent(null);
        }
        else
        {
            UnityEngine.GameObject parent = UnityEngine.GameObject.Find(mTargetParent);
            transform.SetParent(parent != null ? parent.transform : null);
        }
        enabled = false;
    }

    private void Update()
    {
    }
}
