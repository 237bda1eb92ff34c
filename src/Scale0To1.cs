/*
 * Grows the object's uniform scale from 0.1 to 1 over two-thirds of a second, then disables
 * itself.
 */
using UnityEngine;

public class Scale0To1 : MonoBehaviour
{
    private Lerp0To1 mLerp = new Lerp0To1();

    void Start()
    {
        float s = 0.1f;
        // The third argument is a duration, so 1 / 1.5 gives a rate of 1.5 per second.
        mLerp.StartLerp(s, 1, 1 / 1.5f);
        transform.localScale = new Vector3(s, s, s);
    }

    void Update()
    {
        bool finished = mLerp.Update();
        if (mLerp.InProgress) {
            float s = mLerp.CurrentValue.x;
            transform.localScale = new Vector3(s, s, s);
        }
        else if (finished) {
            // On the finishing frame InProgress is already false, so this branch sets the end
            // scale before disabling.
            float s = mLerp.CurrentValue.x;
            transform.localScale = new Vector3(s, s, s);
            this.enabled = false;
        }
    }

    public void StopScale()
    {
        mLerp.StopLerp();
        this.enabled = false;
    }
}
