// Stand-in for the Unity engine's physics: box colliders, layers, raycasts and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A box collider: center and size are in world units around the object's position.</summary>
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        /// <summary>
        /// The box ignores the object's rotation and scale, whereas Unity's BoxCollider is sized
        /// and turned by its transform.
        /// </summary>
        internal Vector3 Min { get { return transform.position + center - size / 2; } }
        internal Vector3 Max { get { return transform.position + center + size / 2; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class LayerMask
    {
        /// <summary>The project's layer names by number; the host fills in the user layers.</summary>
        public static readonly string[] layerNames = new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" }.Concat(new string[26]).ToArray();

        public static int GetMask(params string[] names)
        {
            return names.Select(n => Array.IndexOf(layerNames, n)).Where(i => i >= 0).Aggregate(0, (mask, i) => mask | 1 << i);
        }
    }

    public static class Physics
    {
        internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

        static List<Collider> Active()
        {
            return Object.FindObjectsOfType<Collider>().ToList();
        }

        /// <summary>Hits the nearest box on the mask that the ray enters within maxDistance; a ray starting inside a box passes through it.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask = ~4)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Active())
            {
                if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
                float enter = 0, exit = float.MaxValue;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] min = { c.Min.x, c.Min.y, c.Min.z }, max = { c.Max.x, c.Max.y, c.Max.z };
                bool inside = true;
                for (int i = 0; i < 3 && enter <= exit; i++)
                {
                    inside &= o[i] > min[i] && o[i] < max[i];
                    if (Math.Abs(d[i]) < 1e-6f)
                    {
                        if (o[i] < min[i] || o[i] > max[i]) enter = float.MaxValue;
                        continue;
                    }
                    float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (inside || enter > exit || enter > maxDistance || enter >= hit.distance) continue;
                hit = new RaycastHit { point = ray.origin + ray.direction * enter, distance = enter, collider = c };
            }
            return hit.collider != null;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        /// <summary>Sends OnTriggerEnter to both objects when a trigger starts overlapping a box, OnTriggerExit when they part.</summary>
        internal static void Step()
        {
            List<Collider> active = Active();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < active.Count; i++)
            {
                for (int j = i + 1; j < active.Count; j++)
                {
                    // Any overlap involving a trigger counts here. Unity sends trigger messages
                    // only when at least one of the two objects has a Rigidbody.
                    if ((active[i].isTrigger || active[j].isTrigger) && Overlap(active[i], active[j])) now.Add(Tuple.Create(active[i], active[j]));
                }
            }
            foreach (Tuple<Collider, Collider> pair in now.Where(p => !touching.Contains(p)).ToList())
            {
                Engine.SendToObject(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
                Engine.SendToObject(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
            }
            foreach (Tuple<Collider, Collider> pair in touching.Where(p => !now.Contains(p) && active.Contains(p.Item1) && active.Contains(p.Item2)).ToList())
            {
                Engine.SendToObject(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
                Engine.SendToObject(pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
            }
            touching = now;
        }
    }
}
