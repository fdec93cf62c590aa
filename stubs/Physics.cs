// Stand-in for the Unity engine, written for this project from what its scripts call (not Unity's
// code): colliders, contacts and overlap queries. There is no physics step: nothing moves by itself.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal virtual Vector2 half => new Vector2();
        internal virtual float round => 0;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 half => size / 2;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float round => radius;
    }

    /// <summary>A contact as a host delivers it: <c>new Collision2D(otherCollider)</c>.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D other) => collider = other;
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;
        public bool freezeRotation;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);
    }

    public static class Physics2D
    {
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask) => Overlap(point, size / 2, 0, layerMask);

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => Overlap(point, new Vector2(), radius, layerMask);

        /// <summary>The first enabled collider on an active object of the mask's layers that
        /// overlaps or touches the shape, triggers included.</summary>
        static Collider2D Overlap(Vector2 point, Vector2 half, float round, int layerMask)
        {
            foreach (GameObject obj in Engine.objects)
                if (obj.live && (layerMask & 1 << obj.layer) != 0)
                    foreach (Component component in obj.components)
                        if (component is Collider2D collider && collider.enabled)
                        {
                            Vector2 apart = (Vector2)collider.transform.position + collider.offset - point;
                            float x = Math.Max(0, Math.Abs(apart.x) - half.x - collider.half.x);
                            float y = Math.Max(0, Math.Abs(apart.y) - half.y - collider.half.y);
                            if (Math.Sqrt(x * x + y * y) <= round + collider.round + 1e-5) return collider;
                        }
            return null;
        }
    }
}
