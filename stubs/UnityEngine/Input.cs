// Stand-in for the Unity engine: input, time, immediate-mode GUI, levels and stored preferences.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Set by the host for each frame: mouse in pixels, origin bottom left.
    public static class Input
    {
        internal static bool held, down;
        internal static string key;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetKeyDown(string name) => key == name;
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    // What is drawn while GUI.color is visible is kept for the frame; GUI's y runs down from the top.
    public static class GUI
    {
        public static Color color = Color.white;

        public static void Label(Rect position, string text) => Draw(text);

        public static void DrawTexture(Rect position, Texture2D image) => Draw("[" + image.name + "]");

        // True when the mouse button went down this frame inside position.
        public static bool Button(Rect position, string text)
        {
            if (text != "") Draw("<" + text + ">");
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return Input.GetMouseButtonDown(0) && x >= position.x && x < position.x + position.width
                && y >= position.y && y < position.y + position.height;
        }

        static void Draw(string item)
        {
            if (color.a > 0) Engine.drawn.Add(item);
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        // The level is loaded after the frame.
        public static void LoadLevel(string name) => Engine.levelToLoad = name;
        public static void Quit() => Engine.quit = true;
    }

    // Kept in a text file, `key=value` a line, where the host names one; otherwise in memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Save();
        }

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path).Select(l => l.Split('=')))
                values[line[0]] = int.Parse(line[1]);
        }

        static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
        }
    }
}
