/// <summary>
/// Shows or hides objects only when a ToggleObject lerp lands exactly on 0 or 1. With no targets it
/// acts on its own game object, otherwise on each object in mTargets.
/// </summary>
public class ActiveToggle : ToggleObject
{
    public UnityEngine.GameObject[] mTargets;

    protected override void applyLerp(float v)
    {
        bool active = false;
        if (v == 0f)
        {
            active = false;
        }
        else if (v == 1f)
        {
            active = true;
        }
        else
        {
            // Values between 0 and 1 leave visibility unchanged, so the switch happens at the end
            // points only.
            return;
        }
        if (mTargets == null || mTargets.Length == 0)
        {
            gameObject.SetActive(active);
        }
        else
        {
            foreach (UnityEngine.GameObject target in mTargets)
            {
                target.SetActive(active);
            }
        }
    }
}
