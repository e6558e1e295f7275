/*
 * Shows the ammo count each frame and lets three buttons add harga1, harga2 or harga3 ammo, saving
 * each new total; gagalBeli reloads the saved count.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class uiMenuStore : MonoBehaviour
{
    [SerializeField]
    public static string Ammo = "Cannon Ammo";

    [SerializeField]
    public static int cannonAmmo;

    public int harga1 = 10, harga2 = 15, harga3 = 20;
    public Text textAmmoAnda;
    public int jumlahPeluru;

    public AudioSource suaraTombol;

    void Update()
    {
        // Reading every frame picks up values saved elsewhere, such as by IAPManager or the reset
        // button.
        cannonAmmo = PlayerPrefs.GetInt(Ammo, cannonAmmo);
        textAmmoAnda.text = "AMMO : " + PlayerPrefs.GetInt(Ammo, cannonAmmo);
    }

    public void beliPeluruHarga1()
    {
        PlayerPrefs.SetInt(Ammo, cannonAmmo += harga1);
    }

    public void beliPeluruHarga2()
    {
        PlayerPrefs.SetInt(Ammo, cannonAmmo += harga2);
    }

    public void beliPeluruHarga3()
    {
        PlayerPrefs.SetInt(Ammo, cannonAmmo += harga3);
    }


    public void gagalBeli()
    {
        cannonAmmo = PlayerPrefs.GetInt(Ammo, cannonAmmo);
    }
}
