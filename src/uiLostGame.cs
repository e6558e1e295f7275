/*
 * Reloads the main menu when leaving a lost game and, when the saved experience is 0, saves 1 so
 * that level 1 counts as unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class uiLostGame : MonoBehaviour
{
    public int experience;

    public void tombolExitLostGame()
    {
        //Load XP Dari PlayerPrefs XP Saved Terahkir
        experience = PlayerPrefs.GetInt(levelSystem.XP, levelSystem.experience);
        SceneManager.LoadScene("Menu Utama");

        if (experience == 0)
        {
            PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience = 1);
        }
    }
}
