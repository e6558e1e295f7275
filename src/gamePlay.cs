/*
 * Each frame, copies state from other scripts' statics and PlayerPrefs, picks which end-of-level
 * canvas is visible, and refreshes the ammo, level and reward texts. sistemPermainan 0 hides the
 * win and out-of-ammo canvases, and 1 shows the win canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamePlay : MonoBehaviour
{
    public Canvas uiWin;
    public Canvas uiPeluruHabis;
    public Canvas uiUnPause;
    public Text textPeluru;
    public Text levelWinGame;
    public Text levelPause;
    public Text rewardAmmoPause;
    public Text rewardAmmoWin;

    public string levelText = "Level";
    public string rewardText = "Reward";

    public int rewardAmmo = 1;
    public int banyakPeluru;
    public int levelYangDipilih;
    public bool peluruHabis;

    public static int gamePlaySystem;

    // Update is called once per frame
    void Update()
    {
        rewardAmmo = uiWinGame.rewardAmmo;
        levelYangDipilih = uiMenuPilihLevel.levelYangDipilih;
        peluruHabis = cannonFireController.peluruHabis;
        // Shows the static count, not banyakPeluru read from PlayerPrefs.
        textPeluru.text = "AMMO : " + uiMenuStore.cannonAmmo;
        banyakPeluru = PlayerPrefs.GetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo);
        gamePlaySystem = bulletHitTarget.sistemPermainan;
        if(gamePlaySystem ==0)
        {
            uiWin.enabled = false;
            uiPeluruHabis.enabled = false;
        }
        if(gamePlaySystem == 1)
        {
            
            uiWin.enabled = true;
            uiPeluruHabis.enabled = false;
            uiUnPause.enabled = false;
        }
        // Checked last, so running out of ammo overrides the win canvas when both hold.
        if (peluruHabis == true)
        {
            uiPeluruHabis.enabled = true;
            uiWin.enabled = false;
            uiUnPause.enabled = false;
        }

        levelPause.text = levelText + " " + levelYangDipilih;
        levelWinGame.text = levelText + " " + levelYangDipilih;
        // For example, level 3 with reward 2 gives "Level 3" and "Reward 2x AMMO".
        rewardAmmoWin.text = rewardText + " " + rewardAmmo + "x AMMO";
        rewardAmmoPause.text = rewardText + " " + rewardAmmo + "x AMMO";
    }
}
