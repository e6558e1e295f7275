/*
 * Unlocks level buttons from the stored experience value, which counts how many levels are open.
 * Start loads the static experience from PlayerPrefs under the XP key. Update then calls four
 * range methods every frame, and each compares experience with its level numbers. Because
 * experience is static, changes made elsewhere, such as in uiMenuPilihLevel or uiLostGame, show on
 * the buttons in the next frame without reloading the scene. tombolReset zeroes the saved XP and
 * resets the saved ammo to 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelSystem : MonoBehaviour
{
    /// <summary>
    /// The lb fields are the images shown over locked levels 2 to 20; there is no lb1, so level 1
    /// has no locked image.
    /// </summary>
    public Button lb2, lb3, lb4, lb5, lb6, lb7, lb8, lb9, lb10, lb11, lb12, lb13, lb14, lb15, lb16, lb17, lb18, lb19, lb20;
    /// <summary>
    /// L1 to L20 are the level buttons; a button's image and its component are enabled together
    /// when its level unlocks.
    /// </summary>
    public Button L1, L2, L3, L4, L5, L6, L7, L8, L9, L10, L11, L12, L13, L14, L15, L16, L17, L18, L19, L20;
    
    /// <summary>
    /// Key under which experience is saved in PlayerPrefs; uiLostGame and the main menu read the
    /// same key.
    /// </summary>
    [SerializeField]
    public static string XP = "XP";

    /// <summary>
    /// Shared static count of unlocked levels; level n is open when this value is at least n.
    /// </summary>
    [SerializeField]
    [Range(0f, 10f)] //Gunakan Range Attribute untuk klik angka tsb, jadi tidak perlu mengetik "10" dkk
    public static int experience;
    [SerializeField]
    public static int ammoReward;
    
    void Start()
    {
        // The current static value is the default, so when no XP has been saved the value already
        // in memory is kept.
        experience = PlayerPrefs.GetInt(XP, experience);
    }

    void Update()
    {
        // Runs every frame, so the buttons follow experience as soon as it changes; the order of
        // the four calls does not matter, since each one touches only its own buttons.
        levelSystemL1ToL5();
        levelSystemL6ToL10();
        levelSystemL11To15();
        levelSystemL16ToL20();
    }

    //Jika in-Game bisa terbuka lagi, tanpa harus exit level
    void levelSystemL1ToL5()
    {
        // Level 1 has no else branch: once shown it is never hidden here, and with experience 0 it
        // keeps whatever state the scene set.
        if (experience >= 1 )
        {
            L1.image.enabled = true;
            this.L1.enabled = true;
        }

        // Each level follows the same rule; with experience 3, L2 and L3 are enabled and their
        // lock images hidden, while L4 onward stay disabled with their lock images shown.
        if (experience >= 2 )
        {
            L2.image.enabled = true;
            this.L2.enabled = true;
            lb2.image.enabled = false;

        }
        else
        {
            L2.image.enabled = false;
            this.L2.enabled = false;
            lb2.image.enabled = true;
        }

        if (experience >= 3 )
        {
            L3.image.enabled = true;
            this.L3.enabled = true;
            lb3.image.enabled = false;
        }
        else
        {
            L3.image.enabled = false;
            this.L3.enabled = false;
            lb3.image.enabled = true;
        }

        if (experience >= 4 )
        {
            L4.image.enabled = true;
            this.L4.enabled = true;
            lb4.image.enabled = false;
        }
        else
        {
            L4.image.enabled = false;
            this.L4.enabled = false;
            lb4.image.enabled = true;
        }

        if (experience >= 5 )
        {
            L5.image.enabled = true;
            this.L5.enabled = true;
            lb5.image.enabled = false;
        }
        else
        {
            L5.image.enabled = false;
            this.L5.enabled = false;
            lb5.image.enabled = true;
        }
    }

    void levelSystemL6ToL10()
    {
        // Levels 6 to 10 use the same rule: the button is on and the lock image off once
        // experience reaches the level number, and the reverse otherwise.
        if (experience >= 6)
        {
            L6.image.enabled = true;
            this.L6.enabled = true;
            lb6.image.enabled = false;
        }
        else
        {
            L6.image.enabled = false;
            this.L6.enabled = false;
            lb6.image.enabled = true;
        }

        if (experience >= 7)
        {
            L7.image.enabled = true;
            this.L7.enabled = true;
            lb7.image.enabled = false;
        }
        else
        {
            L7.image.enabled = false;
            this.L7.enabled = false;
            lb7.image.enabled = true;
        }

        if (experience >= 8)
        {
            L8.image.enabled = true;
            this.L8.enabled = true;
            lb8.image.enabled = false;
        }
        else
        {
            L8.image.enabled = false;
            this.L8.enabled = false;
            lb8.image.enabled = true;
        }

        if (experience >= 9)
        {
            L9.image.enabled = true;
            this.L9.enabled = true;
            lb9.image.enabled = false;
        }
        else
        {
            L9.image.enabled = false;
            this.L9.enabled = false;
            lb9.image.enabled = true;
        }

        if (experience >= 10)
        {
            L10.image.enabled = true;
            this.L10.enabled = true;
            lb10.image.enabled = false;
        }
        else
        {
            L10.image.enabled = false;
            this.L10.enabled = false;
            lb10.image.enabled = true;
        }

    }

    void levelSystemL11To15()
    {
        // Experience 12 opens L11 and L12 here and leaves L13 to L15 locked.
        if (experience >= 11)
        {
            L11.image.enabled = true;
            this.L11.enabled = true;
            lb11.image.enabled = false;
        }
        else
        {
            L11.image.enabled = false;
            this.L11.enabled = false;
            lb11.image.enabled = true;
        }

        if (experience >= 12)
        {
            L12.image.enabled = true;
            this.L12.enabled = true;
            lb12.image.enabled = false;
        }
        else
        {
            L12.image.enabled = false;
            this.L12.enabled = false;
            lb12.image.enabled = true;
        }

        if (experience >= 13)
        {
            L13.image.enabled = true;
            this.L13.enabled = true;
            lb13.image.enabled = false;
        }
        else
        {
            L13.image.enabled = false;
            this.L13.enabled = false;
            lb13.image.enabled = true;
        }

        if (experience >= 14)
        {
            L14.image.enabled = true;
            this.L14.enabled = true;
            lb14.image.enabled = false;
        }
        else
        {
            L14.image.enabled = false;
            this.L14.enabled = false;
            lb14.image.enabled = true;
        }

        if (experience >= 15)
        {
            L15.image.enabled = true;
            this.L15.enabled = true;
            lb15.image.enabled = false;
        }
        else
        {
            L15.image.enabled = false;
            this.L15.enabled = false;
            lb15.image.enabled = true;
        }
    }

    void levelSystemL16ToL20()
    {
        // Experience 20 is the highest value that changes anything; larger values leave all twenty
        // levels open.
        if (experience >= 16)
        {
            L16.image.enabled = true;
            this.L16.enabled = true;
            lb16.image.enabled = false;
        }
        else
        {
            L16.image.enabled = false;
            this.L16.enabled = false;
            lb16.image.enabled = true;
        }

        if (experience >= 17)
        {
            L17.image.enabled = true;
            this.L17.enabled = true;
            lb17.image.enabled = false;
        }
        else
        {
            L17.image.enabled = false;
            this.L17.enabled = false;
            lb17.image.enabled = true;
        }

        if (experience >= 18)
        {
            L18.image.enabled = true;
            this.L18.enabled = true;
            lb18.image.enabled = false;
        }
        else
        {
            L18.image.enabled = false;
            this.L18.enabled = false;
            lb18.image.enabled = true;
        }

        if (experience >= 19)
        {
            L19.image.enabled = true;
            this.L19.enabled = true;
            lb19.image.enabled = false;
        }
        else
        {
            L19.image.enabled = false;
            this.L19.enabled = false;
            lb19.image.enabled = true;
        }

        if (experience >= 20)
        {
            L20.image.enabled = true;
            this.L20.enabled = true;
            lb20.image.enabled = false;
        }
        else
        {
            L20.image.enabled = false;
            this.L20.enabled = false;
            lb20.image.enabled = true;
        }
    }

    /// <summary>
    /// Writes 0 as the saved XP and 5 as the saved ammo, updating the static values at the same
    /// time, so the buttons relock on the next Update and the store shows 5.
    /// </summary>
    public void tombolReset()
    {
        //Hapus Semua "DATA"/PlayerPrefs Settings Yang Di Set Sebelumnya (Untuk : XP, Ammo)
        PlayerPrefs.SetInt(XP, experience *= 0);
        PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo = 5);
    }
}
