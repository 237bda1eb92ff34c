/*
 * Orbits the main camera around this object on touch drags and moves it nearer or farther on pinch
 * zoom, re-aiming it each frame at a point offset from the object. Start derives distance limits
 * from the model's bounds and places the camera midway between them. Yaw and pitch can each be
 * held within an angle limit, and setProperty and getProperty expose the limits, distances, offset
 * and camera position as strings.
 */
using UnityEngine;

public class CameraRotCtrl : ModelController
{
    /// <summary>
    /// Setting this rebuilds the offset from the stored bounds centre, discarding any offset set
    /// through .camera_lookat_offset; when true only the centre's height is kept.
    /// </summary>
    public bool LookAtOffsetYOnly
    {
        get { return mbLookAtOffsetYOnly; }
        set
        {
            mbLookAtOffsetYOnly = value;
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
    private bool mbLimitPitch = true;
    private float mPitchLimitAngle = 60;
    private bool mbLimitYaw = false;
    private float mYawLimitAngle = 60;
    private float mStartYaw;
    /// <summary>
    /// Position from 0 to 1 between mMinDistance and mMaxDistance.
    /// </summary>
    private float mLerp_T = 0;
    private const float cZoomScale = 1;
    private bool mbLookAtOffsetYOnly = true;
    private float mMinDistance = 7f;
    private float mMaxDistance = 15f;

    void Start()
    {
        Bounds b = WB_Util.CalcModelBounds(this.transform);
        mTargetBounds = b;

        // Radius is half the bounds diagonal: a 4 by 4 by 2 box gives 3, so distances run 3 to 6
        // and the camera starts 4.5 away.
        float radius = b.size.magnitude * 0.5f;
        mMinDistance = radius * cZoomScale;
        mMaxDistance = radius * 2.0f;

        mLookAtOffset = b.center;
        if (mbLookAtOffsetYOnly) {
            mLookAtOffset.x = mLookAtOffset.z = 0;
        }
        mLookAtPoint = transform.position + mLookAtOffset;
        Transform tCamera = Camera.main.transform;
        tCamera.LookAt(mLookAtPoint, Vector3.up);
        mLerp_T = 0.5f;
        tCamera.position = mLookAtPoint - tCamera.forward * (mMinDistance * (1 - mLerp_T) + mMaxDistance * mLerp_T);
        // Yaw limits are measured from this heading.
        mStartYaw = tCamera.eulerAngles.y;
    }

    void Update()
    {
        mLookAtPoint = transform.position + mLookAtOffset;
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
        float roty = TouchDelta.x * cRotateScaleX;
        if (mbLimitYaw) {
            // Yaw from where Start placed the camera, within -180 to 180 degrees.
            float yaw = (tCamera.eulerAngles.y - mStartYaw + 540) % 360 - 180;
            // Clamps the resulting yaw rather than the step: yaw -20, step -50 and limit 60 give
            // -60 - (-20) = -40.
            roty = Mathf.Clamp(yaw + roty, -mYawLimitAngle, mYawLimitAngle) - yaw;
        }
        tCamera.RotateAround(tTarget.position, Vector3.up, roty);

        float rotx = TouchDelta.y * cRotateScaleY;
        float orix = tCamera.eulerAngles.x;
        // Adds the step and wraps the pitch into 0 to 360, even for negative sums.
        float tarx = ((orix + rotx) % 360 + 360) % 360;
        // Euler x runs 0 to 360, and so does tarx, so pitch is held within the limit angle down
        // and 360 less the limit angle, meaning that angle up.
        if (mbLimitPitch && tarx > mPitchLimitAngle && tarx < 180) {
            // Looking down past the limit is cut back to it: orix 50, rotx 20 and limit 60 give
            // tarx 70 and rotx 10.
            rotx = mPitchLimitAngle - orix;
        }
        else if (mbLimitPitch && tarx >= 180 && tarx < 360 - mPitchLimitAngle) {
            // Looking up past the limit stops at 360 less the limit, 300 for a limit of 60.
            rotx = 360 - mPitchLimitAngle - orix;
        }
        // Pitch turns about the camera's own right axis after the yaw step, so it follows the new
        // heading.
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
        // The zoom position is re-read from the real distance, so moves made through properties
        // carry over.
        float lerp = (delta.magnitude - mMinDistance) / (mMaxDistance - mMinDistance);
        mLerp_T = Mathf.Clamp01(lerp);

        // A pinch scale below 1 pushes the camera out: with distances 7 to 15 and current 11 the
        // value is 0.5, scale 0.8 adds 0.2, and the camera ends 12.6 away.
        mLerp_T += (1 - t.mScale) * cZoomScale;
        mLerp_T = Mathf.Clamp01(mLerp_T);
        float dis = mMinDistance + (mMaxDistance - mMinDistance) * mLerp_T;
        tCamera.position = mLookAtPoint - tCamera.forward * dis;
    }

    public override void injectZoomEnd(WB_TouchZoom t)
    {
    }

    public override void setProperty(string name, string value)
    {
        if (name == ".camera_min_distance") {
            mMinDistance = float.Parse(value);
        }
        else if (name == ".camera_max_distance") {
            mMaxDistance = float.Parse(value);
        }
        else if (name == ".camera_cur_distance") {
            Transform tCamera = Camera.main.transform;
            // Moves along the current view direction without changing the aim.
            tCamera.position = mLookAtPoint - tCamera.forward * float.Parse(value);
        }
        else if (name == ".camera_lookat_offset") {
            // Parsed from x,y,z; it applies at the next Update re-aim.
            mLookAtOffset = readVector(value);
        }
        else if (name == ".camera_position") {
            Camera.main.transform.position = readVector(value);
        }
        else if (name == ".camera_limit_pitch") {
            mbLimitPitch = readBool(value);
        }
        else if (name == ".camera_pitch_limit_angle") {
            mPitchLimitAngle = float.Parse(value);
        }
        else if (name == ".camera_limit_yaw") {
            mbLimitYaw = readBool(value);
        }
        else if (name == ".camera_yaw_limit_angle") {
            mYawLimitAngle = float.Parse(value);
        }
    }

    public override string getProperty(string name)
    {
        if (name == ".camera_min_distance") {
            return mMinDistance.ToString();
        }
        if (name == ".camera_max_distance") {
            return mMaxDistance.ToString();
        }
        if (name == ".camera_cur_distance") {
            return (mLookAtPoint - Camera.main.transform.position).magnitude.ToString();
        }
        if (name == ".camera_lookat_offset") {
            return writeVector(mLookAtOffset);
        }
        if (name == ".camera_position") {
            return writeVector(Camera.main.transform.position);
        }
        if (name == ".camera_limit_pitch") {
            return mbLimitPitch ? "1" : "0";
        }
        if (name == ".camera_pitch_limit_angle") {
            return mPitchLimitAngle.ToString();
        }
        if (name == ".camera_limit_yaw") {
            return mbLimitYaw ? "1" : "0";
        }
        if (name == ".camera_yaw_limit_angle") {
            return mYawLimitAngle.ToString();
        }
        return null;
    }

    /// <summary>
    /// Reads "x,y,z" as WB_V3d_F reads three parameters.
    /// </summary>
    private static Vector3 readVector(string value)
    {
        WB_V3d_F v = new WB_V3d_F();
        v.read(value.Split(','), 0);
        return v.value;
    }

    private static string writeVector(Vector3 v)
    {
        // Written in the same comma form that readVector parses.
        return v.x + "," + v.y + "," + v.z;
    }

    private static bool readBool(string value)
    {
        WB_bool b = new WB_bool();
        b.read(new string[] { value }, 0);
        return b.value;
    }
}
