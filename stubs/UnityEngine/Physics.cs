// Stand-in for UnityEngine's physics (colliders, bodies, raycasts): nothing collides; raycasts hit the scene's box
// colliders (Physics: BoxCollider, Physics2D: BoxCollider2D) as axis-aligned boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public struct LayerMask
    {
        /// <summary>Layer 0 is Default; any other name gets a bit by its place in the argument list after 8.</summary>
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            for (int i = 0; i < layerNames.Length; i++) mask |= layerNames[i] == "Default" ? 1 : 1 << (8 + i);
            return mask;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            var hits = RaycastAll(origin, direction, maxDistance, layerMask);
            hitInfo = hits.OrderBy(h => Vector3.Distance(origin, h.point)).FirstOrDefault();
            return hits.Length > 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // Passing -1 lets the Ignore Raycast layer be hit too; Unity's default mask leaves it
            // out.
            return Raycast(origin, direction, out hitInfo, maxDistance, -1);
        }

        /// <summary>Every enabled box collider of the scene on a layer of the mask that the ray meets within
        /// maxDistance; a box is axis-aligned, its size scaled by the object's (rotation is left out).</summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            var d = direction.normalized;
            var hits = new List<RaycastHit>();
            foreach (var box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (!box.enabled || (layerMask & 1 << box.gameObject.layer) == 0) continue;
                var b = box.bounds;
                var t = Enter(new[] { origin.x, origin.y, origin.z }, new[] { d.x, d.y, d.z },
                    new[] { b.center.x, b.center.y, b.center.z }, new[] { b.size.x, b.size.y, b.size.z }, maxDistance);
                // A ray starting inside a box hits it at distance 0 here; Unity's raycasts skip
                // colliders that contain the origin.
                if (t >= 0f) hits.Add(new RaycastHit { point = origin + d * t, collider = box });
            }
            return hits.ToArray();
        }

        /// <summary>Where a ray (origin o, direction d) enters an axis-aligned box within max: the distance, or -1.</summary>
        internal static float Enter(float[] o, float[] d, float[] center, float[] size, float max)
        {
            float near = 0f, far = max;
            for (int i = 0; i < o.Length; i++)
            {
                float lo = center[i] - size[i] / 2f, hi = center[i] + size[i] / 2f;
                if (Math.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo || o[i] > hi) return -1f;
                    continue;
                }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1f;
        }
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled BoxCollider2D of the scene on the ray (a zero direction: the one holding the point).</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var d = direction.normalized;
            var hit = default(RaycastHit2D);
            var best = float.MaxValue;
            // Layers and rotation are not checked here; Unity's 2D raycast skips Ignore Raycast by
            // default and tests rotated boxes.
            foreach (var box in Object.FindObjectsOfType<BoxCollider2D>())
            {
                Vector3 scale = box.transform.lossyScale, pos = box.transform.position;
                var t = Physics.Enter(new[] { origin.x, origin.y }, new[] { d.x, d.y },
                    new[] { pos.x + box.offset.x * scale.x, pos.y + box.offset.y * scale.y },
                    new[] { box.size.x * scale.x, box.size.y * scale.y }, float.MaxValue);
                if (t >= 0f && t < best) { best = t; hit.collider = box; }
            }
            return hit;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Bounds bounds
        {
            // Any collider but a box gets zero-size bounds, and rotation is ignored; Unity bounds
            // the collider's rotated world-space shape.
            get { return new Bounds(transform.position, this is BoxCollider b ? Vector3.Scale(b.size, transform.lossyScale) : Vector3.zero); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset { get; set; }
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
    }

    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4 }

    public enum RigidbodySleepMode2D { NeverSleep = 0, StartAwake = 1, StartAsleep = 2 }

    public class Rigidbody2D : Component
    {
        public float mass { get; set; } = 1f;
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
        public RigidbodyConstraints2D constraints { get; set; }
        public RigidbodySleepMode2D sleepMode { get; set; }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }
}
