/*
 * Steps a value from a start to an end over a set time, advanced by calling Update once per frame.
 * CurrentValue carries the value in x and the 0 to 1 progress in y.
 */
using UnityEngine;

public class Lerp0To1
{
    public Lerp0To1()
    {
        mLerpT = 1.0f;
        LastArriveEnd = false;
    }

    /// <summary>
    /// Packs start in x, end in y and the rate, one over the duration, in z.
    /// </summary>
    private Vector3 mLerpV;
    private float mLerpT = 1.0f;
    
    public bool LastArriveEnd { get; private set; }

    public Vector2 CurrentValue { get; private set; }

    public bool InProgress { get { return mLerpT < 1.0f; } }

    public bool Increasing { get { return mLerpV.x < mLerpV.y; } }

    private void calcLerp()
    {
        Vector2 v;
        v.x = mLerpV.x + (mLerpV.y - mLerpV.x) * mLerpT;
        v.y = mLerpT;
        CurrentValue = v;
    }

    public bool Update()
    {
        LastArriveEnd = false;
        if (mLerpT < 1.0f) {
            // A duration of 2 s gives a rate of 0.5, so a 0.1 s frame advances progress by 0.05.
            mLerpT += Time.deltaTime * mLerpV.z;
            if (mLerpT > 1.0f) { mLerpT = 1.0f; }

            calcLerp();
            // True only on the frame that reaches the end.
            LastArriveEnd = !InProgress;
            return LastArriveEnd;
        }
        return false;
    }

    public void StartLerp(float from_, float to_, float duration_)
    {
        mLerpV.x = from_;
        mLerpV.y = to_;
        // A zero duration or equal ends finish at once on the end value, avoiding the division.
        if (0 == duration_ || from_ == to_) {
            mLerpV.z = 0;
            LastArriveEnd = true;
            mLerpT = 1.0f;
        }
        else {
            mLerpV.z = 1.0f / duration_;
            LastArriveEnd = false;
            mLerpT = 0;
        }
        calcLerp();
    }

    public void StopLerp()
    {
        calcLerp();
        // Freezes at the current value and ends the lerp without reporting an arrival.
        mLerpT = 1.0f;
        LastArriveEnd = false;
    }
}
