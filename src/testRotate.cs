using UnityEngine;

public class testRotate : MonoBehaviour
{
    public GameObject test;
    [Range(-10, 10)]
    public float kecepatanRotasi;
    // Update is called once per frame
    void Update()
    {
        // Turns a fixed number of degrees per frame about z. The sign sets the direction.
        test.transform.Rotate(0,0, kecepatanRotasi);
    }
}
