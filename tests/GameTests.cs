/*
 * Tests that play the example as a user would, through Host and the stub engine: each test loads
 * scenes, clicks buttons by handler name, strikes the target with Host.Hit and runs frames. It
 * then checks the saved AMMO and XP, what shows, and the scene name. GameTest's constructor resets
 * the engine, the saved PlayerPrefs and the scripts' static fields before every test, because all
 * of this state is static and would otherwise carry over. For the same reason, the assembly
 * attribute turns off parallel runs. Every helper that acts also runs one frame, so the scripts
 * see the action before the test checks it.
 */
using System;
using System.Linq;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new start of the game, played through the example's scenes.</summary>
public abstract class GameTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every one. Calling Register
    /// again only overwrites the builders by name.
    /// </summary>
    protected GameTest()
    {
        Engine.Reset();
        Host.Register();
        UnityPurchasing.testPays = false;
        uiMenuStore.cannonAmmo = 0;
        levelSystem.experience = 0;
        uiMenuPilihLevel.levelYangDipilih = 0;
        cannonFireController.peluruHabis = false;
        bulletHitTarget.kenaTarget = bulletHitTarget.sistemPermainan = 0;
        uiWinGame.rewardAmmo = 1;
    }

    /// <summary>
    /// -1 marks a key that was never saved, so a test can tell "not saved" from a saved 0.
    /// </summary>
    protected static int Ammo => PlayerPrefs.GetInt(uiMenuStore.Ammo, -1);
    protected static int Xp => PlayerPrefs.GetInt(levelSystem.XP, -1);

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(Host.frame);
    }

    protected static void Click(string button)
    {
        Assert.True(Host.Click(button), button);
        Engine.Frame(Host.frame);
    }

    protected static void Hit()
    {
        Assert.True(Host.Hit());
        Engine.Frame(Host.frame);
    }

    /// <summary>
    /// Returns the first match in creation order; First throws if the scene has no such component.
    /// </summary>
    protected static T Find<T>() where T : Component
    {
        return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    /// <summary>From the level select: plays the level, hits with the first shell and leaves the win screen.</summary>
    protected static void WinLevel(int level)
    {
        // Needs the level select showing and the level open. Run(3) after Hit's own frame covers
        // the win delay, which the hit test brackets between 2.9 and 3.1 seconds.
        Click("tombolL" + level);
        Assert.False(Find<gamePlay>().uiWin.enabled);
        Click("shootCannon");
        Hit();
        Host.Run(3);
        Click("tombolExitWinGame");
    }
}

public class MenuTests : GameTest
{
    [Fact]
    public void FirstStartGivesFiveAmmoPlayOpensTheLevelSelectAndExitQuits()
    {
        Load("Menu Utama");
        // A fresh start has no key and would read -1, so 5 means the menu saved the starting ammo
        // on its first load.
        Assert.Equal(5, Ammo);
        var menu = Find<uiMenuUtama>();
        Click("tombolPlay");
        Assert.True(menu.menuPilihLevel.activeSelf);
        Assert.False(menu.menuUtama.activeSelf || menu.menuPeluruHabis.activeSelf);
        // Reloads to get the main panel back, since tombolExit can only be clicked while that
        // panel shows.
        Load("Menu Utama");
        Click("tombolExit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayWithNoAmmoShowsTheOutOfAmmoPanel()
    {
        // Unlike the first test, XP is saved before the load, which leaves ammo at the
        // constructor's 0, so Play finds none.
        PlayerPrefs.SetInt(levelSystem.XP, 1);
        Load("Menu Utama");
        Click("tombolPlay");
        var menu = Find<uiMenuUtama>();
        Assert.True(menu.menuPeluruHabis.activeSelf);
        Assert.False(menu.menuPilihLevel.activeSelf || menu.menuUtama.activeSelf);
    }

    [Fact]
    public void LevelsOpenWithXpAndChoosingOneLoadsItsScene()
    {
        Load("Menu Utama");
        // Saved after the load but before Play, so the level select reads 5 when it opens: levels
        // 1 to 5 open, while 6 stays disabled and Host.Click refuses it.
        PlayerPrefs.SetInt(levelSystem.XP, 5);
        Click("tombolPlay");
        Assert.True(Host.Open(5));
        Assert.False(Host.Open(6));
        Assert.False(Host.Click("tombolL6"));
        Click("tombolL5");
        Assert.Equal("L5", Engine.sceneName);
        Assert.Equal(5, uiMenuPilihLevel.levelYangDipilih);
    }

    [Fact]
    public void ResetSetsXpToZeroAndAmmoToFive()
    {
        Load("Menu Utama");
        PlayerPrefs.SetInt(levelSystem.XP, 7);
        // Both the saved key and the script's static value are set to 9, so the reset must
        // overwrite each of them.
        PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo = 9);
        Click("tombolPlay");
        Click("tombolReset");
        Assert.Equal(0, Xp);
        Assert.Equal(5, Ammo);
        Assert.False(Host.Open(2));
    }
}

public class StoreTests : GameTest
{
    void OpenStore()
    {
        // Uses the same XP setup to reach the store with no ammo.
        PlayerPrefs.SetInt(levelSystem.XP, 1);
        Load("Menu Utama");
        Click("tombolPlay");
        Click("tombolBeliAmmo");
        Assert.True(Find<uiMenuStore>().gameObject.activeSelf);
    }

    [Fact]
    public void UnpaidPurchaseLeavesAmmo()
    {
        OpenStore();
        Click("Buy10AMMO");
        Assert.Equal(0, Ammo);
        Assert.Equal("AMMO : 0", Find<uiMenuStore>().textAmmoAnda.text);
    }

    [Theory]
    [InlineData("Buy10AMMO", 10)]
    [InlineData("Buy15AMMO", 15)]
    [InlineData("Buy20AMMO", 20)]
    public void PaidPurchaseAddsItsAmmo(string button, int ammo)
    {
        OpenStore();
        // Set after the store is open; the stub store then calls ProcessPurchase instead of
        // OnPurchaseFailed.
        UnityPurchasing.testPays = true;
        Click(button);
        Assert.Equal(ammo, Ammo);
        Assert.Equal("AMMO : " + ammo, Find<uiMenuStore>().textAmmoAnda.text);
    }
}

public class LevelTests : GameTest
{
    [Fact]
    public void HoldingAnAimTurnsToItsLimitAndReleaseStops()
    {
        Load("L1JP");
        var cannon = Find<cannonController>();
        Click("rotUp");
        Click("rotRight");
        Host.Run(5);
        // These are quaternion components, not angles. By Host's Degrees, x from -0.357 to -0.35
        // is a barrel turn of about -41 to -42 degrees, and y from 0.45 to 0.457 is a cannon turn
        // of about 53.5 to 54.4 degrees.
        Assert.InRange(cannon.larasMeriam.transform.rotation.x, -0.357f, -0.35f);
        Assert.InRange(cannon.meriamKeseluruhan.transform.rotation.y, 0.45f, 0.457f);
        Click("stopRotasi");
        Click("rotDown");
        Click("rotLeft");
        Host.Run(0.5);
        Click("stopRotasi");
        var barrel = cannon.larasMeriam.transform.rotation;
        var turned = cannon.meriamKeseluruhan.transform.rotation;
        Host.Run(1);
        // Quaternion is a struct, so Assert.Equal compares its four floats; after stopRotasi, a
        // second of frames must leave them exactly unchanged.
        Assert.Equal(barrel, cannon.larasMeriam.transform.rotation);
        Assert.Equal(turned, cannon.meriamKeseluruhan.transform.rotation);
        Click("rotDown");
        Click("rotLeft");
        Host.Run(5);
        // At the other limits, x from 0.07 to 0.077 is a barrel turn of about 8 to 8.8 degrees,
        // and the cannon mirrors its earlier turn.
        Assert.InRange(cannon.larasMeriam.transform.rotation.x, 0.07f, 0.077f);
        Assert.InRange(cannon.meriamKeseluruhan.transform.rotation.y, -0.457f, -0.45f);
    }

    [Fact]
    public void AShotCostsOneAmmoLeavesWithTheFirePowerAndHidesTheButtonForFourSeconds()
    {
        Load("Menu Utama");
        Click("tombolPlay");
        Click("tombolL1");
        var fire = Find<cannonFireController>();
        Click("shootCannon");
        Assert.Equal(4, Ammo);
        var shell = Engine.objects.Last(o => o.tag == "peluru");
        // Compared to three decimal places; with the barrel unturned, the whole push is along z.
        Assert.Equal(fire.firePower, shell.GetComponent<Rigidbody>().velocity.z, 3);
        // Click refuses the button while it is disabled. The checks at 3.9 and 4.1 seconds bracket
        // the four seconds before it works again.
        Assert.False(Host.Click("shootCannon"));
        Host.Run(3.9);
        Assert.False(fire.tombolMenembak.image.enabled);
        Host.Run(0.2);
        Click("shootCannon");
        Assert.Equal(3, Ammo);
        Host.Run(7);
        // No scene was loaded, so the first shell can only have left Engine.objects through a
        // timed Destroy.
        Assert.DoesNotContain(shell, Engine.objects);
    }

    [Fact]
    public void APressWithNoShellsShowsTheOutOfAmmoScreen()
    {
        // Loaded directly, with no saved ammo and the static count reset to 0, so the first press
        // has nothing to fire.
        Load("L1JP");
        Click("shootCannon");
        var game = Find<gamePlay>();
        Assert.True(game.uiPeluruHabis.enabled);
        Assert.False(game.uiUnPause.enabled || game.uiWin.enabled);
        Assert.DoesNotContain(Engine.objects, o => o.tag == "peluru" && o.GetComponent<Rigidbody>().velocity.z != 0);
    }

    [Fact]
    public void AShellHitShowsTheWinScreenThreeSecondsLaterAndOtherObjectsWinNothing()
    {
        Load("Menu Utama");
        Click("tombolPlay");
        Click("tombolL1");
        var game = Find<gamePlay>();
        // An untagged object strikes the target, and four seconds later, past the win delay, no
        // win shows.
        Find<bulletHitTarget>().OnCollisionEnter(new Collision { gameObject = new GameObject() });
        Host.Run(4);
        Assert.False(game.uiWin.enabled);
        Click("shootCannon");
        Hit();
        // 2.9 and 3.1 seconds bracket a three-second delay after the hit.
        Host.Run(2.9);
        Assert.False(game.uiWin.enabled);
        Host.Run(0.2);
        Assert.True(game.uiWin.enabled);
        Assert.False(game.uiUnPause.enabled);
        Assert.Equal("Level 1", game.levelWinGame.text);
        Assert.Equal("Reward 2x AMMO", game.rewardAmmoWin.text);
    }

    [Fact]
    public void PauseResumesExitsAndRestartReloadsTheLevel()
    {
        Load("L5");
        var game = Find<gamePlay>();
        var pause = Find<uiPauseSystem>();
        Click("tombolPause");
        Assert.True(pause.uiMenuPause.enabled);
        Assert.False(Host.Click("shootCannon"));
        Click("tombolCancelPause");
        Assert.False(pause.uiMenuPause.enabled);
        Assert.True(game.uiUnPause.enabled);
        Click("tombolPause");
        Click("tombolRestart");
        Assert.Equal("L5", Engine.sceneName);
        // Restart rebuilt the scene, so gamePlay is a new instance.
        Assert.NotSame(game, Find<gamePlay>());
        Click("tombolPause");
        Click("tombolExit");
        Assert.Equal("Menu Utama", Engine.sceneName);
    }

    [Fact]
    public void SceneryTurnsByItsSpeedEachFrame()
    {
        Load("L1JP");
        Engine.Frame(Host.frame);
        // Load's frame and this one make two Updates, so each angle is twice its per-frame speed,
        // and the windmill's speed of 3 gives 6 degrees. Degrees reads z, the axis these turn
        // about.
        Assert.Equal(2 * 3, Degrees(Find<kincirAngin>().kipasKincirAngin.transform), 3);
        Assert.Equal(2 * Find<testRotate>().kecepatanRotasi, Degrees(Find<testRotate>().test.transform), 3);
        var marker = Find<penunjukTargetDiLevel1>();
        Assert.Equal(2 * marker.kecepatanRotasiPenunjukTarget, Degrees(marker.penunjukTarget.transform), 3);
    }

    static double Degrees(Transform turned)
    {
        return 2 * Math.Atan2(turned.rotation.z, turned.rotation.w) * 180 / Math.PI;
    }
}

public class RewardTests : GameTest
{
    [Fact]
    public void AWinPaysAmmoAndXpOnceAndOpensTheNextLevel()
    {
        Load("Menu Utama");
        Click("tombolPlay");
        WinLevel(1);
        Assert.Equal("Menu Utama", Engine.sceneName);
        // The starting 5, minus one shot, plus level 1's reward of 2.
        Assert.Equal(5 - 1 + 2, Ammo);
        Assert.Equal(2, Xp);
        Click("tombolPlay");
        Assert.True(Host.Open(2));
        // Replaying level 1 pays ammo again, but XP stays at 2.
        WinLevel(1);
        Assert.Equal(6 - 1 + 2, Ammo);
        Assert.Equal(2, Xp);
    }

    [Theory]
    [InlineData(7, 2)]
    [InlineData(13, 3)]
    [InlineData(17, 4)]
    [InlineData(18, 5)]
    public void TheRewardFollowsTheLevelBand(int level, int reward)
    {
        Load("Menu Utama");
        // XP 20 opens every level; the reward depends on the level's band, and winning doesn't
        // change this XP.
        PlayerPrefs.SetInt(levelSystem.XP, 20);
        Click("tombolPlay");
        WinLevel(level);
        Assert.Equal(5 - 1 + reward, Ammo);
        Assert.Equal(20, Xp);
    }

    [Fact]
    public void LeavingALossReturnsToTheMenuAndXpZeroBecomesOne()
    {
        // Loaded directly with no ammo, the first press loses; leaving saves XP 1 even though none
        // was saved before.
        Load("L1JP");
        Click("shootCannon");
        Click("tombolExitLostGame");
        Assert.Equal("Menu Utama", Engine.sceneName);
        Assert.Equal(1, Xp);
    }
}

public class BenchmarkTests : GameTest
{
    [Fact]
    public void SpawnsTextMeshProLabels()
    {
        Load("Benchmark03");
        var labels = Engine.objects.Select(o => o.GetComponent<TextMeshPro>()).Where(t => t != null).ToList();
        Assert.Equal(Find<Benchmark03>().NumberOfNPC, labels.Count);
        Assert.All(labels, t => Assert.Equal("@", t.text));
    }

    [Fact]
    public void SpawnTypeOneMakesTextMeshLabelsWithTheFontsMaterial()
    {
        // Built without a scene load, so the next frame is the first one this script runs in.
        var benchmark = new GameObject().AddComponent<Benchmark03>();
        benchmark.SpawnType = 1;
        benchmark.NumberOfNPC = 3;
        benchmark.TheFont = new Font { material = new Material() };
        Engine.Frame(Host.frame);
        var labels = Engine.objects.Where(o => o.GetComponent<TextMesh>() != null).ToList();
        Assert.Equal(3, labels.Count);
        // Each TextMesh object gets a Renderer from the stub's TextMesh Awake, and that Renderer
        // must share the font's material.
        Assert.All(labels, o => Assert.Same(benchmark.TheFont.material, o.GetComponent<Renderer>().sharedMaterial));
        Assert.All(labels, o => Assert.Equal("@", o.GetComponent<TextMesh>().text));
    }
}
