/// <summary>
/// At Start it gives the renderer's material a random light colour, then disables itself.
/// </summary>
public class RandomColor : UnityEngine.MonoBehaviour
{
    private void Start()
    {
        gameObject.GetComponent<UnityEngine.Renderer>().material.color = WB_Util.RandomColor();
        enabled = false;
    }

    private void Update()
    {
    }
}
