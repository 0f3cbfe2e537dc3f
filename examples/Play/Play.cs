// Does Unity's part for Doctor Meth: loads a scene, runs frames of 1/30 s, turns typed commands into touches and prints the screen as text.
// dotnet run --project examples/Play [-- LoadScreen]; commands: tap NAME, swipe left|right|up|down, wait SECONDS, device portrait|upsidedown, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Play
{
    const float frame = 1 / 30f;

    public static void Main(string[] args)
    {
        // Any first argument other than LoadScreen builds the Game scene, and a misspelled one
        // does too; 60 frames (2 s) then pass before the first description is printed.
        Load(args.Length > 0 ? args[0] : "Game");
        Wait(2);
        Console.WriteLine(Describe());
        string line;
        // Stops at end of input, at a line reading quit, or once game code calls Application.Quit.
        // Blank lines are skipped because Command expects at least one word.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim() != "") Console.WriteLine(Command(line));
        }
    }

    public static void Load(string scene)
    {
        // Reset has to come before the scene is built and Awaken after it, so every object built
        // in between gets Awake and OnEnable together once the scene is complete.
        Host.Reset();
        if (scene == "LoadScreen") Scenes.LoadScreen();
        else Scenes.Game();
        Host.Awaken();
    }

    public static void Wait(float seconds)
    {
        // Seconds become whole frames by rounding: 2 gives 60 frames, while 0.01 rounds to 0 and
        // runs nothing, as does a negative value. A quit request ends the loop early.
        for (int i = (int)Math.Round(seconds / frame); i > 0 && !Application.quitRequested; i--) Host.Frame(frame);
    }

    static void Touch(Vector2 position, TouchPhase phase)
    {
        // The touch lasts exactly one frame and is then cleared, so scripts never see it twice;
        // mousePosition keeps the last position.
        Input.touches = new[] { new Touch { position = position, phase = phase } };
        Input.mousePosition = position;
        Host.Frame(frame);
        Input.touches = new Touch[0];
    }

    public static string Command(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap":
                if (!Tap(arg)) return "no " + arg + " on screen";
                break;
            case "swipe":
                // Each direction becomes a unit step, with up as +y and down as -y. Any other word
                // leaves both at 0 and gets the usage reply.
                int dx = arg == "right" ? 1 : arg == "left" ? -1 : 0, dy = arg == "up" ? 1 : arg == "down" ? -1 : 0;
                if (dx == 0 && dy == 0) return "swipe left|right|up|down";
                // Doubled, so swipe right calls Swipe(2, 0).
                Swipe(2 * dx, 2 * dy);
                break;
            case "wait":
                // The invariant culture makes 0.5 parse the same whatever the machine's locale.
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return "wait SECONDS";
                Wait(seconds);
                break;
            case "device":
                if (arg != "portrait" && arg != "upsidedown") return "device portrait|upsidedown";
                Input.deviceOrientation = arg == "portrait" ? DeviceOrientation.Portrait : DeviceOrientation.PortraitUpsideDown;
                // One frame lets scripts react to the new orientation before the screen is
                // described.
                Host.Frame(frame);
                break;
            default:
                return "commands: tap NAME, swipe left|right|up|down, wait SECONDS, device portrait|upsidedown, quit";
        }
        return Describe();
    }

    /// <summary>Touch down on the named object on screen, a frame, lift, and a frame for the screen to follow.</summary>
    public static bool Tap(string name)
    {
        // A name matches a whole parent/child path or just its last part, so tap play finds
        // menu/play. When names repeat, the first match in FindObjectsOfType order wins.
        BoxCollider target = Tappable().FirstOrDefault(b => Path(b.transform) == name || Path(b.transform).EndsWith("/" + name));
        if (target == null) return false;
        // Aims at the box's centre, taken into world space by the object's transform and then into
        // screen pixels.
        Vector3 p = UnityEngine.Camera.main.WorldToScreenPoint(target.transform.TransformPoint(target.center));
        Touch(p, TouchPhase.Began);
        Touch(p, TouchPhase.Ended);
        Host.Frame(frame);
        return true;
    }

    /// <summary>A drag of (dx, dy) world units from the screen's centre over 10 frames, lift, then 1 s of frames.</summary>
    public static void Swipe(float dx, float dy)
    {
        Vector2 p = new Vector2(Screen.width / 2, Screen.height / 2);
        Touch(p, TouchPhase.Began);
        for (int i = 0; i < 10; i++)
        {
            // Ten steps of dx*10 pixels add up to dx*100. For example, Swipe(2, 0) starts at (320,
            // 480) and ends at (520, 480).
            p = new Vector2(p.x + dx * 10, p.y + dy * 10);
            Touch(p, TouchPhase.Moved);
        }
        Touch(p, TouchPhase.Ended);
        Wait(1);
    }

    static bool InView(Component c)
    {
        Camera cam = UnityEngine.Camera.main;
        // With no main camera, or on an inactive object, this gives false. Only the transform's
        // position is tested, so an object whose centre is off screen counts as out of view.
        if (cam == null || !c.gameObject.activeInHierarchy) return false;
        Vector3 p = cam.WorldToScreenPoint(c.transform.position);
        return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height && p.z > 0;
    }

    static IEnumerable<BoxCollider> Tappable()
    {
        return UnityEngine.Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled && InView(b));
    }

    static string Path(Transform t)
    {
        // Only one parent level is kept: b under a under root gives a/b.
        return t.parent == null ? t.name : t.parent.name + "/" + t.name;
    }

    static string SpriteOf(Component c)
    {
        SpriteRenderer r = c.GetComponent<SpriteRenderer>();
        return r == null || r.sprite == null ? "-" : r.sprite.name;
    }

    public static string Describe()
    {
        Camera cam = UnityEngine.Camera.main;
        StringBuilder s = new StringBuilder();
        s.AppendLine("camera " + (cam == null ? "-" : cam.name) + ", " + Screen.orientation);
        // Empty and fully transparent texts are left out, and line breaks become " / " so each
        // text stays on one line.
        foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>().Where(t => InView(t) && t.text != "" && t.color.a > 0))
            s.AppendLine("text " + Path(t.transform) + ": " + t.text.Replace("\n", " / "));
        foreach (BoxCollider b in Tappable())
            s.AppendLine("tap " + Path(b.transform) + ": " + SpriteOf(b));
        foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.enabled && InView(r) &&
            (r.name == "page_indicator" || r.name == "gui_but_foam" || r.GetComponent<worker>() != null || r.GetComponent<achievement>() != null)))
            s.AppendLine("show " + Path(r.transform) + ": " + SpriteOf(r));
        foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying))
            s.AppendLine("audio " + a.name + ": " + a.clip.name + (a.mute ? " (muted)" : ""));
        return s.ToString().TrimEnd();
    }
}
