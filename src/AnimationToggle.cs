/// <summary>
/// Holds two animation names; its Start and Update do nothing.
/// </summary>
public class AnimationToggle : UnityEngine.MonoBehaviour
{
    public string mOnAnim;
    public string mOffAnim;

    private void Start()
    {
    }

    private void Update()
    {
    }
}
