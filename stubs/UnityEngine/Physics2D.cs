// Stands in for the Unity engine's 2D physics: raycasts against box colliders, the collision matrix, and triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static bool[,] ignored = new bool[32, 32];
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            ignored = new bool[32, 32];
            touching.Clear();
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored[layer1, layer2];

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) =>
            ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;

        // The nearest non-trigger collider on a layer in the mask that the segment meets; a box holding the origin counts.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.PositiveInfinity;
            // Triggers are skipped here, unlike Unity, whose 2D raycasts hit triggers by default.
            foreach (var collider in Colliders().Where(c => !c.isTrigger && (layerMask & 1 << c.gameObject.layer) != 0))
            {
                float at = Entry(collider.bounds, origin, direction, distance);
                if (at < nearest)
                {
                    nearest = at;
                    hit.collider = collider;
                }
            }
            return hit;
        }

        // Where along the segment it enters the box, or infinity where it misses it.
        static float Entry(Bounds box, Vector2 origin, Vector2 direction, float distance)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            if (length == 0) distance = 0; else { direction.x /= length; direction.y /= length; }
            float enter = 0, leave = distance;
            float[] from = { origin.x, origin.y }, along = { direction.x, direction.y };
            float[] low = { box.min.x, box.min.y }, high = { box.max.x, box.max.y };
            for (int axis = 0; axis < 2; axis++)
            {
                if (along[axis] == 0)
                {
                    if (from[axis] < low[axis] || from[axis] > high[axis]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (low[axis] - from[axis]) / along[axis], t2 = (high[axis] - from[axis]) / along[axis];
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            return enter <= leave ? enter : float.PositiveInfinity;
        }

        static Collider2D[] Colliders() => GameObject.FindObjectsOfType<Collider2D>();

        // The physics step: bodies move, then triggers that began or stopped overlapping are told so.
        internal static void Step()
        {
            // Bodies move by velocity alone, with no gravity and nothing stopping them at solid
            // colliders, unlike Unity's dynamic bodies.
            foreach (var body in GameObject.FindObjectsOfType<Rigidbody2D>()) body.Step();

            var colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                    if (Triggers(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));

            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)))
                Tell(a, b, "OnTriggerEnter2D");
            foreach (var (a, b) in touching.Where(pair => !now.Contains(pair) && colliders.Contains(pair.Item1) && colliders.Contains(pair.Item2)))
                Tell(a, b, "OnTriggerExit2D");
            touching = now;
        }

        static bool Triggers(Collider2D a, Collider2D b)
        {
            bool body(Collider2D c) => c.GetComponent<Rigidbody2D>() != null;
            // A pair counts only where the collider opposite a trigger carries a body. Unity also
            // reports a trigger on a body meeting a collider without one.
            if (a.gameObject == b.gameObject || !(a.isTrigger && body(b) || b.isTrigger && body(a))) return false;
            if (ignored[a.gameObject.layer, b.gameObject.layer]) return false;
            Bounds p = a.bounds, q = b.bounds;
            return p.min.x < q.max.x && q.min.x < p.max.x && p.min.y < q.max.y && q.min.y < p.max.y;
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            Engine.Send(a.gameObject, message, b);
            Engine.Send(b.gameObject, message, a);
        }
    }
}
