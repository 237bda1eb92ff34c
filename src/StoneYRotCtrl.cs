/*
 * Rotates a model only about the fixed world Y axis, driven by horizontal drags. While the finger
 * is down the rigidbody is kinematic and each move turns the transform by the negated x delta
 * times cRotateScale. On release physics resumes and torque about Y comes from the horizontal
 * displacement over the last cTouchBackTraceTime seconds. Begin, move and end each fire a
 * GlobalEvent with the axis, and for moves the angle as well.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoneYRotCtrl : ModelController
{
    public float cRotateScale = 0.0015f;
    public float cTouchBackTraceTime = 0.1f;
    public float cTorqueScale = 1.0f;
    /// <summary>
    /// The axis is readonly, so every event carries (0, 1, 0) in its xyz.
    /// </summary>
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
        // Example: a delta x of 40 gives a rotation of -40 × 0.0015 = -0.06. Moves are not
        // filtered by length, so tiny moves still rotate and fire events.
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

            // tl must hold at least one touch; its last entry is the release point.
            WB_Touch curr_touch = tl[tl.Count - 1]; // get last
            // This is the oldest touch inside the time window, with no turning-point search, so a
            // drag that reversed uses its net displacement over the window.
            int backward_point_index = WB_Util.FindDurationTouchPoint(tl, cTouchBackTraceTime);
            WB_Touch backward_touch = tl[backward_point_index];

            Vector2 pos_dt = curr_touch.mPosition - backward_touch.mPosition;
            float time_dt = curr_touch.mTime - backward_touch.mTime;
            // A window that starts at the last touch gives time 0 and adds no torque.
            if (time_dt > WB_Util.F_ELIPSON)
            {
                // Example: an x change of -150 pixels over 0.1 s gives speed 150 × 0.0015 / 0.1 =
                // 2.25, and with fixedDeltaTime 0.02 a torque of 112.5 about Y.
                float speed = -pos_dt.x * cRotateScale / time_dt;
                float torqueMag = (cTorqueScale * speed) / Time.fixedDeltaTime;
                Vector3 torqueDir = mRotAxis * torqueMag;
                mRigidBody.AddTorque(torqueDir, ForceMode.Force);
            }
        }

        Vector4 e = mRotAxis;
        GlobalEvent.fire(wbEvent.gameplay_rotctrl_end, gameObject, e);
    }

    /// <summary>
    /// Unknown names are ignored. float.Parse uses the current culture and throws on malformed
    /// text.
    /// </summary>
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
        // Unknown names return null.
        return null;
    }
}
