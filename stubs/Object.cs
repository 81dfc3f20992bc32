// Stand-in for the Unity engine (UnityEngine.dll), not the real one: objects, components and
// transforms with parents, as the scripts in src/ use them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.Alive, bNull = b is null || !b.Alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => other is Object o ? this == o : other is null && this == null;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies the object and each of its components field by field, places the copy
        /// and calls its Awake at once. The copy is active.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            // Only this object's own components are copied; Unity clones the whole hierarchy, but
            // here the children stay with the original and the copy has none.
            foreach (var c in original.components.Where(c => c is not Transform))
            {
                copy.components.Add(c.CopyTo(copy));
            }
            copy.transform.localScale = original.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The copy is awake and active even when the original is inactive; Unity's copy stays
            // inactive and gets Awake only once activated.
            foreach (var m in copy.components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Send(m, "Awake");
            }
            return copy;
        }

        /// <summary>Takes effect at once, with the object's children; null or destroyed is ignored.</summary>
        public static void Destroy(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }
            // Unity removes a destroyed object at the end of the frame; here it leaves
            // Engine.objects and compares equal to null at once.
            obj.destroyed = true;
            Engine.objects.Remove(obj);
            foreach (var child in Engine.objects.Where(o => ReferenceEquals(o.transform.parent, obj.transform)).ToArray())
            {
                Destroy(child);
            }
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes: Unity would also send OnEnable or OnDisable and, on first
            // activation, Awake.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            Engine.Send(c as MonoBehaviour, "Awake");
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        internal override bool Alive => !destroyed && gameObject.Alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }
    }

    /// <summary>position and rotation are world values; the local ones are relative to the parent,
    /// so moving or turning a parent carries its children.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        Quaternion local = Quaternion.identity;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        /// <summary>Keeps the world position and rotation, as Unity's parent setter does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform = value;
                position = p;
                rotation = r;
            }
        }

        public Quaternion localRotation
        {
            get => local;
            set => local = value.Normalized();
        }

        public Vector3 position
        {
            // A parent's scale is ignored here, unlike Unity, where localPosition is also scaled
            // by the parent's scale.
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent is null ? local : parent.rotation * local;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value.Normalized();
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        public void Rotate(float x, float y, float z)
        {
            localRotation = localRotation * Quaternion.Euler(x, y, z);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers.x, eulers.y, eulers.z);
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }
}
