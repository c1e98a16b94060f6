// A plain stand-in for the Unity engine's API, written for this project; it is not the engine.
// Plain 2D physics: bodies move by their velocity, circles meet, nothing is pushed apart.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>Mass 1: adds force × step to the velocity.</summary>
        public void AddForce(Vector2 force)
        {
            velocity += force * Engine.FixedStep;
        }
    }

    public class Collider2D : Component
    {
        internal virtual float reach => 0;

        public bool IsTouching(Collider2D other)
        {
            return other != null && gameObject.live && other.gameObject.live && Meets(other);
        }

        internal bool Meets(Collider2D other)
        {
            return Vector2.Distance(transform.position, other.transform.position) <= reach + other.reach;
        }
    }

    /// <summary>Centred on its transform.</summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float reach => radius;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public class Collision2D
    {
        /// <summary>The other object.</summary>
        public GameObject gameObject;

        /// <summary>The other object's collider.</summary>
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// The nearest collider on a layer in the mask that the segment from origin along the
        /// direction for distance meets; a circle that holds the origin is met at 0.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            Vector2 along = direction * (1 / Vector2.Distance(direction, new Vector2(0, 0)));
            foreach (Collider2D collider in Engine.All<Collider2D>())
            {
                Vector2 toCentre = (Vector2)collider.transform.position - origin;
                float ahead = toCentre.x * along.x + toCentre.y * along.y;
                float offLine = toCentre.x * toCentre.x + toCentre.y * toCentre.y - ahead * ahead;
                if ((layerMask & (1 << collider.gameObject.layer)) == 0 || offLine > collider.reach * collider.reach)
                {
                    continue;
                }
                float halfChord = MathF.Sqrt(collider.reach * collider.reach - offLine);
                float met = Math.Max(0, ahead - halfChord);
                if (ahead + halfChord >= 0 && met <= distance && met < nearest)
                {
                    nearest = met;
                    hit.collider = collider;
                }
            }
            return hit;
        }

        public static void IgnoreCollision(Collider2D a, Collider2D b)
        {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        internal static void Reset()
        {
            touching.Clear();
            ignored.Clear();
        }

        /// <summary>One fixed step: bodies move, then pairs that began or stopped touching are told.</summary>
        internal static void Simulate()
        {
            foreach (Rigidbody2D body in Engine.All<Rigidbody2D>())
            {
                body.transform.position += (Vector3)(body.velocity * Engine.FixedStep);
            }
            List<Collider2D> colliders = Engine.All<Collider2D>();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // The list keeps the order the objects came in, so a pair is always named alike.
                    if (!ignored.Contains((colliders[i], colliders[j])) && colliders[i].Meets(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                if (!touching.Contains((a, b)))
                {
                    Tell(a, b, "OnCollisionEnter2D");
                }
            }
            foreach ((Collider2D a, Collider2D b) in touching)
            {
                if (!now.Contains((a, b)) && !ignored.Contains((a, b)))
                {
                    Tell(a, b, "OnCollisionExit2D");
                }
            }
            touching = now;
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            foreach (MonoBehaviour behaviour in a.gameObject.components.FindAll(c => c is MonoBehaviour))
            {
                Engine.Send(behaviour, message, new Collision2D { gameObject = b.gameObject, collider = b });
            }
            foreach (MonoBehaviour behaviour in b.gameObject.components.FindAll(c => c is MonoBehaviour))
            {
                Engine.Send(behaviour, message, new Collision2D { gameObject = a.gameObject, collider = a });
            }
        }
    }

    /// <summary>Empty: only named in a signature of src/.</summary>
    public class Collision
    {
    }

    /// <summary>Empty: only named in a field of src/.</summary>
    public class BoxCollider : Component
    {
    }
}
