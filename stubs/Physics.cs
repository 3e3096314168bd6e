// Stand-in for Unity's 2D physics (Collider2D, BoxCollider2D, Rigidbody2D, Physics2D), written
// from what the game's scripts call: axis-aligned boxes, gravity, bodies pushed out of the solid
// colliders they run into, and trigger enter and exit messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 Size => Vector2.zero;
        internal Vector2 Min => (Vector2)transform.position + offset - Size * .5f;
        internal Vector2 Max => (Vector2)transform.position + offset + Size * .5f;

        // The body it moves with: the Rigidbody2D on its object or a parent, or none.
        internal Rigidbody2D Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                        return body;
                return null;
            }
        }

        public bool OverlapPoint(Vector2 point) => point.x >= Min.x && point.x <= Max.x && point.y >= Min.y && point.y <= Max.y;

        // How far the two boxes go into each other on each axis; both positive when they overlap.
        internal Vector2 Depth(Collider2D other) => new Vector2(
            Math.Min(Max.x - other.Min.x, other.Max.x - Min.x), Math.Min(Max.y - other.Min.y, other.Max.y - Min.y));
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Size => size;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        public static bool queriesHitTriggers = true;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            queriesHitTriggers = true;
            touching.Clear();
        }

        static List<Collider2D> Colliders() => Engine.Live<Collider2D>().Where(c => c.enabled).ToList();

        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask) => Colliders()
            .Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && (queriesHitTriggers || !c.isTrigger) && c.OverlapPoint(point)).ToArray();

        internal static void Step(float deltaTime)
        {
            List<Collider2D> colliders = Colliders();
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * body.gravityScale * deltaTime;
                body.transform.position += (Vector3)(body.velocity * deltaTime);
                foreach (Collider2D mine in colliders.Where(c => !c.isTrigger && c.Body == body))
                    foreach (Collider2D other in colliders.Where(c => !c.isTrigger && c.Body != body))
                    {
                        Vector2 depth = mine.Depth(other);
                        if (depth.x <= 0 || depth.y <= 0)
                            continue;
                        // Out along the shallower axis, losing the velocity that went into the other.
                        if (depth.y <= depth.x)
                        {
                            float side = mine.Min.y + mine.Max.y > other.Min.y + other.Max.y ? 1 : -1;
                            body.transform.position += new Vector3(0, side * depth.y, 0);
                            if (body.velocity.y * side < 0)
                                body.velocity.y = 0;
                        }
                        else
                        {
                            float side = mine.Min.x + mine.Max.x > other.Min.x + other.Max.x ? 1 : -1;
                            body.transform.position += new Vector3(side * depth.x, 0, 0);
                            if (body.velocity.x * side < 0)
                                body.velocity.x = 0;
                        }
                    }
            }

            // Unlike the engine, two colliders without a body meet too: the blocks have none.
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D body = a.Body;
                    Vector2 depth = a.Depth(b);
                    if ((a.isTrigger || b.isTrigger) && (body == null || body != b.Body) && depth.x > 0 && depth.y > 0)
                        now.Add((a, b));
                }
            foreach ((Collider2D a, Collider2D b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                Engine.Message(a, "OnTriggerEnter2D", b);
                Engine.Message(b, "OnTriggerEnter2D", a);
            }
            // A pair also ends when one of the two is destroyed or deactivated.
            foreach ((Collider2D a, Collider2D b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                Engine.Message(a, "OnTriggerExit2D", b);
                Engine.Message(b, "OnTriggerExit2D", a);
            }
            touching = now;
        }
    }
}
