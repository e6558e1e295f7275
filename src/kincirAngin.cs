using UnityEngine;

public class kincirAngin : MonoBehaviour
{
    [SerializeField][Range(-10,10)]
    private int kecepatanPutarKincirAngin;
    public GameObject kipasKincirAngin;

    // Update is called once per frame
    void Update()
    {
        // Turns a fixed number of degrees per frame, so the speed follows frame rate. A negative
        // value reverses it.
        kipasKincirAngin.transform.Rotate(0, 0, kecepatanPutarKincirAngin);
    }
}
