// The host's part, as a scene would do it in the engine: builds each scene that the scripts load,
// fills their fields, runs frames and turns typed button names into clicks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// All of its state is static and belongs to the scene last built; the menu and level builders call
/// Begin first, so entries don't outlive the objects Engine drops on a load.
/// </summary>
public static class Host
{
    /// <summary>
    /// One frame in seconds; Run turns a span into a count of these, so 3 seconds is 180 frames.
    /// </summary>
    public const double frame = 1 / 60.0;
    /// <summary>
    /// One entry per registered button: the handler name, the Button whose enabled flag gates
    /// clicks, the visibility of its panel or canvas, and the reflective call. Names may repeat, as
    /// tombolRestart does on the lost and pause canvases; Click takes the first entry that is both
    /// shown and enabled.
    /// </summary>
    static readonly List<(string name, Button button, Func<bool> shown, Action click)> buttons = new List<(string, Button, Func<bool>, Action)>();
    /// <summary>
    /// Named panels and canvases; Screen lists those whose function reports them shown at that
    /// moment.
    /// </summary>
    static readonly List<(string name, Func<bool> shown)> views = new List<(string, Func<bool>)>();
    /// <summary>
    /// Labels that Screen prints only while their panel or canvas shows.
    /// </summary>
    static readonly List<(Text text, Func<bool> shown)> texts = new List<(Text, Func<bool>)>();
    /// <summary>
    /// Transforms whose rotation Screen prints; the name also chooses which axis is reported.
    /// </summary>
    static readonly List<(string name, Transform turned)> turning = new List<(string, Transform)>();
    /// <summary>
    /// Shells that have already struck, so Hit never sends the same shell twice.
    /// </summary>
    static readonly HashSet<GameObject> struck = new HashSet<GameObject>();
    /// <summary>
    /// Per-scene references, null until a builder sets them: shellPrefab, target and fireButton
    /// come from Level, and levels and levelsShown from MenuUtama.
    /// </summary>
    static GameObject shellPrefab;
    static bulletHitTarget target;
    static Button fireButton;
    static levelSystem levels;
    static Func<bool> levelsShown;

    /// <summary>
    /// Twenty-two names: "Menu Utama" first, the twenty levels from LevelScene, then "Benchmark03".
    /// Main checks its argument against this list.
    /// </summary>
    public static readonly string[] scenes = Enumerable.Range(1, 20).Select(LevelScene).Prepend("Menu Utama").Append("Benchmark03").ToArray();

    public static string LevelScene(int level)
    {
        // Levels 1 to 4 carry a "JP" suffix, so 3 gives "L3JP" and 12 gives "L12".
        return level <= 4 ? "L" + level + "JP" : "L" + level;
    }

    public static void Register()
    {
        // Builders run later, when Engine.Frame finds a pending load. Each foreach iteration has
        // its own name variable, so each level lambda builds with its own scene name.
        foreach (string name in scenes)
        {
            if (name == "Menu Utama")
            {
                Engine.RegisterScene(name, MenuUtama);
            }
            else if (name == "Benchmark03")
            {
                // The benchmark scene is a single object; its script spawns its labels once frames
                // run.
                Engine.RegisterScene(name, () => new GameObject().AddComponent<Benchmark03>());
            }
            else
            {
                Engine.RegisterScene(name, () => Level(name));
            }
        }
    }

    static void Begin()
    {
        // These are cleared together because Engine empties its object list on each load; stale
        // entries would let Click and Screen reach objects from the previous scene.
        buttons.Clear();
        views.Clear();
        texts.Clear();
        turning.Clear();
        struck.Clear();
        shellPrefab = null;
        target = null;
        fireButton = null;
        levels = null;
        levelsShown = null;
    }

    static Func<bool> Panel(string name, GameObject panel, bool shown)
    {
        // Only the starting visibility is set here. The registered function reads activeSelf on
        // every call, so when a script later shows or hides the panel, Click and Screen follow.
        panel.SetActive(shown);
        views.Add((name, () => panel.activeSelf));
        // Returns that same function so the buttons and labels on this panel can be gated by it.
        return views.Last().shown;
    }

    static Func<bool> Canvas(string name, Canvas canvas, bool shown)
    {
        // Works like Panel, but uses the canvas's enabled flag as its visibility.
        canvas.enabled = shown;
        views.Add((name, () => canvas.enabled));
        return views.Last().shown;
    }

    /// <summary>A button whose click calls the handler of that name on the script.</summary>
    static Button Btn(string handler, Func<bool> shown, object script)
    {
        var button = new GameObject().AddComponent<Button>();
        // The method is looked up by name on the script's runtime type at click time, as a public
        // method called with no arguments. DoNotWrapExceptions lets an exception from the handler
        // surface as itself rather than inside a TargetInvocationException.
        buttons.Add((handler, button, shown, () => script.GetType().GetMethod(handler).Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null)));
        return button;
    }

    static Text Label(Func<bool> shown)
    {
        var text = new GameObject().AddComponent<Text>();
        texts.Add((text, shown));
        return text;
    }

    static void Set(object script, string field, object value)
    {
        // Also reaches non-public instance fields, and fields whose names are built from a number,
        // such as "L5".
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }

    static Transform Turned(string name)
    {
        var turned = new GameObject().transform;
        turning.Add((name, turned));
        return turned;
    }

    /// <summary>
    /// Of the four panels, only menuUtama starts shown, and every button is gated by its own panel.
    /// Play must therefore show the level select before any level button can be clicked.
    /// </summary>
    static void MenuUtama()
    {
        Begin();
        var sound = new GameObject().AddComponent<AudioSource>();
        var menu = new GameObject().AddComponent<uiMenuUtama>();
        menu.suaraTombol = sound;
        menu.menuUtama = new GameObject();
        menu.menuPilihLevel = new GameObject();
        menu.menuPeluruHabis = new GameObject();
        var store = new GameObject();
        var utama = Panel("menuUtama", menu.menuUtama, true);
        // Kept in levelsShown so that Screen lists open levels only while the level select shows.
        var pilih = levelsShown = Panel("menuPilihLevel", menu.menuPilihLevel, false);
        var habis = Panel("menuPeluruHabis", menu.menuPeluruHabis, false);
        var toko = Panel("menuStore", store, false);
        Btn("tombolPlay", utama, menu);
        Btn("tombolExit", utama, menu);

        var pilihLevel = menu.menuPilihLevel.AddComponent<uiMenuPilihLevel>();
        pilihLevel.suaraTombol = sound;
        levels = menu.menuPilihLevel.AddComponent<levelSystem>();
        for (int i = 1; i <= 20; i++)
        {
            // Each level button gets the handler tombolL1 to tombolL20 and is also stored in
            // levelSystem's field with the same number, L1 to L20. Open reads that field's enabled
            // flag, and Click refuses the button while it is disabled.
            Set(levels, "L" + i, Btn("tombolL" + i, pilih, pilihLevel));
            if (i > 1)
            {
                // The lb fields are filled from lb2 upward; level 1 gets none.
                Set(levels, "lb" + i, new GameObject().AddComponent<Button>());
            }
        }
        Btn("tombolReset", pilih, levels);

        var peluruHabis = menu.menuPeluruHabis.AddComponent<uiMenuPeluruHabis>();
        peluruHabis.menuPeluruHabis = menu.menuPeluruHabis;
        // The store panel is handed to the out-of-ammo script here; uiMenuUtama never holds it.
        peluruHabis.menuStore = store;
        Btn("tombolBeliAmmo", habis, peluruHabis);

        var menuStore = store.AddComponent<uiMenuStore>();
        menuStore.suaraTombol = sound;
        menuStore.textAmmoAnda = Label(toko);
        var iap = store.AddComponent<IAPManager>();
        // With the purchasing stub, every purchase fails unless UnityPurchasing.testPays is set.
        foreach (var handler in new[] { "Buy10AMMO", "Buy15AMMO", "Buy20AMMO", "RestorePurchases" })
        {
            Btn(handler, toko, iap);
        }
    }

    /// <summary>
    /// Only the name L1JP changes anything, by adding the target marker; every other level is built
    /// the same way, with only the playing canvas shown.
    /// </summary>
    static void Level(string name)
    {
        Begin();
        var sound = new GameObject().AddComponent<AudioSource>();
        var playingCanvas = new GameObject().AddComponent<Canvas>();
        var winCanvas = new GameObject().AddComponent<Canvas>();
        var lostCanvas = new GameObject().AddComponent<Canvas>();
        var pauseCanvas = new GameObject().AddComponent<Canvas>();
        var playing = Canvas("playing", playingCanvas, true);
        var win = Canvas("win", winCanvas, false);
        var lost = Canvas("out of ammo", lostCanvas, false);
        var pause = Canvas("pause", pauseCanvas, false);

        var cannon = new GameObject().AddComponent<cannonController>();
        // Screen reports the barrel's turn about x and the whole cannon's turn about y.
        cannon.larasMeriam = Turned("barrel").gameObject;
        cannon.meriamKeseluruhan = Turned("cannon").gameObject;
        foreach (var handler in new[] { "rotUp", "rotDown", "rotLeft", "rotRight", "stopRotasi" })
        {
            Btn(handler, playing, cannon);
        }

        // The template shell, copied on each shot. Hit excludes it by reference, since it sits in
        // Engine.objects with the same tag as the copies.
        shellPrefab = new GameObject { tag = "peluru" };
        shellPrefab.AddComponent<Rigidbody>();
        var fire = cannon.larasMeriam.AddComponent<cannonFireController>();
        fire.cannonProjectile = shellPrefab;
        fire.firePower = 30;
        fire.suaraMeriam = sound;
        fire.tombolMenembak = fireButton = Btn("shootCannon", playing, fire);
        // Stands alone with no collider; Hit calls its OnCollisionEnter directly.
        target = new GameObject().AddComponent<bulletHitTarget>();

        var game = new GameObject().AddComponent<gamePlay>();
        game.uiWin = winCanvas;
        game.uiPeluruHabis = lostCanvas;
        // The playing canvas is both gamePlay's uiUnPause and the pause system's uiMenuUnpause, so
        // either script can bring it back.
        game.uiUnPause = playingCanvas;
        game.textPeluru = Label(playing);
        game.levelWinGame = Label(win);
        game.rewardAmmoWin = Label(win);
        game.levelPause = Label(pause);
        game.rewardAmmoPause = Label(pause);

        var pauseSystem = new GameObject().AddComponent<uiPauseSystem>();
        pauseSystem.uiMenuPause = pauseCanvas;
        pauseSystem.uiMenuUnpause = playingCanvas;
        Btn("tombolPause", playing, pauseSystem);
        Btn("tombolCancelPause", pause, pauseSystem);
        Btn("tombolExit", pause, pauseSystem);
        Btn("tombolExitWinGame", win, winCanvas.gameObject.AddComponent<uiWinGame>());
        Btn("tombolExitLostGame", lost, lostCanvas.gameObject.AddComponent<uiLostGame>());
        var restart = lostCanvas.gameObject.AddComponent<uiRestart>();
        // One uiRestart script is registered twice, so it can be reached from whichever of the two
        // canvases shows.
        Btn("tombolRestart", lost, restart);
        Btn("tombolRestart", pause, restart);

        var windmill = new GameObject().AddComponent<kincirAngin>();
        windmill.kipasKincirAngin = Turned("windmill").gameObject;
        Set(windmill, "kecepatanPutarKincirAngin", 3);
        var rotating = new GameObject().AddComponent<testRotate>();
        rotating.test = Turned("testRotate").gameObject;
        rotating.kecepatanRotasi = 2;
        if (name == "L1JP")
        {
            var marker = new GameObject().AddComponent<penunjukTargetDiLevel1>();
            marker.penunjukTarget = Turned("target marker").gameObject;
            marker.kecepatanRotasiPenunjukTarget = 1;
        }
    }

    /// <summary>A tap: it reaches the handler only while its panel or canvas shows and the button is enabled.</summary>
    public static bool Click(string name)
    {
        // FirstOrDefault over value tuples gives a default tuple with a null click when nothing
        // matches, so the check below catches both an unknown name and a hidden or disabled
        // button. For example, tombolRestart on the pause screen skips the lost-canvas entry,
        // whose canvas is hidden, and takes the pause entry.
        var button = buttons.FirstOrDefault(b => b.name == name && b.shown() && b.button.enabled);
        if (button.click == null)
        {
            // Tells apart a name that exists in the scene but is hidden or disabled from one the
            // scene never registered.
            Console.WriteLine(buttons.Any(b => b.name == name) ? name + " can't be clicked now" : "no button " + name + " in this scene");
            return false;
        }
        button.click();
        return true;
    }

    /// <summary>The physics engine's part: the newest shell in flight strikes the target.</summary>
    public static bool Hit()
    {
        // Engine.objects keeps creation order, so the last match is the newest shell. Shells
        // already struck, or already removed by a timed Destroy, are not candidates.
        var shell = Engine.objects.LastOrDefault(o => o.tag == "peluru" && o != shellPrefab && !struck.Contains(o));
        if (shell == null || target == null)
        {
            Console.WriteLine("no shell in flight");
            return false;
        }
        // The shell is marked before the call, so it is not sent again even if the handler throws.
        struck.Add(shell);
        target.OnCollisionEnter(new Collision { gameObject = shell });
        return true;
    }

    public static void Run(double seconds)
    {
        // The count is rounded: 0.2 seconds gives 12 frames, 3.9 gives 234, and a span under half
        // a frame gives none.
        for (int i = 0; i < Math.Round(seconds / frame); i++)
        {
            Engine.Frame(frame);
        }
    }

    /// <summary>Whether levelSystem has opened the level's button in the level select.</summary>
    public static bool Open(int level)
    {
        // Works only in the menu scene, where MenuUtama has set levels and stored a button in each
        // field from L1 to L20.
        return ((Button)typeof(levelSystem).GetField("L" + level).GetValue(levels)).enabled;
    }

    /// <summary>The angle of a turn about one axis, from -180 to 180 degrees.</summary>
    static double Degrees(float component, float w)
    {
        // For a turn θ about one axis, the quaternion holds sin(θ/2) on that axis and cos(θ/2) in
        // w, so θ is twice their atan2. Because q and -q are the same turn, flipping the sign when
        // w is negative makes both give one angle. For example, x 0.707 and w 0.707 give 2·45 = 90
        // degrees.
        return 2 * Math.Atan2(w < 0 ? -component : component, Math.Abs(w)) * 180 / Math.PI;
    }

    public static string Screen()
    {
        var lines = new List<string> { "-- scene " + Engine.sceneName };
        lines.Add("shows: " + string.Join(", ", views.Where(v => v.shown()).Select(v => v.name)));
        lines.AddRange(texts.Where(t => t.shown()).Select(t => "  " + t.text.text));
        if (levels != null && levelsShown())
        {
            // Open serves as the filter, so this lists the numbers from 1 to 20 whose buttons are
            // enabled.
            lines.Add("open levels: " + string.Join(" ", Enumerable.Range(1, 20).Where(Open)));
        }
        foreach (var (name, turned) in turning)
        {
            var q = turned.rotation;
            // The invariant culture keeps a decimal point whatever the machine's locale. The angle
            // comes from the axis the name stands for: x for the barrel, y for the cannon and z
            // for the scenery.
            lines.Add(string.Format(CultureInfo.InvariantCulture, "{0}: x {1:0.000} y {2:0.000} z {3:0.000} ({4:0.0}°)", name, q.x, q.y, q.z,
                name == "barrel" ? Degrees(q.x, q.w) : name == "cannon" ? Degrees(q.y, q.w) : Degrees(q.z, q.w)));
        }
        if (fireButton != null)
        {
            lines.Add("fire button " + (fireButton.image.enabled ? "shows" : "hidden"));
        }
        int labels = Engine.objects.Count(o => o.GetComponent<TextMeshPro>() != null || o.GetComponent<TextMesh>() != null);
        if (labels > 0)
        {
            lines.Add(labels + " labels \"@\"");
        }
        // A value that was never saved falls back to the script's static value, so this line also
        // shows what a script holds but has not yet saved.
        lines.Add("saved: AMMO " + PlayerPrefs.GetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo) + ", XP " + PlayerPrefs.GetInt(levelSystem.XP, levelSystem.experience));
        return string.Join(Environment.NewLine, lines);
    }

    public static int Main(string[] args)
    {
        Register();
        string scene = args.Length > 0 ? args[0] : "Menu Utama";
        if (!scenes.Contains(scene))
        {
            Console.WriteLine("no scene " + scene + "; the scenes are Menu Utama, L1JP to L4JP, L5 to L20 and Benchmark03");
            return 1;
        }
        // This only records the load; the frame after it builds the scene and runs its first Start
        // and Update before the first screen is printed.
        SceneManager.LoadScene(scene);
        Engine.Frame(frame);
        Console.WriteLine(Screen());
        string line;
        // Stops when a script calls Application.Quit or when input ends.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // A "wait" without exactly one readable number falls through to Click and is reported
            // as "no button wait".
            if (words[0] == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
            {
                Run(seconds);
            }
            else
            {
                if (words[0] == "hit")
                {
                    Hit();
                }
                else
                {
                    Click(words[0]);
                }
                // Every hit or click is followed by one frame, so Update and any due coroutines
                // react before the screen prints.
                Engine.Frame(frame);
            }
            Console.WriteLine(Engine.quit ? "the game quit" : Screen());
        }
        return 0;
    }
}
