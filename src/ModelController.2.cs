using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Free-axis spin. While dragging, the transform is rotated directly with the body kinematic. On
/// release, the recent swipe velocity becomes torque so the model keeps spinning.
/// </summary>
public class StoneRotCtrl : ModelController
{
    public float cRotateScale = 0.0015f;
    public float cTouchBackTraceTime = 0.1f;
    public float cTorqueScale = 1.0f;
    Rigidbody mRigidBody;
    Vector3 mRotAxis;

    void Start()
    {
        mRigidBody = gameObject.GetComponent<Rigidbody>();
    }

    void Update()
    {
    }

    public override void injectTouchBegin(WB_Touch t)
    {
        if (mRigidBody != null)
        {
            // Kinematic so physics does not move the body while the finger drives the transform.
            mRigidBody.isKinematic = true;
        }
        mRotAxis.Set(0.0f, 0.0f, 0.0f);

        // The Vector3 converts to a Vector4 with w = 0, so the begin event carries a zero axis and
        // zero angle.
        Vector4 e = mRotAxis;
        GlobalEvent.fire(wbEvent.gameplay_rotctrl_begin, gameObject, e);
    }

    public override void injectTouchMove(WB_Touch t)
    {
        Vector3 axis = WB_Util.RotAxisOfScreenDeltaMove(t.mDeltaPosition);

        float move_len = axis.magnitude;
        // Axes shorter than 0.01 are skipped so a near-zero vector is never normalised.
        if (move_len > 0.01f)
        {
            mRotAxis = axis.normalized;
            transform.RotateAround(mRotAxis, move_len * cRotateScale);
            // The w component carries the angle just applied. A 100 unit move gives 100 * 0.0015 =
            // 0.15.
            Vector4 e = new Vector4(mRotAxis.x, mRotAxis.y, mRotAxis.z, move_len * cRotateScale);
            GlobalEvent.fire(wbEvent.gameplay_rotctrl_update, gameObject, e);
        }
    }

    public override void injectTouchEnd(List<WB_Touch> tl)
    {
        if (mRigidBody != null)
        {
            mRigidBody.isKinematic = false;

            int num = tl.Count;
            // ModelMgr always appends the end touch before calling this, so tl is never empty.
            WB_Touch curr_touch = tl[num - 1]; // get last
            int backward_point_index = WB_Util.GetFinalTurningPoint(tl, cTouchBackTraceTime);
            WB_Touch backward_touch = tl[backward_point_index];

            Vector2 pos_dt = curr_touch.mPosition - backward_touch.mPosition;
            float time_dt = curr_touch.mTime - backward_touch.mTime;
            // Below 10 ms no torque is added, which avoids dividing by a tiny time. The body is
            // still released to physics.
            if (time_dt > 0.01f)
            {
                Vector3 axis = WB_Util.RotAxisOfScreenDeltaMove(pos_dt);
                mRotAxis = axis.normalized;
                // Example: 200 units over 0.1 s gives 200 * 0.0015 / 0.1 = 3. With fixedDeltaTime
                // 0.02 the torque is 150.
                float speed = pos_dt.magnitude * cRotateScale / time_dt;
                float factor = cTorqueScale;
                float deltaTimeScale = Time.fixedDeltaTime;
                // Dividing by fixedDeltaTime cancels the one-step integration of ForceMode.Force,
                // so the angular velocity changes by about speed over inertia.
                float torqueMag = (factor * speed) / deltaTimeScale;
                Vector3 torqueDir = mRotAxis * torqueMag;
                mRigidBody.AddTorque(torqueDir, ForceMode.Force);
            }
        }

        // With no rigidbody, this reports the last drag axis with w = 0.
        Vector4 e = mRotAxis;
        GlobalEvent.fire(wbEvent.gameplay_rotctrl_end, gameObject, e);
    }

    public override void setProperty(string name, string value)
    {
        if (name == ".rotate_scale")
        {
            cRotateScale = float.Parse(value);
        }
        else if (name == ".torque_scale")
        {
            cTorqueScale = float.Parse(value);
        }
    }

    public override string getProperty(string name)
    {
        if (name == ".rotate_scale")
        {
            return cRotateScale.ToString();
        }
        if (name == ".torque_scale")
        {
            return cTorqueScale.ToString();
        }
        return null;
    }
}

/// <summary>
/// Spins only about the local-space X axis, driven by vertical drag with the sign inverted. There
/// is no dead zone: every move rotates.
/// </summary>
public class StoneXRotCtrl : ModelController
{
    public float cRotateScale = 0.0015f;
    public float cTouchBackTraceTime = 0.1f;
    public float cTorqueScale = 1.0f;
    readonly Vector3 mRotAxis = Vector3.right;
    Rigidbody mRigidBody;

    void Start()
    {
        mRigidBody = gameObject.GetComponent<Rigidbody>();
    }

    void Update()
    {
    }

    public override void injectTouchBegin(WB_Touch t)
    {
        if (mRigidBody != null)
        {
            mRigidBody.isKinematic = true;
        }

        Vector4 e = mRotAxis;
        GlobalEvent.fire(wbEvent.gameplay_rotctrl_begin, gameObject, e);
    }

    public override void injectTouchMove(WB_Touch t)
    {
        float move_len = -t.mDeltaPosition.y;
        transform.RotateAround(mRotAxis, move_len * cRotateScale);
        Vector4 e = new Vector4(mRotAxis.x, mRotAxis.y, mRotAxis.z, move_len * cRotateScale);
        GlobalEvent.fire(wbEvent.gameplay_rotctrl_update, gameObject, e);
    }

    public override void injectTouchEnd(List<WB_Touch> tl)
    {
        if (mRigidBody != null)
        {
            mRigidBody.isKinematic = false;

            int num = tl.Count;
            WB_Touch curr_touch = tl[num - 1]; // get last
            int backward_point_index = WB_Util.FindDurationTouchPoint(tl, cTouchBackTraceTime);
            WB_Touch backward_touch = tl[backward_point_index];

            Vector2 pos_dt = curr_touch.mPosition - backward_touch.mPosition;
            float time_dt = curr_touch.mTime - backward_touch.mTime;
            if (time_dt > 0.01f)
            {
                float speed = -pos_dt.y * cRotateScale / time_dt;
                float factor = cTorqueScale;
                float deltaTimeScale = Time.fixedDeltaTime;
                float torqueMag = (factor * speed) / deltaTimeScale;
                Vector3 torqueDir = mRotAxis * torqueMag;
                mRigidBody.AddTorque(torqueDir, ForceMode.Force);
            }
        }

        Vector4 e = mRotAxis;
        GlobalEvent.fire(wbEvent.gameplay_rotctrl_end, gameObject, e);
    }

    public override void setProperty(string name, string value)
    {
        if (name == ".rotate_scale")
        {
            cRotateScale = float.Parse(value);
        }
        else if (name == ".torque_scale")
        {
            cTorqueScale = float.Parse(value);
        }
    }

    public override string getProperty(string name)
    {
        if (name == ".rotate_scale")
        {
            return cRotateScale.ToString();
        }
        if (name == ".torque_scale")
        {
            return cTorqueScale.ToString();
        }
        return null;
    }
}

/// <summary>
/// Spins only about the Y axis, driven by horizontal drag with the sign inverted.
/// </summary>
public class StoneYRotCtrl : ModelController
{
    public float cRotateScale = 0.0015f;
    public float cTouchBackTraceTime = 0.1f;
    public float cTorqueScale = 1.0f;
    readonly Vector3 mRotAxis = Vector3.up;
    Rigidbody mRigidBody;

    void Start()
    {
        mRigidBody = gameObject.GetComponent<Rigidbody>();
    }

    void Update()
    {
    }

    public override void injectTouchBegin(WB_Touch t)
    {
        if (mRigidBody != null)
        {
            mRigidBody.isKinematic = true;
        }

        Vector4 e = mRotAxis;
        GlobalEvent.fire(wbEvent.gameplay_rotctrl_begin, gameObject, e);
    }

    public override void injectTouchMove(WB_Touch t)
    {
        float move_len = -t.mDeltaPosition.x;
        transform.RotateAround(mRotAxis, move_len * cRotateScale);
        Vector4 v = new Vector4(mRotAxis.x, mRotAxis.y, mRotAxis.z, move_len * cRotateScale);
        GlobalEvent.fire(wbEvent.gameplay_rotctrl_update, gameObject, v);
    }

    public override void injectTouchEnd(List<WB_Touch> tl)
    {
        if (mRigidBody != null)
        {
            mRigidBody.isKinematic = false;

            int num = tl.Count;
            WB_Touch curr_touch = tl[num - 1]; // get last
            int backward_point_index = WB_Util.FindDurationTouchPoint(tl, cTouchBackTraceTime);
            WB_Touch backward_touch = tl[backward_point_index];

            Vector2 pos_dt = curr_touch.mPosition - backward_touch.mPosition;
            float time_dt = curr_touch.mTime - backward_touch.mTime;
            if (time_dt > 0.01f)
            {
                float speed = -pos_dt.x * cRotateScale / time_dt;
                float factor = cTorqueScale;
                float deltaTimeScale = Time.fixedDeltaTime;
                float torqueMag = (factor * speed) / deltaTimeScale;
                Vector3 torqueDir = mRotAxis * torqueMag;
                mRigidBody.AddTorque(torqueDir, ForceMode.Force);
            }
        }

        Vector4 e = mRotAxis;
        GlobalEvent.fire(wbEvent.gameplay_rotctrl_end, gameObject, e);
    }

    public override void setProperty(string name, string value)
    {
        if (name == ".rotate_scale")
        {
            cRotateScale = float.Parse(value);
        }
        else if (name == ".torque_scale")
        {
            cTorqueScale = float.Parse(value);
        }
    }

    public override string getProperty(string name)
    {
        if (name == ".rotate_scale")
        {
            return cRotateScale.ToString();
        }
        if (name == ".torque_scale")
        {
            return cTorqueScale.ToString();
        }
        return null;
    }
}

/// <summary>
/// Pinch scales the model uniformly within [1/3, 3]. A double click animates the scale between 1
/// and 3.
/// </summary>
public class StoneZoomCtrl : ModelController
{
    private const float cScaleLerpSpeed = 1.5f;
    private const float cMinScale = 0.333333f;
    private const float cMaxScale = 3.0f;
    public float mCurrentScale = 1.0f;
    public float mSlerpBeginScale = 1.0f;
    public float mSlerpEndScale = 1.0f;
    public float mLerp_T = 1.0f;

    void Start()
    {
    }

    void Update()
    {
        if (mLerp_T < 1.0f)
        {
            // A full animation takes 1 / 1.5, or about 0.67 s, independent of frame rate.
            mLerp_T += Time.deltaTime * cScaleLerpSpeed;
            if (mLerp_T > 1.0f)
            {
                mLerp_T = 1.0f;
            }
            float scale_val = Mathf.Lerp(mSlerpBeginScale, mSlerpEndScale, mLerp_T);
            transform.localScale = new Vector3(scale_val, scale_val, scale_val);
        }
    }

    public override void injectZoomBegin(WB_TouchZoom t)
    {
        Scale0To1 comp = GetComponent<Scale0To1>();
        if (comp != null)
        {
            // Stops Scale0To1 so it does not keep writing the scale during the pinch.
            comp.StopScale();
        }
        // Ends a double click's scale animation, which would overwrite the pinch as well.
        mLerp_T = 1.0f;

        // Only x is read, so the scale is assumed to be uniform.
        mCurrentScale = transform.localScale.x;

        GlobalEvent.fire(wbEvent.gameplay_zoomctrl_begin, gameObject, mCurrentScale);
    }

    public override void injectZoomMove(WB_TouchZoom t)
    {
        // Each event's factor compounds on the running scale. For example, 1.0 * 1.2 * 1.2 = 1.44,
        // and the result is then clamped.
        mCurrentScale *= t.mScale;
        mCurrentScale = Mathf.Clamp(mCurrentScale, cMinScale, cMaxScale);

        float scale_val = mCurrentScale;
        transform.localScale = new Vector3(scale_val, scale_val, scale_val);

        GlobalEvent.fire(wbEvent.gameplay_zoomctrl_update, gameObject, mCurrentScale);
    }

    public override void injectZoomEnd(WB_TouchZoom t)
    {
        mCurrentScale *= t.mScale;
        mCurrentScale = Mathf.Clamp(mCurrentScale, cMinScale, cMaxScale);

        float scale_val = mCurrentScale;
        transform.localScale = new Vector3(scale_val, scale_val, scale_val);

        GlobalEvent.fire(wbEvent.gameplay_zoomctrl_end, gameObject, mCurrentScale);
    }

    public override void injectDoubleClick(WB_Click t)
    {
        // Double clicks are ignored while an animation is running.
        if (mLerp_T < 1.0f)
        {
            return;
        }

        float b = 0.2f;
        float fs = transform.localScale.x;

        // A scale within 0.2 of 1 (0.8 to 1.2) animates up to 3. Any other scale animates back to
        // 1.
        if (Mathf.Abs(fs - 1.0f) < b)
        {
            mSlerpBeginScale = fs;
            mSlerpEndScale = 3.0f;
            mLerp_T = 0.0f;
        }
        else
        {
            mSlerpBeginScale = fs;
            mSlerpEndScale = 1.0f;
            mLerp_T = 0.0f;
        }
    }
}
