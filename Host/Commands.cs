// The host's commands: typed touches, waiting, the screen as text and scene loads. The frames
// they run are the engine's.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>A fresh engine with the scenes registered, on the named scene; a seed repeats a run.</summary>
    public static void Start(string scene, int? seed = null)
    {
        Engine.Reset();
        if (seed != null) UnityEngine.Random.InitState(seed.Value);
        Scenes.Register();
        Load(scene);
    }

    /// <summary>Loads the scene and runs its first frame, so that what shows is what it starts with.</summary>
    static void Load(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>Runs one typed command line.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "tap" when words.Length > 1: Tap(rest); break;
            case "hold" when words.Length == 3 && (words[1] == "left" || words[1] == "right"):
                Hold(words[1] == "right", Seconds(words[2])); break;
            case "flick": Flick(); break;
            case "wait" when words.Length == 2: Wait(Seconds(words[1])); break;
            case "show": Show(); break;
            case "scene" when words.Length == 2: Load(words[1]); break;
            default:
                Console.WriteLine("commands: tap NAME | hold left|right SECONDS | flick | wait SECONDS | show | scene NAME");
                break;
        }
    }

    static float Seconds(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--) Engine.Frame();
    }

    static void Touch(float x, float y, bool pressed, int frames)
    {
        Engine.Pointer(x, y, pressed);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    /// <summary>Presses over the named object, and releases the next frame.</summary>
    public static void Tap(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null) { Console.WriteLine("no " + name + " on the screen"); return; }
        Vector3 at = target.transform.position, eye = Camera.main.transform.position;
        float x = (at.x - eye.x) * Engine.PixelsPerUnit + Engine.ScreenWidth / 2;
        float y = (at.y - eye.y) * Engine.PixelsPerUnit + Engine.ScreenHeight / 2;
        if (x < 0 || x > Engine.ScreenWidth || y < 0 || y > Engine.ScreenHeight)
        {
            Console.WriteLine(name + " is off the screen");
            return;
        }
        Touch(x, y, true, 1);
        Touch(x, y, false, 1);
    }

    /// <summary>Presses mid-screen, moves 100 px that way, holds, and releases.</summary>
    public static void Hold(bool right, float seconds)
    {
        float x = Engine.ScreenWidth / 2, y = Engine.ScreenHeight / 2, to = x + (right ? 100 : -100);
        Touch(x, y, true, 1);
        Touch(to, y, true, Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime)));
        Touch(to, y, false, 1);
    }

    /// <summary>Presses mid-screen, moves 100 px up and releases within 0.1 s.</summary>
    public static void Flick()
    {
        float x = Engine.ScreenWidth / 2, y = Engine.ScreenHeight / 2;
        Touch(x, y, true, 1);
        Touch(x, y + 100, true, 4);
        Touch(x, y + 100, false, 1);
    }

    /// <summary>One line per scene object, children under their parent; then the saved data.</summary>
    public static void Show()
    {
        foreach (GameObject go in Engine.SceneObjects.Where(g => g.transform.parent == null).ToList()) Show(go, "");
        Console.WriteLine("prefs:" + string.Concat(PlayerPrefs.All.Select(p => " " + p.Key + "=" + p.Value)));
    }

    static void Show(GameObject go, string indent)
    {
        string line = indent + go.name + " " + go.transform.position;
        Text text = go.GetComponent<Text>();
        if (text != null)
            line += " text=\"" + text.text.Replace("\r\n", "\\n").Replace("\n", "\\n") + "\"" + (text.color.Equals(Color.white) ? "" : " color=" + text.color);
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null && sprite.sprite != null) line += " sprite=" + sprite.sprite.name;
        if (sprite != null && !sprite.color.Equals(Color.white)) line += " color=" + sprite.color;
        if (go.GetComponent<Renderer>() is Renderer r && !r.enabled) line += " hidden";
        Console.WriteLine(line);
        foreach (Transform child in go.transform) Show(child.gameObject, indent + "  ");
    }
}
