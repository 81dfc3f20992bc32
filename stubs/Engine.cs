// Stand-in for the Unity engine's player loop, not the real one. The host (the example or a
// test) builds a level's objects and calls Step once per fixed step; it is told of a level
// load through SceneManager.activeSceneChanged.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Every object that is not destroyed, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Empties the scene and the engine's state, and opens the given level.</summary>
        public static void Reset(int level)
        {
            foreach (var o in objects.ToArray())
            {
                Object.Destroy(o);
            }
            touching.Clear();
            SceneManager.Clear();
            Input.Clear();
            Application.pendingLevel = -1;
            Application.loadedLevel = level;
            Time.timeScale = 1;
            AudioListener.volume = 1;
        }

        /// <summary>One fixed step: Start, FixedUpdate and Update, the bodies' motion, the contacts
        /// and the level load asked for during the step. Objects made during the step wait for
        /// the next; a time scale of 0 stops all but Start and Update.</summary>
        public static void Step()
        {
            Input.NextStep();
            var now = objects.ToArray();
            var behaviours = now.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
            foreach (var m in behaviours.Where(m => !m.started))
            {
                if (Runs(m))
                {
                    m.started = true;
                    Send(m, "Start");
                }
            }
            foreach (string message in Time.timeScale == 0 ? new[] { "Update" } : new[] { "FixedUpdate", "Update" })
            {
                foreach (var m in behaviours)
                {
                    if (m.started && Runs(m))
                    {
                        Send(m, message);
                    }
                }
            }
            if (Time.timeScale != 0)
            {
                foreach (var body in now.Where(o => o.Alive && o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b is not null))
                {
                    body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
                }
                Contacts();
            }
            if (Application.pendingLevel >= 0)
            {
                LoadLevel();
            }
        }

        static bool Runs(MonoBehaviour m) => m.enabled && m.Alive && m.gameObject.activeInHierarchy;

        internal static SphereCollider[] Colliders()
        {
            return objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<SphereCollider>()).Where(c => c is not null).ToArray();
        }

        /// <summary>Overlapping spheres get OnTriggerEnter on the first step of the overlap and
        /// OnTriggerStay after it when either is a trigger, and OnCollisionEnter once when neither is.
        /// The step's pairs are found first and all get their messages, as in Unity, where an
        /// object destroyed by one of them is only gone at the end of the frame.</summary>
        static void Contacts()
        {
            var colliders = Colliders();
            var overlaps = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    SphereCollider a = colliders[i], b = colliders[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) <= a.ScaledRadius + b.ScaledRadius)
                    {
                        overlaps.Add((a, b));
                    }
                }
            }
            foreach (var (a, b) in overlaps)
            {
                bool entered = !touching.Contains((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    string message = entered ? "OnTriggerEnter" : "OnTriggerStay";
                    SendAll(a.gameObject, message, b);
                    SendAll(b.gameObject, message, a);
                }
                else if (entered)
                {
                    SendAll(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                    SendAll(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                }
            }
            touching = new HashSet<(Collider, Collider)>(overlaps);
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, opens the level and raises
        /// the scene-change event.</summary>
        static void LoadLevel()
        {
            foreach (var o in objects.Where(o => o.transform.parent is null && !o.kept).ToArray())
            {
                Object.Destroy(o);
            }
            Application.loadedLevel = Application.pendingLevel;
            Application.pendingLevel = -1;
            SceneManager.Changed();
        }

        static void SendAll(GameObject target, string message, object argument)
        {
            foreach (var m in target.components.OfType<MonoBehaviour>().ToArray())
            {
                Send(m, message, argument);
            }
        }

        /// <summary>Calls a script's message by name, private or public, as Unity does.</summary>
        internal static void Send(MonoBehaviour m, string message, params object[] arguments)
        {
            var method = m?.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : arguments, null);
        }
    }
}
