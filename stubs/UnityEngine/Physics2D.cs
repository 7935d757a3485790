// A plain stand-in for the Unity engine, written from what the scripts call: bodies and colliders as circles, no solid walls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [System.Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

    /// <summary>
    /// No gravity acts on a body here, unlike Unity, where a default body falls under the scene's
    /// gravity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
        public float mass = 1;
        internal Vector2 force;

        public void AddForce(Vector2 f)
        {
            force.x += f.x;
            force.y += f.y;
        }
    }

    public struct ContactFilter2D
    {
        public bool useTriggers;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal virtual float reach => 0;

        internal Vector2 centre => new Vector2(transform.position.x + offset.x, transform.position.y + offset.y);
        internal bool live => enabled && gameObject.activeInHierarchy;

        // The body this collider moves with: its own object's, or a parent's.
        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.parent)
                {
                    Rigidbody2D b = t.GetComponent<Rigidbody2D>();
                    if (!(b is null)) return b;
                }
                return null;
            }
        }

        internal bool Touches(Collider2D other)
        {
            float dx = other.centre.x - centre.x, dy = other.centre.y - centre.y, r = reach + other.reach;
            return dx * dx + dy * dy < r * r;
        }

        // From this collider's centre along a unit direction, against the other enabled colliders of active
        // objects, never its own object or its children.
        public int Raycast(Vector2 direction, ContactFilter2D contactFilter, List<RaycastHit2D> results, float distance)
        {
            results.Clear();
            Vector2 o = centre;
            foreach (Collider2D c in Engine.objects.SelectMany(g => g.components.OfType<Collider2D>()))
            {
                if (!c.live || (c.isTrigger && !contactFilter.useTriggers) || Owns(c.transform)) continue;
                float fx = c.centre.x - o.x, fy = c.centre.y - o.y;
                float along = fx * direction.x + fy * direction.y;
                float aside = fx * fx + fy * fy - along * along;
                if (aside > c.reach * c.reach) continue;
                float half = (float)System.Math.Sqrt(c.reach * c.reach - aside);
                if (along + half < 0 || along - half > distance) continue;
                float t = System.Math.Max(0, along - half);
                results.Add(new RaycastHit2D { collider = c, point = new Vector2(o.x + direction.x * t, o.y + direction.y * t), distance = t });
            }
            return results.Count;
        }

        bool Owns(Transform t)
        {
            for (; !(t is null); t = t.parent)
                if (ReferenceEquals(t, transform)) return true;
            return false;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float reach => radius;
    }

    // Counted as a circle of half its larger side.
    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1f);
        internal override float reach => System.Math.Max(size.x, size.y) / 2;
    }
}
