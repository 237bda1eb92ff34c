using UnityEngine;

/// <summary>
/// Orbits and zooms the main camera around this object's bounds, keeping it pointed at a look-at
/// point.
/// </summary>
public class CameraRotCtrl : ModelController
{
    public bool LookAtOffsetYOnly
    {
        get { return mbLookAtOffsetYOnly; }
        set
        {
            mbLookAtOffsetYOnly = value;
            // Recomputed from the stored bounds; this takes effect only after Start has measured
            // them.
            mLookAtOffset = mTargetBounds.center;
            if (mbLookAtOffsetYOnly) {
                mLookAtOffset.x = mLookAtOffset.z = 0;
            }
        }
    }

    private Bounds mTargetBounds;
    private Vector3 mLookAtPoint;
    private Vector3 mLookAtOffset;

    private const float cRotateScaleX = 0.15f;
    private const float cRotateScaleY = 0.1f;
    private const float cYLimitAngle = 60;
    private float mLerp_T = 0;
    private const float cZoomScale = 1;
    private bool mbLookAtOffsetYOnly = true;
    private float mMinDistance = 7f;
    private float mMaxDistance = 15f;

    void Start()
    {
        Bounds b = WB_Util.CalcModelBounds(this.transform);
        mTargetBounds = b;

        float radius = b.size.magnitude * 0.5f;
        // Zoom range runs from the bounds' half diagonal to its full diagonal, e.g. half diagonal
        // 5 gives 5 to 10.
        mMinDistance = radius * cZoomScale;
        mMaxDistance = radius * 2.0f;

        mLookAtOffset = b.center;
        if (mbLookAtOffsetYOnly) {
            mLookAtOffset.x = mLookAtOffset.z = 0;
        }
        mLookAtPoint = transform.position + mLookAtOffset;
        Transform tCamera = Camera.main.transform;
        tCamera.LookAt(mLookAtPoint, Vector3.up);
        // The camera starts halfway between the min and max distance.
        mLerp_T = 0.5f;
        tCamera.position = mLookAtPoint - tCamera.forward * (mMinDistance * (1 - mLerp_T) + mMaxDistance * mLerp_T);
    }

    void Update()
    {
        mLookAtPoint = transform.position + mLookAtOffset;
        // Re-aims every frame so the target moving or turning keeps the camera centred.
        Camera.main.transform.LookAt(mLookAtPoint, Vector3.up);
    }

    public override void injectTouchBegin(WB_Touch t)
    {
    }

    public override void injectTouchMove(WB_Touch t)
    {
        Transform tCamera = Camera.main.transform;
        Vector2 TouchDelta = t.mDeltaPosition;
        Transform tTarget = this.transform;
        // Horizontal drag orbits around world up at 0.15 degrees per pixel.
        tCamera.RotateAround(tTarget.position, Vector3.up, TouchDelta.x * cRotateScaleX);

        var euler = tCamera.eulerAngles;
        float rotx = TouchDelta.y * cRotateScaleY;
        float orix = euler.x;
        float tarx = orix + rotx;
        // Euler x runs 0 to 360, so pitch is held within 60 degrees down and 300, meaning 60
        // degrees up.
        if (tarx > cYLimitAngle && tarx < 180) {
            rotx = cYLimitAngle - orix;
        }
        else if (tarx >= 180 && tarx < 300) {
            rotx = 300 - orix;
        }
        tCamera.RotateAround(tTarget.position, tCamera.right, rotx);
    }

    public override void injectTouchEnd(System.Collections.Generic.List<WB_Touch> tl)
    {
    }

    public override void injectZoomBegin(WB_TouchZoom t)
    {
    }

    public override void injectZoomMove(WB_TouchZoom t)
    {
        Transform tCamera = Camera.main.transform;
        Vector3 delta = mLookAtPoint - tCamera.position;
        // Works out the current zoom fraction from the real distance, so orbiting or other
        // movement is taken into account.
        float lerp = (delta.magnitude - mMinDistance) / (mMaxDistance - mMinDistance);
        mLerp_T = Mathf.Clamp01(lerp);

        // A pinch scale below 1 zooms out and above 1 zooms in; 0.9 adds 0.1 of the range.
        mLerp_T += (1 - t.mScale) * cZoomScale;
        mLerp_T = Mathf.Clamp01(mLerp_T);
        float dis = mMinDistance + (mMaxDistance - mMinDistance) * mLerp_T;
        tCamera.position = mLookAtPoint - tCamera.forward * dis;
    }

    public override void injectZoomEnd(WB_TouchZoom t)
    {
    }
}
