/*
 * Turns a cannon from UI input: rotUp, rotDown, rotLeft and rotRight set direction flags, and
 * stopRotasi clears all four. Each frame, Update tilts larasMeriam about x and turns
 * meriamKeseluruhan about y while a flag is set and the current rotation is inside its limit.
 */
using UnityEngine;

public class cannonController : MonoBehaviour
{
    
    public float rotSpeed = .75f;
    public GameObject larasMeriam;
    public GameObject meriamKeseluruhan;
    private bool rotKeAtas;
    private bool rotKeBawah;
    private bool rotKeKanan;
    private bool rotKeKiri;
    
    private float maxUp = -0.35f;
    private float maxDown = 0.07f;
    private float rightMax = 0.45f;
    private float leftMax = -0.45f;
    public float sudutRotasiCannonX;
    public float sudutRotasiCannonY;
    
    public void stopRotasi()
    {
        rotKeAtas = false;
        rotKeBawah = false;
        rotKeKanan = false;
        rotKeKiri = false;
    }
    public void rotUp()
    {
        rotKeAtas = true;
    }

    public void rotDown()
    {
        rotKeBawah = true;
    }
    public void rotRight()
    {
        rotKeKanan = true;
    }
    public void rotLeft()
    {
        rotKeKiri = true;
    }

    // Update is called once per frame
    void Update()
    {
        // These are quaternion components, not degrees, so the limits are in the same units; the
        // check uses the value from before this frame's step, so a turn can overshoot by one step.
        sudutRotasiCannonX = larasMeriam.transform.rotation.x;
        sudutRotasiCannonY = meriamKeseluruhan.transform.rotation.y;
        if (rotKeAtas && sudutRotasiCannonX > maxUp)
        {
            larasMeriam.transform.Rotate(rotSpeed * -1f, 0, 0);
        }
        if (rotKeBawah && sudutRotasiCannonX < maxDown)
        {
            larasMeriam.transform.Rotate(rotSpeed , 0, 0);
        }
        if (rotKeKanan && sudutRotasiCannonY < rightMax)
        {
            meriamKeseluruhan.transform.Rotate(0, rotSpeed, 0);
        }
        if (rotKeKiri && sudutRotasiCannonY > leftMax)
        {
            meriamKeseluruhan.transform.Rotate(0 ,rotSpeed * -1f, 0);
        }

    }
}
