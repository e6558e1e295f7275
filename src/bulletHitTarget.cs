/*
 * On a collision with an object tagged "peluru", waits three seconds and then sets the static
 * flags kenaTarget and sistemPermainan to 1; Start resets both to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bulletHitTarget : MonoBehaviour
{
    public static int kenaTarget;
    public static int sistemPermainan;
    private int restart;
    IEnumerator tunggu()
    {
        yield return new WaitForSeconds(3);
        sistemPermainan = 1;
        kenaTarget = 1;
    }
    // Start is called before the first frame update
    void Start()
    {
        kenaTarget = 0;
        sistemPermainan = 0;
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "peluru")
        {
            StartCoroutine(tunggu());
        }
    }
}
