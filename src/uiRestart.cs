using UnityEngine;
using UnityEngine.SceneManagement;

public class uiRestart : MonoBehaviour
{
    public void tombolRestart()
    {
        // Reloading recreates the scene's objects, but static fields keep their values.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name); //nama scene aktif nya, yg active pakai GSM method nya
    }
}
