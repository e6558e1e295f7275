using UnityEngine;
using UnityEngine.SceneManagement;

public class uiMenuUtama : MonoBehaviour
{
    public GameObject menuUtama, menuPilihLevel, menuPeluruHabis;
    public int jumlahPeluru;

    public AudioSource suaraTombol;
    void Start()
    {
        //<Membaca> Seperti Mengecek "XP" Itu Ada / Tidak?
        int xp = PlayerPrefs.GetInt(levelSystem.XP, levelSystem.experience); //---> Ambil Data di Settings, pastikan ada data yg bernama "XP".
        // Only a new player, with XP 0 and no ammo key, is given 5 ammo. A returning player keeps
        // the saved count, even if it is 0.
        if (xp == 0 && !PlayerPrefs.HasKey(uiMenuStore.Ammo))
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo = 5);
        }
        
    }

    void Update()
    {
        // Copied every frame so that tombolPlay sees the current count.
        jumlahPeluru = uiMenuStore.cannonAmmo;
    }

    public void tombolPlay()
    {
        suaraTombol.Play();
        // A count above 0 opens level select, and exactly 0 opens the out-of-ammo panel. A
        // negative count does neither.
        if (jumlahPeluru > 0)
        {
        menuUtama.SetActive(false); //false the game object
        menuPilihLevel.SetActive(true);
        }
        //Seperti Kalau DataMoney <=== 0, maka ...
        if (jumlahPeluru == 0)
        {
            menuPeluruHabis.SetActive(true); //cara bikin muncul GameObject (Di Layar)
            menuUtama.SetActive(false);
        }
    }

    public void tombolExit()
    {
        suaraTombol.Play();
        Application.Quit();
    }
}
