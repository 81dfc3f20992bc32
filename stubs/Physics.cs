// Stand-in for the Unity engine (UnityEngine.dll), not the real one: rigidbodies, sphere
// colliders and the ray cast. Engine.Step moves the bodies and finds the contacts.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeRotationX = 16,
        FreezeRotationZ = 64,
        FreezeAll = 126
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore,
        Collide
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        public bool freezeRotation;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>The only shape: a sphere of the scaled radius around the object's position.</summary>
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        /// <summary>The radius times the largest absolute part of the transform's scale, as Unity
        /// scales a sphere; here a parent's scale is not passed on to its children.</summary>
        internal float ScaledRadius => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Max(Math.Abs(transform.localScale.y), Math.Abs(transform.localScale.z)));
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        public int value { get; set; }

        /// <summary>Every object here is on the one layer, Default (layer 0).</summary>
        public static int GetMask(params string[] layerNames) => layerNames.Contains("Default") ? 1 : 0;

        public static implicit operator LayerMask(int mask) => new LayerMask { value = mask };
    }

    public static class Physics
    {
        /// <summary>The nearest sphere that the ray meets within maxDistance; one that the ray
        /// starts inside is not hit, as in Unity. Every object is on layer 0.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            hitInfo = default;
            Vector3 d = direction * (1 / Vector3.Length(direction));
            float nearest = maxDistance;
            foreach (var c in Engine.Colliders())
            {
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d), r = c.ScaledRadius, r2 = r * r, centre2 = Vector3.Dot(toCentre, toCentre);
                float miss2 = centre2 - along * along;
                if ((layerMask & 1) == 0 || (c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore)
                    || centre2 <= r2 || along < 0 || miss2 > r2)
                {
                    continue;
                }
                float distance = along - MathF.Sqrt(r2 - miss2);
                if (distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider is not null;
        }
    }
}
