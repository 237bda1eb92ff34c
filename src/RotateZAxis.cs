/// <summary>
/// Spins the object about its local Z axis at mRotateSpeed degrees per second, scaled by the frame
/// time.
/// </summary>
public class RotateZAxis : UnityEngine.MonoBehaviour
{
    public float mRotateSpeed = 300f;

    private void Start()
    {
    }

    private void Update()
    {
        transform.Rotate(UnityEngine.Vector3.forward, UnityEngine.Time.deltaTime * mRotateSpeed, UnityEngine.Space.Self);
    }
}
