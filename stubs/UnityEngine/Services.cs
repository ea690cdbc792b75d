// Stand-in for the Unity engine: time, input, saved prefs, the application, audio, animation and
// the other services the scripts call. Sound and animation are kept as state only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        internal static double realtime;
        internal static double time;

        /// <summary>This frame's simulated time times timeScale: 0 while paused.</summary>
        public static float deltaTime { get; private set; }

        /// <summary>Grows by the whole frame whatever timeScale is.</summary>
        public static float realtimeSinceStartup => (float)realtime;

        internal static void Advance()
        {
            realtime += Engine.FrameTime;
            deltaTime = Engine.FrameTime * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1;
            realtime = time = 0;
            deltaTime = 0;
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    /// <summary>The phone's tilt and touches, as the player sets them from what the user types.</summary>
    public static class Input
    {
        public static Vector3 acceleration;
        public static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        internal static void Reset()
        {
            acceleration = new Vector3(0, 0, 0);
            touches.Clear();
        }
    }

    /// <summary>Saved ints and floats; a key never set reads 0. Save writes them to the file Load read.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        static string file;

        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            floats.Remove(key);
            ints[key] = value;
        }

        public static float GetFloat(string key) => floats.TryGetValue(key, out float v) ? v : 0;

        public static void SetFloat(string key, float value)
        {
            ints.Remove(key);
            floats[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
            floats.Clear();
        }

        public static void Load(string path)
        {
            file = path;
            DeleteAll();
            if (!File.Exists(path))
                return;
            foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
            {
                if (parts[1] == "int")
                    ints[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                else
                    floats[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Save writes nothing until Load has named a file, while Unity's PlayerPrefs.Save writes
        /// to its own store with no path given.
        /// </summary>
        public static void Save()
        {
            if (file == null)
                return;
            var lines = ints.Select(p => p.Key + "\tint\t" + p.Value.ToString(CultureInfo.InvariantCulture))
                .Concat(floats.Select(p => p.Key + "\tfloat\t" + p.Value.ToString("R", CultureInfo.InvariantCulture)));
            File.WriteAllLines(file, lines);
        }
    }

    public static class Application
    {
        /// <summary>Loads scene buildIndex at the end of this frame.</summary>
        public static void LoadLevel(int buildIndex)
        {
            Engine.RequestLoad(buildIndex);
        }

        public static void Quit()
        {
            // Quit only raises a flag here, while Unity closes the player.
            Engine.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // OpenURL only prints the address here, while Unity hands it to the system to open.
            Engine.Print("opened " + url);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are fixed numbers here, while Unity reports the size of the real
        /// display.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class QualitySettings
    {
        public static int level;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true)
        {
            level = index;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Empty here, while Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;
        /// <summary>
        /// Both play methods do nothing here, while Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }

    /// <summary>Remembers the last state played, how many times one was played, and the bools set.</summary>
    public class Animator : Behaviour
    {
        [NonSerialized] public string state;
        [NonSerialized] public int plays;
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName)
        {
            state = stateName;
            plays++;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}
