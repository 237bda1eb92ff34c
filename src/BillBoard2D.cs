/// <summary>
/// Keeps a UI RectTransform over a world object. Start moves it under the object named
/// mTargetCanvas, and each frame places it at mIndicator's main-camera screen point.
/// </summary>
public class BillBoard2D : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject mIndicator;
    private UnityEngine.RectTransform mTransform;
    public string mTargetCanvas = "UICanvas";

    private void Start()
    {
        mTransform = GetComponent<UnityEngine.RectTransform>();
        UnityEngine.GameObject canvas = UnityEngine.GameObject.Find(mTargetCanvas);
        transform.SetParent(canvas.transform);
        AnchorTo();
    }

    private void Update()
    {
        AnchorTo();
    }

    private void AnchorTo()
    {
        UnityEngine.Vector3 worldPos = mIndicator.transform.position;
        UnityEngine.Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(worldPos);
        // WorldToScreenPoint puts the distance from the camera in z; only the pixel x and y are
        // kept.
        screenPos.z = 0f;
        mTransform.position = screenPos;
    }
}
