// Stand-in for the Unity engine (UnityEngine.dll), not the real one: input, saved settings,
// levels, time, screen, light and sound, each holding what is set on it.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A device stand-in: the host or a test says which axes and buttons are held.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> held = new HashSet<string>();
        static HashSet<string> heldBefore = new HashSet<string>(), pressed = new HashSet<string>();

        public static void SetAxis(string axis, float value)
        {
            axes[axis] = value;
        }

        public static void Hold(string button)
        {
            held.Add(button);
        }

        public static void Clear()
        {
            axes.Clear();
            held.Clear();
        }

        internal static void NextStep()
        {
            pressed = new HashSet<string>(held.Except(heldBefore));
            heldBefore = new HashSet<string>(held);
        }

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        /// <summary>True only on the first step that the button is held.</summary>
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
    }

    /// <summary>Keeps ints by key; Save writes them to a file in the working folder, read back on
    /// the next run.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Prefs.ContainsKey(key);

        public static int GetInt(string key) => Prefs.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "\t" + p.Value));
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }

    public static class Application
    {
        internal static int pendingLevel = -1;

        public static int loadedLevel { get; internal set; }

        /// <summary>There are no scene files: a level's name is its build index as text.</summary>
        public static string loadedLevelName => loadedLevel.ToString();

        /// <summary>Carried out at the end of the step, as Unity does at the end of a frame.</summary>
        public static void LoadLevel(int index)
        {
            pendingLevel = index;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Light : Behaviour
    {
        public Color color;
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        public Color GetColor(string name) => colors[name];
    }

    public class Renderer : Component
    {
        Material instance;
        public Material material => instance ??= new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color;
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index) => positions[index];
    }

    /// <summary>Not a component: GetComponent&lt;Texture2D&gt;() finds nothing.</summary>
    public class Texture2D : Object
    {
    }
}
