/*
 * Switches from the out-of-ammo panel to the store panel when the buy-ammo button is pressed.
 */
using UnityEngine;

public class uiMenuPeluruHabis : MonoBehaviour
{
    public GameObject menuPeluruHabis;
    public GameObject menuStore;
    public void tombolBeliAmmo()
    {
        menuPeluruHabis.SetActive(false); //false the game object
        menuStore.SetActive(true);
    }
}
