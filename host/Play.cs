// The host's input and screen: one command a line, run as frames, and the screen printed as text.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Play
{
    public const string Usage = "commands: click X Y | move X Y | key NAME | wait SECONDS";
    static Vector3 mouse;

    // click X Y: the mouse moves there for one frame, then the button goes down for one frame.
    // move X Y: the mouse moves there, one frame. key NAME: that key goes down for one frame.
    // wait S: S seconds of frames. Screen points are pixels, origin bottom left.
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "click":
                mouse = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                Engine.Frame(mouse, false);
                if (!Engine.quit) Engine.Frame(mouse, true);
                break;
            case "move":
                mouse = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                Engine.Frame(mouse, false);
                break;
            case "key":
                Engine.Frame(mouse, false, words[1]);
                break;
            case "wait":
                for (var frames = Math.Round(float.Parse(words[1]) / Time.deltaTime); frames > 0 && !Engine.quit; frames--)
                    Engine.Frame(mouse, false);
                break;
            default:
                throw new FormatException(Usage);
        }
        // A level loaded by the last frame runs its first frame before it is shown, as in Unity.
        if (Engine.levelNew && !Engine.quit) Engine.Frame(mouse, false);
    }

    // Levels loaded meanwhile, what the GUI drew and GUIText shows in the last frame, the objects whose
    // renderer is on (texture, and x scale where it is not 1; equal lines counted), and muted sounds.
    public static string Screen()
    {
        var screen = new StringBuilder();
        foreach (var level in Levels.loaded) screen.AppendLine("== level " + level);
        Levels.loaded.Clear();
        var texts = Engine.drawn.Concat(Engine.objects.Where(g => g.guiText != null).Select(g => g.guiText.text))
            .Where(t => t != "").ToList();
        if (texts.Count > 0) screen.AppendLine("gui: " + string.Join(" | ", texts));
        foreach (var line in Engine.objects.Where(g => g.renderer != null && g.renderer.enabled).Select(Describe).GroupBy(l => l))
            screen.AppendLine("  " + line.Key + (line.Count() > 1 ? " ×" + line.Count() : ""));
        var muted = Engine.objects.Where(g => g.audio != null && g.audio.mute).Select(g => g.name).ToList();
        if (muted.Count > 0) screen.AppendLine("muted: " + string.Join(", ", muted));
        return screen.AppendLine().ToString();
    }

    static string Describe(GameObject item)
    {
        var scale = item.transform.localScale.x;
        return item.name + " [" + item.renderer.material.mainTexture?.name + "]" + (scale != 1 ? " x" + scale.ToString("0.##") : "");
    }
}
