/// <summary>
/// Each frame it sets the two end points of mLine to the world positions of mPointFrom and
/// mPointTo.
/// </summary>
public class LineIndicator : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject mPointFrom;
    public UnityEngine.GameObject mPointTo;
    public UnityEngine.LineRenderer mLine;

    private void Start()
    {
    }

    private void Update()
    {
        mLine.SetPosition(0, mPointFrom.transform.position);
        mLine.SetPosition(1, mPointTo.transform.position);
    }
}
