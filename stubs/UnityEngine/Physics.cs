// Stand-in for the Unity engine (no rendering): 2D physics with axis-aligned boxes, rotation
// ignored; gravity, push-out from solid boxes, trigger and collision messages, and the raycast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;

        /// <summary>
        /// Adds the force straight to the velocity and ignores the mode and the mass. Unity's
        /// ForceMode2D.Impulse divides the impulse by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>The nearest Rigidbody2D on this object or a parent.</summary>
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.parent)
                {
                    var body = t.gameObject.GetComponent<Rigidbody2D>();
                    if (!(body is null)) return body;
                }
                return null;
            }
        }

        internal abstract Box box();
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        /// <summary>The transform position, with the size scaled by the lossy scale.</summary>
        internal override Box box()
        {
            // Only position and lossy scale shape the box, so a rotated object keeps an unrotated
            // box. Unity's BoxCollider2D turns with its transform.
            Vector3 scale = transform.lossyScale, p = transform.position;
            float hw = Math.Abs(size.x * scale.x) / 2, hh = Math.Abs(size.y * scale.y) / 2;
            return new Box(p.x - hw, p.y - hh, p.x + hw, p.y + hh);
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    internal struct Box
    {
        public float minX, minY, maxX, maxY;
        public Box(float minX, float minY, float maxX, float maxY) { this.minX = minX; this.minY = minY; this.maxX = maxX; this.maxY = maxY; }
        public float overlapX(Box b) => Math.Min(maxX, b.maxX) - Math.Max(minX, b.minX);
        public float overlapY(Box b) => Math.Min(maxY, b.maxY) - Math.Max(minY, b.minY);
        public Box moved(float dx, float dy) => new Box(minX + dx, minY + dy, maxX + dx, maxY + dy);
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "EnvScene" };
        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
        public static int GetMask(params string[] layerNames) =>
            layerNames.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (mask, i) => mask | 1 << i);
    }

    public static class Physics2D
    {
        const float gravity = 9.81f, epsilon = 1e-4f;
        record Contact(Collider2D a, Collider2D b, bool trigger);
        static Dictionary<(int, int), Contact> contacts = new Dictionary<(int, int), Contact>();

        internal static void reset() => contacts.Clear();

        static bool working(Collider2D c) => c.on && c.enabled && !c.destroyed;

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction.normalized;
            var hit = new RaycastHit2D();
            float best = float.MaxValue;
            foreach (Collider2D c in Engine.colliders.Where(working))
            {
                if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
                Box b = c.box();
                float near = 0, far = distance;
                if (!slab(origin.x, d.x, b.minX, b.maxX, ref near, ref far) || !slab(origin.y, d.y, b.minY, b.maxY, ref near, ref far)) continue;
                if (near < best)
                {
                    best = near;
                    hit = new RaycastHit2D { collider = c };
                }
            }
            return hit;
        }

        // Narrows [near, far] to where the ray is within the box on one axis; a start on the edge counts.
        static bool slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1e-9f) return origin >= min - epsilon && origin <= max + epsilon;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far + epsilon;
        }

        /// <summary>One physics step: move the dynamic bodies, push them out of solid boxes, send contact messages.</summary>
        internal static void step(float dt)
        {
            Collider2D[] colliders = Engine.colliders.Where(working).ToArray();
            var bodyOf = colliders.ToDictionary(c => c, c => c.attachedRigidbody);
            foreach (Rigidbody2D body in Engine.bodies.Where(b => b.on && !b.destroyed && !b.isKinematic).ToArray())
            {
                Transform t = body.transform;
                Vector3 before = t.position;
                body.velocity.y -= gravity * body.gravityScale * dt;
                t.position = before + (Vector3)(body.velocity * dt);
                foreach (Collider2D own in colliders.Where(c => ReferenceEquals(bodyOf[c], body) && !c.isTrigger))
                    foreach (Collider2D other in colliders)
                    {
                        Rigidbody2D otherBody = bodyOf[other];
                        if (other.isTrigger || other == own || !(otherBody is null) && (otherBody == body || !otherBody.isKinematic)) continue;
                        pushOut(body, own, other, t.position - before);
                    }
            }

            var now = new Dictionary<(int, int), Contact>();
            var boxes = colliders.ToDictionary(c => c, c => c.box());
            foreach (Collider2D a in colliders)
            {
                Rigidbody2D bodyA = bodyOf[a];
                if (bodyA is null) continue;
                foreach (Collider2D b in colliders)
                {
                    Rigidbody2D bodyB = bodyOf[b];
                    if (a == b || bodyB == bodyA || !(bodyB is null) && b.id < a.id) continue;
                    Box boxA = boxes[a], boxB = boxes[b];
                    if (boxA.overlapX(boxB) < -epsilon || boxA.overlapY(boxB) < -epsilon) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && bodyA.isKinematic && (bodyB is null || bodyB.isKinematic)) continue;
                    var (first, second) = a.id < b.id ? (a, b) : (b, a);
                    now[(first.id, second.id)] = new Contact(first, second, trigger);
                }
            }
            foreach (var (key, contact) in now)
            {
                if (!contacts.TryGetValue(key, out Contact old)) send(contact, "Enter");
                else if (old.trigger != contact.trigger) { send(old, "Exit"); send(contact, "Enter"); }
                else if (contact.trigger) send(contact, "Stay");
            }
            foreach (var (key, old) in contacts)
                if (!now.ContainsKey(key)) send(old, "Exit");
            contacts = now;
        }

        // Pushes the body back along the axis on which it was clear of the box before the step.
        static void pushOut(Rigidbody2D body, Collider2D own, Collider2D other, Vector3 moved)
        {
            Box a = own.box(), b = other.box();
            float ox = a.overlapX(b), oy = a.overlapY(b);
            if (ox <= epsilon || oy <= epsilon) return;
            Box before = a.moved(-moved.x, -moved.y);
            bool clearX = before.maxX <= b.minX + epsilon || before.minX >= b.maxX - epsilon;
            bool clearY = before.maxY <= b.minY + epsilon || before.minY >= b.maxY - epsilon;
            bool alongY = clearY != clearX ? clearY : oy <= ox;
            Transform t = body.transform;
            if (alongY)
            {
                float d = before.minY + before.maxY < b.minY + b.maxY ? b.minY - a.maxY : b.maxY - a.minY;
                t.position += new Vector3(0, d, 0);
                body.velocity.y = 0;
            }
            else
            {
                float d = before.minX + before.maxX < b.minX + b.maxX ? b.minX - a.maxX : b.maxX - a.minX;
                t.position += new Vector3(d, 0, 0);
                body.velocity.x = 0;
            }
        }

        static void send(Contact c, string phase)
        {
            if (c.trigger)
            {
                Engine.message(c.a.gameObject, "OnTrigger" + phase + "2D", c.b);
                Engine.message(c.b.gameObject, "OnTrigger" + phase + "2D", c.a);
            }
            else if (phase != "Stay")
            {
                // Solid contacts get only Enter and Exit here. Unity also sends OnCollisionStay2D
                // on each physics step while two colliders keep touching.
                Engine.message(c.a.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = c.b });
                Engine.message(c.b.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = c.a });
            }
        }
    }
}
