// Stand-in for Unity's physics: colliders are axis-aligned boxes scaled by their transform's
// scale, trigger and collision messages come from overlaps, and raycasts hit those boxes. No
// dynamics are simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        internal abstract Vector3 Extents { get; }

        /// <summary>
        /// Only the object's own localScale is applied; a parent's scale and any rotation are
        /// ignored, unlike Unity's world bounds.
        /// </summary>
        internal Vector3 Min => transform.position + Vector3.Scale(center - Extents, transform.localScale);
        internal Vector3 Max => transform.position + Vector3.Scale(center + Extents, transform.localScale);
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 Extents => size * 0.5f;
    }

    public sealed class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 Extents => new Vector3(radius, radius, radius);
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public sealed class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public sealed class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider.transform;
        public float distance { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }

        public static string LayerToName(int layer)
        {
            // Only the first six built-in layers have names; any other layer gives an empty
            // string, unlike Unity, which returns the name set in the project.
            string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
            return layer >= 0 && layer < names.Length ? names[layer] : "";
        }
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            return Hits(ray, maxDistance, layerMask).ToArray();
        }

        /// <summary>
        /// The nearest hit on the given layers.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = Hits(ray, maxDistance, layerMask).OrderBy(h => h.distance).FirstOrDefault();
            return hitInfo.collider != null;
        }

        private static Collider[] Colliders()
        {
            return GameObject.All().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToArray();
        }

        /// <summary>
        /// Slab test against each box; a ray that starts inside a box does not hit it.
        /// </summary>
        internal static IEnumerable<RaycastHit> Hits(Ray ray, float maxDistance, int layerMask)
        {
            foreach (Collider collider in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++)
                {
                    float t1 = (collider.Min[axis] - ray.origin[axis]) / ray.direction[axis];
                    float t2 = (collider.Max[axis] - ray.origin[axis]) / ray.direction[axis];
                    enter = MathF.Max(enter, MathF.Min(t1, t2));
                    exit = MathF.Min(exit, MathF.Max(t1, t2));
                }
                if (enter > 0 && enter <= exit && enter <= maxDistance)
                {
                    yield return new RaycastHit { collider = collider, distance = enter };
                }
            }
        }

        private static bool Overlap(Collider a, Collider b)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                if (a.Min[axis] >= b.Max[axis] || b.Min[axis] >= a.Max[axis])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Pairs of colliders on different objects, one of them with a Rigidbody, that overlap.
        /// With a trigger among them both objects get OnTriggerEnter once, OnTriggerStay each
        /// later step and OnTriggerExit when they part; otherwise OnCollisionEnter when they meet.
        /// </summary>
        internal static void Step()
        {
            // Runs once per Host.Frame whatever the deltaTime, where Unity steps physics on a
            // fixed timestep, possibly several times or not at all in one frame.
            Collider[] colliders = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>()) && Overlap(a, b))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now)
            {
                bool entered = !touching.Contains((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    Host.Send(a.gameObject, entered ? "OnTriggerEnter" : "OnTriggerStay", b);
                    Host.Send(b.gameObject, entered ? "OnTriggerEnter" : "OnTriggerStay", a);
                }
                else if (entered)
                {
                    Host.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Host.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
            // Pairs without a trigger get no OnCollisionStay or OnCollisionExit here, which Unity
            // sends.
            foreach ((Collider a, Collider b) in touching.Where(pair => !now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger)))
            {
                Host.Send(a.gameObject, "OnTriggerExit", b);
                Host.Send(b.gameObject, "OnTriggerExit", a);
            }
            touching = now;
        }
    }
}
