// Stand-in for the Unity engine's UI and scene management namespaces, not the real ones.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public bool resizeTextForBestFit;
    }

    public class Image : Behaviour
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
    }

    public static class SceneManager
    {
        /// <summary>Raised when a level load has been carried out, with loadedLevel already the
        /// new level.</summary>
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static void Changed() => activeSceneChanged?.Invoke(default, default);

        internal static void Clear() => activeSceneChanged = null;
    }
}
