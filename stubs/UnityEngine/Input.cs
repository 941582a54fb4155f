// Stand-in for Unity's engine: input as the host gives it, game time, and the saved preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only a few key codes exist here. Time runs exactly one fixed 0.02 s step a frame, whereas
    /// Unity's frame lengths vary.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Space = 32, A = 97, D = 100, S = 115, W = 119,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKey(string name) { return GetKey(Code(name)); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Code(name)); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        static KeyCode Code(string name)
        {
            switch (name)
            {
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                // Unity also accepts "up" and "down" as key names; here those names throw, as any
                // name not in the enum does.
                default: return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
            }
        }

        // Presses and releases made between two frames count as down or up for the whole next frame.
        internal static void NextFrame()
        {
            down = pressed;
            up = released;
            pressed = new HashSet<KeyCode>();
            released = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            pressed.Clear();
            released.Clear();
            mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float time { get { return Host.frame * fixedDeltaTime; } }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        // The file the values are kept in between plays, one "key=value" a line; null keeps them in memory only.
        public static string file;

        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            if (file == null)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Every call rewrites the file at once, whereas Unity writes its preferences on Save
            // or when the player quits.
            File.WriteAllLines(file, ints.Select(pair => pair.Key + "=" + pair.Value));
        }

        internal static void Load()
        {
            ints.Clear();
            if (file != null && File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                    ints[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
        }
    }
}
