/*
 * Starts a chosen level: each button handler plays the click sound, records the level number in
 * the static levelYangDipilih and loads that level's scene by name. Scene names differ in form:
 * levels 1 to 4 use a JP suffix and levels 5 onward use a plain name, so a renamed scene must be
 * changed here too.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class uiMenuPilihLevel : MonoBehaviour
{
    /// <summary>
    /// Static, so the chosen number stays readable after the level scene loads and replaces the
    /// menu.
    /// </summary>
    [SerializeField]
    public static int levelYangDipilih;
    public int jumlahPeluru;

    public AudioSource suaraTombol;

    public void suaraTombolDitekan()
    {
        // suaraTombol must be assigned, since every level handler calls this before loading.
        suaraTombol.Play();
    }

    public void tombolL1()
    {
        suaraTombolDitekan();
        levelYangDipilih = 1;
        SceneManager.LoadScene("L1JP");
        // LoadScene takes effect after this call returns, so the check below still runs; an
        // experience of 0 becomes 1 in memory only and is not saved to PlayerPrefs.
        if (levelSystem.experience == 0)
        {
            levelSystem.experience++;
        }
    }

    public void tombolL2()
    {
        suaraTombolDitekan();
        // No experience is changed here for levels 2 to 20.
        levelYangDipilih = 2;
        SceneManager.LoadScene("L2JP");
    }

    public void tombolL3()
    {
        suaraTombolDitekan();
        levelYangDipilih = 3;
        SceneManager.LoadScene("L3JP");
    }

    public void tombolL4()
    {
        suaraTombolDitekan();
        levelYangDipilih = 4;
        SceneManager.LoadScene("L4JP");
    }

    public void tombolL5()
    {
        suaraTombolDitekan();
        levelYangDipilih = 5;
        // From level 5 on, scene names drop the JP suffix.
        SceneManager.LoadScene("L5");
    }

    public void tombolL6()
    {
        suaraTombolDitekan();
        levelYangDipilih = 6;
        SceneManager.LoadScene("L6");
    }

    public void tombolL7()
    {
        suaraTombolDitekan();
        levelYangDipilih = 7;
        SceneManager.LoadScene("L7");
    }

    public void tombolL8()
    {
        suaraTombolDitekan();
        levelYangDipilih = 8;
        SceneManager.LoadScene("L8");
    }

    public void tombolL9()
    {
        suaraTombolDitekan();
        levelYangDipilih = 9;
        SceneManager.LoadScene("L9");
    }

    public void tombolL10()
    {
        suaraTombolDitekan();
        levelYangDipilih = 10;
        SceneManager.LoadScene("L10");
    }

    public void tombolL11()
    {
        suaraTombolDitekan();
        levelYangDipilih = 11;
        SceneManager.LoadScene("L11");
    }

    public void tombolL12()
    {
        suaraTombolDitekan();
        levelYangDipilih = 12;
        SceneManager.LoadScene("L12");
    }

    public void tombolL13()
    {
        suaraTombolDitekan();
        levelYangDipilih = 13;
        SceneManager.LoadScene("L13");
    }

    public void tombolL14()
    {
        suaraTombolDitekan();
        levelYangDipilih = 14;
        SceneManager.LoadScene("L14");
    }

    public void tombolL15()
    {
        suaraTombolDitekan();
        levelYangDipilih = 15;
        SceneManager.LoadScene("L15");
    }

    public void tombolL16()
    {
        suaraTombolDitekan();
        levelYangDipilih = 16;
        SceneManager.LoadScene("L16");
    }

    public void tombolL17()
    {
        suaraTombolDitekan();
        levelYangDipilih = 17;
        SceneManager.LoadScene("L17");
    }

    public void tombolL18()
    {
        suaraTombolDitekan();
        levelYangDipilih = 18;
        SceneManager.LoadScene("L18");
    }

    public void tombolL19()
    {
        suaraTombolDitekan();
        levelYangDipilih = 19;
        SceneManager.LoadScene("L19");
    }

    public void tombolL20()
    {
        suaraTombolDitekan();
        levelYangDipilih = 20;
        // Level 20 is the last handler, matching the twenty buttons in levelSystem.
        SceneManager.LoadScene("L20");
    }
}
