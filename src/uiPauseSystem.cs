/*
 * Pausing shows the pause canvas and hides the other one, cancelling does the reverse, and exit
 * loads the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class uiPauseSystem : MonoBehaviour
{
    public Canvas uiMenuPause;
    public Canvas uiMenuUnpause;

    public void tombolPause()

    {
        uiMenuPause.enabled = true;
        uiMenuUnpause.enabled = false;
    }

    public void tombolCancelPause()
    {
        uiMenuPause.enabled = false;
        uiMenuUnpause.enabled = true;
    }

    public void tombolExit()
    {
        SceneManager.LoadScene("Menu Utama");
    }
}
