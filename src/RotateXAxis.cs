/// <summary>
/// Spins the object about its local X axis at mRotateSpeed degrees per second, scaled by the frame
/// time.
/// </summary>
public class RotateXAxis : UnityEngine.MonoBehaviour
{
    public float mRotateSpeed = 300f;

    private void Start()
    {
    }

    private void Update()
    {
        transform.Rotate(UnityEngine.Vector3.right, UnityEngine.Time.deltaTime * mRotateSpeed, UnityEngine.Space.Self);
    }
}
