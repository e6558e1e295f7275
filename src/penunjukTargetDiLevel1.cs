using UnityEngine;

public class penunjukTargetDiLevel1 : MonoBehaviour
{
    public GameObject penunjukTarget;
    [Range(0,2)]
    public int kecepatanRotasiPenunjukTarget;
    // Update is called once per frame
    void Update()
    {
        // Turns a fixed number of degrees per frame about z. A value of 0 leaves the marker still.
        penunjukTarget.transform.Rotate(0,0, kecepatanRotasiPenunjukTarget);
    }
}
