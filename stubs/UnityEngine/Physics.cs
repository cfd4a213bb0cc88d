// Plain stand-in of Unity's 2D physics (not Unity's code): boxes, bodies with gravity that land on solid boxes,
// triggers and a circle query.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        Vector2 force;

        public void AddForce(Vector2 force) => this.force += force;

        internal void Accelerate(float step)
        {
            velocity += (force / mass + Physics2D.gravity) * step;
            force = new Vector2();
        }
    }

    public static class Physics2D
    {
        internal static readonly Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) =>
            Colliders().FirstOrDefault(c => (layerMask.value & 1 << c.gameObject.layer) != 0 && Touches(c.bounds, point, radius));

        internal static void Step(float step)
        {
            var colliders = Colliders();
            var bodies = colliders.Where(c => c.GetComponent<Rigidbody2D>() != null).ToList();
            foreach (var box in bodies)
            {
                var body = box.GetComponent<Rigidbody2D>();
                body.Accelerate(step);
                float bottom = box.bounds.min.y;
                box.transform.position += (Vector3)(body.velocity * step);
                // A body falling onto a solid box stops on its top.
                foreach (var solid in colliders.Where(s => !s.isTrigger && s != box && body.velocity.y <= 0))
                    if (Overlap(box.bounds, solid.bounds) && bottom >= solid.bounds.max.y - 0.01f)
                    {
                        // Only a landing onto a box's top is resolved here; Unity's solver also
                        // stops bodies against the sides and from below.
                        box.transform.position += new Vector3(0, solid.bounds.max.y - box.bounds.min.y);
                        body.velocity = new Vector2(body.velocity.x, 0);
                    }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var box in bodies)
                foreach (var trigger in colliders.Where(t => t.isTrigger && t.gameObject != box.gameObject && Overlap(box.bounds, t.bounds)))
                    if (now.Add((box, trigger)) && !touching.Contains((box, trigger)))
                    {
                        // Only OnTriggerEnter2D is sent; Unity also sends OnTriggerStay2D,
                        // OnTriggerExit2D and the collision messages.
                        Engine.SendTo(trigger.gameObject, "OnTriggerEnter2D", box);
                        Engine.SendTo(box.gameObject, "OnTriggerEnter2D", trigger);
                    }
            touching = now;
        }

        static List<Collider2D> Colliders() =>
            Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();

        static bool Overlap(Bounds a, Bounds b) => a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y;

        static bool Touches(Bounds box, Vector2 point, float radius)
        {
            float dx = point.x - System.Math.Clamp(point.x, box.min.x, box.max.x);
            float dy = point.y - System.Math.Clamp(point.y, box.min.y, box.max.y);
            return dx * dx + dy * dy <= radius * radius;
        }
    }
}
