/*
 * Scales a model uniformly by pinch and by double click. A pinch multiplies the current scale by
 * each reported factor and clamps it to between about one third and 3. A double click starts an
 * animation, advanced in Update, toward 3 when the scale is within 0.2 of 1 and back to 1
 * otherwise. mLerp_T below 1 marks an animation in progress.
 */
using UnityEngine;

public class StoneZoomCtrl : ModelController
{
    private const float cScaleLerpSpeed = 1.5f;
    private const float cMinScale = 0.333333f;
    private const float cMaxScale = 3.0f;
    /// <summary>
    /// This is read back from localScale.x when a pinch starts, so x is taken as the uniform scale.
    /// </summary>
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
            // At 60 fps each frame adds 1/60 × 1.5 = 0.025, so an animation takes 40 frames, about
            // 0.67 s.
            mLerp_T += Time.deltaTime * cScaleLerpSpeed;
            // Clamping makes the last frame land exactly on mSlerpEndScale.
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
            // Any Scale0To1 on the object is stopped through its StopScale so it does not also
            // write localScale during the pinch.
            comp.StopScale();
        }
        // Ends a double click's scale animation, which would overwrite the pinch as well.
        mLerp_T = 1.0f;

        mCurrentScale = transform.localScale.x;

        GlobalEvent.fire(wbEvent.gameplay_zoomctrl_begin, gameObject, mCurrentScale);
    }

    public override void injectZoomMove(WB_TouchZoom t)
    {
        // Factors build on one another; for example 1.0 × 1.1 × 1.1 gives 1.21.
        mCurrentScale *= t.mScale;
        // Clamping happens at each step, so from 3.0 a factor of 1.2 stays at 3, and a following
        // 0.9 gives 2.7 rather than 3.24.
        mCurrentScale = Mathf.Clamp(mCurrentScale, cMinScale, cMaxScale);

        transform.localScale = new Vector3(mCurrentScale, mCurrentScale, mCurrentScale);

        GlobalEvent.fire(wbEvent.gameplay_zoomctrl_update, gameObject, mCurrentScale);
    }

    public override void injectZoomEnd(WB_TouchZoom t)
    {
        // The final factor is applied as well before the end event.
        mCurrentScale *= t.mScale;
        mCurrentScale = Mathf.Clamp(mCurrentScale, cMinScale, cMaxScale);

        transform.localScale = new Vector3(mCurrentScale, mCurrentScale, mCurrentScale);

        GlobalEvent.fire(wbEvent.gameplay_zoomctrl_end, gameObject, mCurrentScale);
    }

    public override void injectDoubleClick(WB_Click t)
    {
        // Double clicks during a running animation are ignored.
        if (mLerp_T < 1.0f)
        {
            return;
        }

        float b = 0.2f;
        float fs = transform.localScale.x;

        // Example: a scale of 1.1 or 0.85 is within 0.2 of 1 and animates to 3, while a scale of
        // 2.0 animates back to 1.
        if (Mathf.Abs(fs - 1.0f) < b)
        {
            mSlerpBeginScale = fs;
            mSlerpEndScale = cMaxScale;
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
