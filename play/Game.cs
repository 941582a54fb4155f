// The start: builds the scene, then reads one command a line from standard input and prints, after each frame, what
// changed: texts shown, changed or hidden, camera moves, clips started. What scripts print comes out as they print it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Game
{
    public readonly Manager manager = Scene.Build();
    /// <summary>
    /// Maps each visible text component to the text last printed for it; Report compares the next
    /// frame against this map and then replaces it.
    /// </summary>
    Dictionary<Component, string> shown = new Dictionary<Component, string>();
    /// <summary>
    /// Last camera position seen; it starts at the zero vector, so the first report prints the
    /// camera unless it starts within 1e-4 of the origin.
    /// </summary>
    Vector3 camera;

    public static void Main()
    {
        PlayerPrefs.file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "Microgames", "PlayerPrefs.txt");
        Game game = new Game();
        for (string line; (line = Console.ReadLine()) != null;)
            game.Run(line);
    }

    public void Run(string line)
    {
        // At most two parts, the command and the rest; the rest can keep leading spaces when words
        // are separated by several, hence the Trim below.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        string rest = words.Length > 1 ? words[1].Trim() : "";
        string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        KeyCode key;
        // Seconds become whole fixed steps by rounding: with a fixed step of 0.02, "wait 1" runs
        // 50 frames. A negative or unreadable time falls through to "cannot read".
        if (words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
            Frames((int)Math.Round(seconds / Time.fixedDeltaTime));
        else if (words[0] == "press" && Key(rest, out key))
            Host.Press(key);
        else if (words[0] == "release" && Key(rest, out key))
            Host.Release(key);
        else if (words[0] == "tap" && Key(rest, out key))
            Tap(key);
        else if (words[0] == "point" && xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            Point(x, y);
        else if ((words[0] == "point" || words[0] == "click") && rest != "")
        {
            // Reached by "click" with any name, or by "point" whose rest is not two numbers; the
            // rest is then taken as an object name.
            GameObject target = Find(rest);
            if (target == null)
            {
                Console.WriteLine("no " + rest + " in play");
                return;
            }
            // The object's world position is projected to the screen; a GUITexture instead sits at
            // its position as a screen fraction plus its inset's centre, e.g. Tipback at (0.5,
            // 0.5) with inset (-300, 50, 600, 200) on an 800 x 600 screen gives (400, 450).
            Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
            GUITexture button = target.guiTexture;
            if (button != null)
                p = new Vector3(target.transform.position.x * Screen.width + button.pixelInset.x + button.pixelInset.width / 2,
                    target.transform.position.y * Screen.height + button.pixelInset.y + button.pixelInset.height / 2, 0);
            Point(p.x, p.y);
            // A click moves the pointer, then taps the left button over two frames.
            if (words[0] == "click")
                Tap(KeyCode.Mouse0);
        }
        else
            Console.WriteLine("cannot read: " + line);
    }

    /// <summary>
    /// The first object in play with exactly this name, or null when none matches.
    /// </summary>
    public static GameObject Find(string name) { return Host.InPlay().Find(g => g.name == name); }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame();
            Report();
        }
    }

    /// <summary>
    /// The key is held for one reported frame and released for another, so a tap always advances
    /// two frames.
    /// </summary>
    void Tap(KeyCode key)
    {
        Host.Press(key);
        Frames(1);
        Host.Release(key);
        Frames(1);
    }

    void Point(float x, float y)
    {
        Host.Point(x, y);
        // Coordinates are printed rounded to whole pixels; Host still gets the exact values.
        Console.WriteLine(Stamp() + "pointer at (" + x.ToString("0", CultureInfo.InvariantCulture) + ", " + y.ToString("0", CultureInfo.InvariantCulture) + ")");
    }

    static bool Key(string name, out KeyCode key)
    {
        if (name == "mouse")
            name = "Mouse0";
        // Parsing ignores case; IsDefined rejects plain numbers such as "12345" that TryParse
        // would accept, and None is refused, so "none" reads as unknown.
        return Enum.TryParse(name, true, out key) && Enum.IsDefined(key) && key != KeyCode.None;
    }

    static string Stamp() { return "[" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "] "; }

    void Report()
    {
        // Clips started since the last report are printed once, then forgotten.
        foreach (AudioSource source in Host.played)
            if (source.clip != null)
                Console.WriteLine(Stamp() + source.name + " plays " + source.clip.name);
        Host.played.Clear();
        Dictionary<Component, string> now = new Dictionary<Component, string>();
        // A text counts as shown when its GUIText is enabled, or when its TextMesh's renderer is
        // enabled.
        foreach (GameObject g in Host.InPlay())
        {
            if (g.guiText != null && g.guiText.enabled)
                now[g.guiText] = g.guiText.text;
            TextMesh mesh = g.GetComponent<TextMesh>();
            if (mesh != null && g.renderer != null && g.renderer.enabled)
                now[mesh] = mesh.text;
        }
        // Texts no longer shown print as "name: -"; new or changed ones print their text,
        // unchanged ones print nothing.
        foreach (Component gone in shown.Keys)
            if (!now.ContainsKey(gone))
                Console.WriteLine(Stamp() + gone.name + ": -");
        foreach (KeyValuePair<Component, string> text in now)
            if (!shown.TryGetValue(text.Key, out string before) || before != text.Value)
                Console.WriteLine(Stamp() + text.Key.name + ": " + text.Value);
        shown = now;
        Vector3 at = Camera.main.transform.position;
        // The comparison is with the previous frame, not the last printed position, so a drift
        // under 1e-4 per frame is never printed.
        if ((at - camera).magnitude > 1e-4f)
            Console.WriteLine(Stamp() + "camera at " + at);
        camera = at;
    }
}
