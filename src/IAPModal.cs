/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Purchasing;

public class IAPModal : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

   
}
