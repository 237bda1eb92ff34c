public class RandomColor : UnityEngine.MonoBehaviour
{
    private void Start()
    {
        UnityEngine.Color color = WB_Util.RandomColor();
        gameObject.GetComponent<UnityEngine.Renderer>().material.color = color;
        // Applied once at start and then disabled. Setting material.color gives this renderer its
        // own material instance.
        enabled = false;
    }

    private void Update()
    {
    }
}
