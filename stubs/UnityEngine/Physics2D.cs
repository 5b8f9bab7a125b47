// Stand-in for the Unity engine: 2D physics seen from above, with no gravity. Balls are bodies
// with a circle collider; box colliders on objects without a body are static walls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float drag;

        // A force over one fixed step.
        public void AddForce(Vector2 force)
        {
            velocity += force * (Engine.FixedDeltaTime / mass);
        }
    }

    public abstract class Collider2D : Component
    {
        public abstract bool OverlapPoint(Vector2 point);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        public override bool OverlapPoint(Vector2 point)
        {
            return (point - transform.position).magnitude <= radius;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 min => (Vector2)transform.position + offset - size / 2;
        internal Vector2 max => (Vector2)transform.position + offset + size / 2;

        public override bool OverlapPoint(Vector2 point)
        {
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    static class Physics
    {
        const float Touch = 1e-4f;
        // The farthest a body moves in one sub-step: a quarter of the smallest radius.
        const float StepShare = 0.25f;

        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Clear()
        {
            touching.Clear();
        }

        internal static void Step(List<GameObject> active, float deltaTime)
        {
            List<Rigidbody2D> bodies = active.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && b.GetComponent<CircleCollider2D>() != null).ToList();
            // Only box colliders on objects without a body act as walls, and only bodies with a
            // circle collider move, whereas Unity collides any pair of shapes and moves every
            // dynamic body.
            List<BoxCollider2D> walls = active.Where(o => o.GetComponent<Rigidbody2D>() == null).SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
            if (bodies.Count == 0)
            {
                return;
            }
            foreach (Rigidbody2D body in bodies)
            {
                body.velocity = body.velocity * (1f / (1f + deltaTime * body.drag));
            }
            float fastest = bodies.Max(b => b.velocity.magnitude);
            float smallest = bodies.Min(b => b.GetComponent<CircleCollider2D>().radius);
            int steps = Math.Max(1, (int)MathF.Ceiling(fastest * deltaTime / (smallest * StepShare)));
            float h = deltaTime / steps;
            for (int s = 0; s < steps; s++)
            {
                foreach (Rigidbody2D body in bodies)
                {
                    body.transform.position = (Vector2)body.transform.position + body.velocity * h;
                }
                HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
                for (int i = 0; i < bodies.Count; i++)
                {
                    for (int j = i + 1; j < bodies.Count; j++)
                    {
                        Balls(bodies[i], bodies[j], now);
                    }
                    foreach (BoxCollider2D wall in walls)
                    {
                        Wall(bodies[i], wall, now);
                    }
                }
                foreach ((Collider2D a, Collider2D b) in now.Where(pair => !touching.Contains(pair)).ToList())
                {
                    Enter(a.gameObject, b.gameObject);
                    Enter(b.gameObject, a.gameObject);
                }
                touching = now;
            }
        }

        // Elastic: the two bodies trade the parts of their velocities along the line of centres.
        static void Balls(Rigidbody2D a, Rigidbody2D b, HashSet<(Collider2D, Collider2D)> now)
        {
            CircleCollider2D ca = a.GetComponent<CircleCollider2D>();
            CircleCollider2D cb = b.GetComponent<CircleCollider2D>();
            Vector2 d = (Vector2)b.transform.position - a.transform.position;
            float distance = d.magnitude;
            float reach = ca.radius + cb.radius;
            if (distance >= reach + Touch || distance == 0)
            {
                return;
            }
            now.Add((ca, cb));
            Vector2 n = d / distance;
            if (distance < reach)
            {
                Vector2 push = n * ((reach - distance) / (a.mass + b.mass));
                a.transform.position = (Vector2)a.transform.position - push * b.mass;
                b.transform.position = (Vector2)b.transform.position + push * a.mass;
            }
            float closing = Vector2.Dot(a.velocity - b.velocity, n);
            if (closing > 0)
            {
                // Unity applies the colliders' bounciness, 0 by default, and their friction, but
                // here equal masses simply swap speeds along n: a at (2,0) hitting b at rest gives
                // closing 2 and impulse 2, so a stops and b moves at (2,0).
                float impulse = 2 * closing / (1 / a.mass + 1 / b.mass);
                a.velocity -= n * (impulse / a.mass);
                b.velocity += n * (impulse / b.mass);
            }
        }

        // The ball bounces off the wall without loss.
        static void Wall(Rigidbody2D body, BoxCollider2D wall, HashSet<(Collider2D, Collider2D)> now)
        {
            CircleCollider2D ball = body.GetComponent<CircleCollider2D>();
            Vector2 centre = body.transform.position;
            Vector2 closest = new Vector2(Math.Clamp(centre.x, wall.min.x, wall.max.x), Math.Clamp(centre.y, wall.min.y, wall.max.y));
            Vector2 d = centre - closest;
            float distance = d.magnitude;
            if (distance >= ball.radius + Touch || distance == 0)
            {
                return;
            }
            now.Add((ball, wall));
            Vector2 n = d / distance;
            if (distance < ball.radius)
            {
                body.transform.position = centre + n * (ball.radius - distance);
            }
            float into = Vector2.Dot(body.velocity, n);
            if (into < 0)
            {
                body.velocity -= n * (2 * into);
            }
        }

        static void Enter(GameObject self, GameObject other)
        {
            foreach (MonoBehaviour behaviour in self.components.OfType<MonoBehaviour>().ToList())
            {
                // Only OnCollisionEnter2D is sent, carrying just the other object, whereas Unity
                // also sends Stay and Exit and fills in contacts and relative velocity.
                Engine.Send(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = other });
            }
        }
    }
}
