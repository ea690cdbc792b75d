// The player: does the engine's part of passing on what the user types (one command a line)
// and prints what changed on screen after it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    static readonly Dictionary<object, string> shown = new Dictionary<object, string>();

    /// <summary>Builds the scenes and loads the splash, as the engine does when the game starts.</summary>
    public static void Start()
    {
        Scenes.Register();
        Engine.SceneLoaded = () => Changes();
        Engine.LoadScene(0);
    }

    /// <summary>Runs one command and the frames after it; false once the player should stop.</summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                for (float left = Number(argument); left > 0 && !Engine.QuitRequested; left -= 1)
                {
                    Engine.Run(Math.Min(1, left));
                    Print();
                }
                return !Engine.QuitRequested;
            case "tilt":
                Input.acceleration = new Vector3(Number(argument), 0, 0);
                break;
            case "drag":
                Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(argument), 0) });
                break;
            case "show":
                Show(argument);
                return true;
            case "background":
                Engine.ApplicationPause(true);
                break;
            case "down":
            case "up":
                Hold(argument, words[0] == "down");
                break;
            default:
                Tap(words[0]);
                break;
        }
        Engine.Frame();
        Input.touches.Clear();
        Print();
        return !Engine.QuitRequested;
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Taps the active button of that name, if it can be pressed.</summary>
    public static bool Tap(string name)
    {
        var button = Engine.Objects.Where(go => !go.instantiated && go.activeInHierarchy && string.Equals(go.name, name, StringComparison.OrdinalIgnoreCase))
            .Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null || !button.interactable)
        {
            Engine.Print(button == null ? "no button " + name + " on screen" : name + " cannot be pressed now");
            return false;
        }
        button.onClick.Invoke();
        return true;
    }

    /// <summary>Presses or releases a hold button; a release ends with the button's tap.</summary>
    public static void Hold(string name, bool down)
    {
        var hold = Scenes.Holds.FirstOrDefault(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
        if (hold.Key == null)
        {
            Engine.Print("no hold button " + name);
            return;
        }
        if (down)
        {
            hold.Value.down();
            return;
        }
        hold.Value.up();
        Tap(hold.Key);
    }

    static void Print()
    {
        foreach (var change in Changes())
            Engine.Print(change);
    }

    /// <summary>
    /// What changed on screen since the last call, leaving out the copies Instantiate made: objects
    /// shown or hidden, texts, slider and scroll bar values, images, buttons that can or cannot be pressed, and
    /// animations played.
    /// </summary>
    public static List<string> Changes()
    {
        var changes = new List<string>();
        var seen = new HashSet<object>();
        foreach (var go in Engine.Objects.Where(go => !go.instantiated).ToList())
        {
            Note(go, go.activeSelf ? "+" + go.name : "-" + go.name, changes, seen);
            foreach (var c in go.GetComponents<Component>())
            {
                if (c is Text text)
                    Note(c, go.name + ": " + text.text, changes, seen);
                else if (c is Slider slider)
                    Note(c, go.name + ": " + slider.value.ToString("0.##", CultureInfo.InvariantCulture), changes, seen);
                else if (c is Scrollbar scrollbar)
                    Note(c, go.name + ": " + scrollbar.value.ToString("0.##", CultureInfo.InvariantCulture), changes, seen);
                else if (c is Image image)
                    Note(c, go.name + " shows " + image.overrideSprite?.name, changes, seen);
                else if (c is Button button)
                    Note(c, go.name + (button.interactable ? " can be pressed" : " cannot be pressed"), changes, seen);
                else if (c is Animator animator)
                    Note(c, go.name + " plays " + animator.state + " (" + animator.plays + ")", changes, seen);
            }
        }
        foreach (var gone in shown.Keys.Where(k => !seen.Contains(k)).ToList())
            shown.Remove(gone);
        return changes;
    }

    static void Note(object key, string state, List<string> changes, HashSet<object> seen)
    {
        seen.Add(key);
        if (shown.TryGetValue(key, out string before) && before != state)
            changes.Add(state);
        shown[key] = state;
    }

    /// <summary>Where an object stands and how it is turned.</summary>
    static void Show(string name)
    {
        var go = Engine.Objects.Where(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase)).OrderBy(o => o.instantiated).FirstOrDefault();
        Engine.Print(go == null ? "no object " + name : go.name + " at " + go.transform.position + " turned " + go.transform.rotation.eulerAngles);
    }
}
