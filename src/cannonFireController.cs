/*
 * Fires the cannon and controls the fire button. Update re-reads the hit flag and the stored ammo
 * each frame, and shows or hides the button from jedaTombolMenembak. shootCannon spawns a
 * projectile with an impulse along its local z axis, removes it after 7 seconds and lowers the
 * stored ammo by one. It then hides the button for 4 seconds, or for good once a hit was recorded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cannonFireController : MonoBehaviour
{
    public GameObject cannonProjectile;
    public static bool peluruHabis;
    public static int cannonAmmo;
    public static int peluruMeriam;
    public Button tombolMenembak;
    public int hitTarget;
    public float firePower;
    public AudioSource suaraMeriam;
    private int jedaTombolMenembak;
    void Start()
    {
        jedaTombolMenembak = 1;
    }
    IEnumerator jedaMenembak()
    {
        yield return new WaitForSeconds(4);
        jedaTombolMenembak = 1;
    }
    void Update()
    {
        hitTarget = bulletHitTarget.kenaTarget;
        cannonAmmo = PlayerPrefs.GetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo);
        if(cannonAmmo > 0)
        {
            peluruHabis = false;
        }
        if (jedaTombolMenembak == 1)
        {
            tombolMenembak.image.enabled = true;
            tombolMenembak.enabled = true;
        }
        if (jedaTombolMenembak == 0)
        {
            tombolMenembak.image.enabled = false;
            tombolMenembak.enabled = false;
        }
    }
    public void shootCannon()
    {
        if(cannonAmmo > 0)
        {
            suaraMeriam.Play();
            GameObject projectile = Instantiate(
             cannonProjectile, transform.position,
                                       transform.rotation);
            projectile.GetComponent<Rigidbody>().AddRelativeForce(
                                         0, 0, firePower, ForceMode.Impulse);
            Destroy(projectile, 7);
            // The static uiMenuStore.cannonAmmo is decremented and saved, but the local cannonAmmo
            // keeps its old value until the next Update.
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo -= 1);
            
            if(hitTarget == 0)
            {
                jedaTombolMenembak = 0;
                StartCoroutine(jedaMenembak());
            }
            if(hitTarget == 1)
            {
                jedaTombolMenembak = 0;
                tombolMenembak.image.enabled = false;
                tombolMenembak.enabled = false;
            }
        }
         
        // Uses the count read before this shot: firing with 1 left stores 0, and peluruHabis turns
        // true on a later press.
        if(cannonAmmo == 0)
        {
            peluruHabis = true;
        }
    }
}
