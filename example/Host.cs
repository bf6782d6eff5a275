// The host example: does the engine's part. It builds the two scenes as their scene files
// would, runs frames, turns typed commands into touches and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buttons have no components of their own. The host finds them by name, and their parent canvas
/// and active state decide whether they can be touched; touch runs when the finger goes down,
/// release when it lifts, and either may be null.
/// </summary>
public static class Host
{
    class Button
    {
        public GameObject obj;
        public Action touch, release;
    }

    /// <summary>
    /// Each scene builder rebuilds this list, because Engine.Load clears only the object list. Game
    /// also reads entries by index from the end, so the order of adding matters.
    /// </summary>
    static List<Button> buttons = new List<Button>();

    public static void Main()
    {
        Engine.scenes["menu"] = Menu;
        Engine.scenes["game"] = Game;
        // Main may run many times in one process, as the tests do, so the quit flag and the ad
        // counter start over here.
        Engine.quit = false;
        AppLovin.interstitials = 0;
        // Load runs the menu builder, and one frame then lets each script's Start run before the
        // first screen prints.
        Engine.Load("menu");
        Frames(1);
        Show();
        string line;
        // The quit flag is checked before each read, so once a command quits, the rest of the
        // input stays unread.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string refused = Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            if (refused != null)
            {
                // The extra newline makes a refusal end in a blank line like a screen, so each
                // command yields one block.
                Console.WriteLine(refused + "\n");
            }
            else if (!Engine.quit)
            {
                Show();
            }
        }
        if (Engine.quit)
        {
            Console.WriteLine("quit");
        }
    }

    /// <summary>
    /// Returns null, or a refusal that leaves the game untouched. Seconds become frames at 60 a
    /// second, rounded: wait 4 runs 240 frames and wait 0.017 runs one.
    /// </summary>
    static string Do(string[] w)
    {
        float s = 0;
        // The wait test below is skipped for three words, so s keeps the hold time.
        bool hold = w.Length == 3 && w[0] == "hold" && float.TryParse(w[2], out s) && s >= 0;
        if (w.Length == 1 && w[0] == "back")
        {
            // Input.GetKeyDown sees the flag during this one frame, and Engine.Frame clears it at
            // the frame's end.
            Engine.escape = true;
            Frames(1);
        }
        else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out s) && s >= 0)
        {
            Frames((int)Math.Round(s * 60));
        }
        else if (hold || (w.Length == 2 && w[0] == "press"))
        {
            // Only a shown button matches. In the game scene two buttons are named menu, and the
            // one on the enabled canvas is pressed.
            var b = buttons.FirstOrDefault(x => x.obj.name == w[1] && Shown(x.obj));
            if (b == null)
            {
                return "no button " + w[1] + " on screen";
            }
            // A press touches and releases in one instant and then runs a frame. A hold runs its
            // frames between touch and release and none after, so hold left 1 keeps the button
            // down for 60 frames.
            b.touch?.Invoke();
            Frames(hold ? (int)Math.Round(s * 60) : 0);
            b.release?.Invoke();
            Frames(hold ? 0 : 1);
        }
        else
        {
            return "unknown command: " + string.Join(" ", w);
        }
        return null;
    }

    static void Frames(int n)
    {
        // Stops early once a script quits, so no frame runs after quitting.
        for (int i = 0; i < n && !Engine.quit; i++)
        {
            Engine.Frame();
        }
    }

    // Active in the hierarchy and, for UI, on an enabled canvas.
    static bool Shown(GameObject g)
    {
        // Starts at g itself and stops at the nearest canvas; outer canvases are not checked.
        for (var t = g.transform; t != null; t = t.parent)
        {
            var c = t.gameObject.GetComponent<Canvas>();
            if (c != null)
            {
                return c.enabled && g.activeInHierarchy;
            }
        }
        return g.activeInHierarchy;
    }

    static void Show()
    {
        // Objects print in creation order, which is the order the builders below make them.
        foreach (var g in Engine.objects.Where(Shown))
        {
            // A turned-off text or image leaves out only its own line; its children are still
            // checked one by one.
            if (g.parts.Any(c => (c is Text || c is Image) && !((Behaviour)c).enabled))
            {
                continue;
            }
            string line = g.name;
            // Two spaces per ancestor, so start under firstt under first prints with four.
            for (var t = g.transform.parent; t != null; t = t.parent)
            {
                line = "  " + line;
            }
            if (g.name == "player" || g.name == "camera")
            {
                line += $" rotation ({g.transform.eulerAngles.x:0.#}, {g.transform.eulerAngles.y:0.#})";
            }
            // Disabled behaviours print nothing, and a canvas has no case, so it prints only its
            // name.
            foreach (var c in g.parts.Where(c => !(c is Behaviour b) || b.enabled))
            {
                line += c switch
                {
                    Text t => $" \"{t.text}\"",
                    Image i => $" fill {i.fillAmount:0.##} {i.color}",
                    Camera => " camera",
                    Animator => " animator",
                    Light l => " light " + l.intensity,
                    AudioSource a when a.isPlaying => " played",
                    _ => ""
                };
                // Cleared after printing, so each Play shows as played on the next screen only.
                if (c is AudioSource a2)
                {
                    a2.isPlaying = false;
                }
            }
            Console.WriteLine(line);
        }
        if (AppLovin.interstitials > 0)
        {
            Console.WriteLine("AppLovin interstitial requests: " + AppLovin.interstitials);
        }
        Console.WriteLine();
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        return g;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static void Press(string name, GameObject parent, Action touch, Action release = null)
    {
        // Touchable only while Shown holds for this object, which depends on the parent it is
        // given.
        buttons.Add(new Button { obj = Make(name, parent), touch = touch, release = release });
    }

    // A target 10 units away from the player, in the direction that the camera's rotation (pitch, yaw) faces.
    static GameObject Target(string name, string tag, float yaw, float pitch)
    {
        // Top-level, so its rotation is its own. The SphereCollider, radius 0.5 here, is what
        // Physics.Raycast can hit.
        var g = Make(name);
        g.tag = tag;
        g.AddComponent<SphereCollider>();
        g.transform.Rotate(pitch, yaw, 0);
        g.transform.position = g.transform.forward * 10;
        return g;
    }

    static void Menu()
    {
        // Engine.Load has already cleared the previous scene's objects, but not its buttons.
        buttons.Clear();
        var s = Make("scripts");
        var load = s.AddComponent<Sceneloder>();
        var esc = s.AddComponent<Escbutt>();
        var canvas = Add<Canvas>("menu").gameObject;
        load.levelname = "game";
        load.loaderr = Make("loading", canvas);
        Press("play", canvas, load.levelePress);
        Press("exit", canvas, esc.exiitPress);
    }

    static void Game()
    {
        buttons.Clear();
        var s = Make("scripts");
        // Behaviours on one object get Start and Update in the order they are added, so this is
        // also the order the scripts run in each frame.
        var st = s.AddComponent<startt>();
        var lw = s.AddComponent<loseorwon>();
        var con = s.AddComponent<Controlle>();
        var fb = s.AddComponent<fusebtn>();
        var fi = s.AddComponent<fight>();
        var fl = s.AddComponent<flylight>();
        s.AddComponent<Adcountbgmmix>();
        s.AddComponent<Apploveshowad>();
        s.AddComponent<Escbutt>();
        var load = s.AddComponent<Sceneloder>();
        load.levelname = "menu";

        con.parennt = Make("player");
        // The camera is a child of the player, so its printed rotation is the player's yaw plus
        // its own pitch: (10, 315) when it aims at the pot.
        con.cam = lw.cam = Make("camera", con.parennt);
        var hit = con.cam.AddComponent<Hitter>();
        lw.fircam = con.cam.AddComponent<Camera>();
        lw.seccam = Add<Camera>("camera2");
        for (int i = 0; i < 10; i++)
        {
            // Ten stones sit 30 degrees apart on the horizon, at yaws 15 to 285. The pot at 315
            // lies 10 degrees below the horizon, since forward's y is -sin(pitch).
            Target("stone" + (i + 1), "hi", 15 + 30 * i, 0);
        }
        Target("pot", "pot", 315, 10);
        hit.opene = Target("door", "opener", 345, 0).AddComponent<Animator>();
        fl.yellow = Add<Light>("lamp");
        lw.rainsound = fi.rainsound = Make("rain");
        fi.sadsound = Make("sad");
        lw.mohanlal = Make("mohanlal");
        lw.odiyanalla = Make("odiyanalla");
        fi.odiyan = Add<Animator>("odiyan");
        hit.gunshooot = Add<AudioSource>("gunshot");

        lw.first = Add<Canvas>("first");
        var first = lw.first.gameObject;
        st.firstt = Make("firstt", first);
        Press("start", st.firstt, st.startgaePress);
        lw.mytimertext = Add<Text>("timer", first);
        con.acctext = Add<Text>("speed", first);
        Press("left", first, con.leftPress, con.nomovePress);
        Press("right", first, con.rightPress, con.nomovePress);
        Press("up", first, con.upPress, con.nomovePress);
        Press("down", first, con.downPress, con.nomovePress);
        // Up and down were the last two buttons added, so moving these Press calls would hand con
        // the wrong objects.
        con.upbtn = buttons[^2].obj;
        con.downbtn = buttons[^1].obj;
        Press("faster", first, con.ACcupPress);
        Press("slower", first, con.ACcdownnPress);
        Press("shoot", first, hit.btdownPress, hit.shootPress);
        Press("fuse", first, lw.fusebtnnPress);
        fb.fusebutton = buttons[^1].obj;
        hit.minfounds = Add<Text>("stones", first);
        hit.minfiller = Add<Image>("filler", first);
        hit.pot = Add<Image>("poticon", first);
        hit.grey = new Color(0.5f, 0.5f, 0.5f);
        hit.white = new Color(1, 1, 1);
        hit.handicon = Add<Image>("stonehand", first);
        hit.handicon2 = Add<Image>("pothand", first);
        hit.handicon3 = Add<Image>("doorhand", first);

        lw.second = Add<Canvas>("second");
        Press("take", lw.second.gameObject, fi.takePress);
        fi.quick = Add<Text>("quick", lw.second.gameObject);
        fi.pot = Add<Image>("potimage", lw.second.gameObject);
        lw.third = Add<Canvas>("third");
        // Both end canvases have a button named menu, and Do presses whichever is shown.
        Press("menu", lw.third.gameObject, load.levelePress);
        fi.finalcanvas = Add<Canvas>("final");
        Press("menu", fi.finalcanvas.gameObject, load.levelePress);
        // Made last, so the cover canvas prints at the bottom of the screen.
        load.loaderr = Make("loading", Add<Canvas>("cover").gameObject);
    }
}
