/*
 * Turns one-finger drags into free rotation of a model and a release into rigidbody spin. While
 * the finger is down the rigidbody is kinematic, and each move rotates the transform about a world
 * axis perpendicular to the screen drag. On release physics resumes, and torque comes from the
 * drag since the final turning point within the last cTouchBackTraceTime seconds. Begin, move and
 * end each fire a GlobalEvent with the axis, and for moves the angle as well.
 */
using System.Collections.Generic;
using UnityEngine;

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
            mRigidBody.isKinematic = true;
        }
        // The axis is reset, so the end event reports a zero axis if no move passes F_ELIPSON
        // before release.
        mRotAxis.Set(0.0f, 0.0f, 0.0f);

        // The Vector3-to-Vector4 conversion sets w to 0.
        Vector4 e = mRotAxis;
        GlobalEvent.fire(wbEvent.gameplay_rotctrl_begin, gameObject, e);
    }

    public override void injectTouchMove(WB_Touch t)
    {
        Vector3 axis = WB_Util.RotAxisOfScreenDeltaMove(t.mDeltaPosition);

        float move_len = axis.magnitude;
        // move_len equals the screen delta's length when the camera has no scale. Drags shorter
        // than 0.01 are dropped, which also avoids normalizing a near-zero vector.
        if (move_len > WB_Util.F_ELIPSON)
        {
            mRotAxis = axis.normalized;
            // The angle is move_len times cRotateScale; for example a 100-pixel drag gives 100 ×
            // 0.0015 = 0.15.
            transform.RotateAround(mRotAxis, move_len * cRotateScale);
            Vector4 e = new Vector4(mRotAxis.x, mRotAxis.y, mRotAxis.z, move_len * cRotateScale);
            GlobalEvent.fire(wbEvent.gameplay_rotctrl_update, gameObject, e);
        }
    }

    public override void injectTouchEnd(List<WB_Touch> tl)
    {
        if (mRigidBody != null)
        {
            mRigidBody.isKinematic = false;

            // tl must hold at least one touch; its last entry is the release point.
            WB_Touch curr_touch = tl[tl.Count - 1]; // get last
            // A drag that reversed inside the window flicks only with the stretch after the
            // reversal.
            int backward_point_index = WB_Util.GetFinalTurningPoint(tl, cTouchBackTraceTime);
            WB_Touch backward_touch = tl[backward_point_index];

            Vector2 pos_dt = curr_touch.mPosition - backward_touch.mPosition;
            float time_dt = curr_touch.mTime - backward_touch.mTime;
            // This guards the division. A window that starts at the last touch gives time 0 and
            // adds no torque.
            if (time_dt > WB_Util.F_ELIPSON)
            {
                Vector3 axis = WB_Util.RotAxisOfScreenDeltaMove(pos_dt);
                mRotAxis = axis.normalized;
                // Example: a 200-pixel flick over 0.1 s gives speed 200 × 0.0015 / 0.1 = 3. With
                // fixedDeltaTime 0.02 the torque is 1 × 3 / 0.02 = 150. Dividing by the step
                // cancels the step that ForceMode.Force applies, so one physics step delivers an
                // angular impulse of cTorqueScale × speed.
                float speed = pos_dt.magnitude * cRotateScale / time_dt;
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
