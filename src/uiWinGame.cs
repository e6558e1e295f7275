/*
 * Handles the win screen's exit. Start caches the stored experience and the selected level, and
 * Update recomputes the static rewardAmmo from the level's tier every frame; gamePlay reads that
 * value for its texts. tombolExitWinGame runs the four level-range methods, and only the branch
 * equal to the selected level acts. That branch adds rewardAmmo to the saved ammo and adds one XP
 * if the cached experience is below that level plus one, and then the main menu scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class uiWinGame : MonoBehaviour
{  
    

    /// <summary>
    /// Stays 1 only until the first Update; after that it holds the tier value from rewardSystem.
    /// </summary>
    public static int rewardAmmo = 1;
    private int experience;
    private int levelYangDipilih;
    private string xp;

    // Start is called before the first frame update
    void Start()
    {
        // Read once; XP added in tombolExitWinGame does not change this cached value, so the caps
        // below test the value from scene start.
        experience = PlayerPrefs.GetInt(levelSystem.XP, levelSystem.experience);
        
        // Cached at Start, so a later change to uiMenuPilihLevel.levelYangDipilih is not seen by
        // this object.
        levelYangDipilih = uiMenuPilihLevel.levelYangDipilih;
    }

    // Update is called once per frame
    void Update()
    {
        rewardSystem();
    }


    /// <summary>
    /// Each level number matches in only one of the four methods, so levels 1 to 20 get exactly one
    /// reward and any other level gets none; the scene loads after all saves are written.
    /// </summary>
    public void tombolExitWinGame()
    {
        levelSystemL1ToL5();
        levelSystemL6ToL10();
        levelSystemL11ToL15();
        levelSystemL16ToL20();
        SceneManager.LoadScene("Menu Utama");
    }

    /// <summary>
    /// Tiers: up to 7 gives 2, 8 to 13 gives 3, 14 to 17 gives 4, and above 17 gives 5. Level 0 or
    /// below falls in the first tier. For level 10 only the second test holds, so rewardAmmo is 3.
    /// </summary>
    private void rewardSystem()
    {
        if(levelYangDipilih <= 7)
        {
            rewardAmmo = 2;
        }

        if (levelYangDipilih > 7 && levelYangDipilih <= 13)
        {
            rewardAmmo = 3;
        }

        if (levelYangDipilih > 13 && levelYangDipilih <= 17)
        {
            rewardAmmo = 4;
        }

        if (levelYangDipilih > 17)
        {
            rewardAmmo = 5;
        }
    }
    /// <summary>
    /// Every branch follows one rule for level n: add rewardAmmo to uiMenuStore.cannonAmmo and save
    /// it under uiMenuStore.Ammo. Then, if the cached experience is below n + 1, add one to
    /// levelSystem.experience and save it under levelSystem.XP. For level 3 with experience 2, ammo
    /// rises by 2 and XP goes up by one; with experience 4, only ammo changes.
    /// </summary>
    private void levelSystemL1ToL5()
    {
       
        if (levelYangDipilih == 1) 
        {
            // The compound assignment updates the static count first and saves that new value, so
            // the saved ammo follows the static, not the value already in PlayerPrefs.
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            // The test reads the cached experience, while the increment applies to the static
            // levelSystem.experience.
            if (experience < 2)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 2)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 3)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 3)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
           
            if (experience < 4)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 4)
        {
            
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 5)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 5)
        {
            
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
           
            if (experience < 6)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
    }
    /// <summary>
    /// Same rule for levels 6 to 10, with experience caps 7 to 11.
    /// </summary>
    private void levelSystemL6ToL10()
    {
        if (levelYangDipilih == 6)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 7)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 7)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 8)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 8)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 9)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 9)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            if (experience < 10)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 10)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            if (experience < 11)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
    }
    /// <summary>
    /// Same rule for levels 11 to 15, with experience caps 12 to 16.
    /// </summary>
    private void levelSystemL11ToL15()
    {
        if (levelYangDipilih == 11)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            if (experience < 12)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 12)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 13)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 13)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
           
            if (experience < 14)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 14)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 15)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 15)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 16)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
    }
    /// <summary>
    /// Same rule for levels 16 to 20, with caps 17 to 21; a level above 20 matches no branch here
    /// or in the other three methods.
    /// </summary>
    private void levelSystemL16ToL20()
    {
        if (levelYangDipilih == 16)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 17)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 17)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            if (experience < 18)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 18)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 19)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 19)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 20)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
        if (levelYangDipilih == 20)
        {
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += rewardAmmo);
            
            if (experience < 21)
            {
                PlayerPrefs.SetInt(levelSystem.XP, levelSystem.experience += 1);
            }
        }
    }
}
