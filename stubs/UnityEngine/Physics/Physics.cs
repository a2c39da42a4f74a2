// Stand-in for Unity's 3D and 2D physics: colliders and rigidbodies keep their state; nothing is simulated; a 3D ray meets box colliders.
using System;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Static = 2
    }

    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }

    public class Collider : Component
    {
        /// <summary>The world box the collider covers (a plain Collider: a point at its position).</summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    /// <summary>A box of size (scaled by the object's scale) around center, unrotated.</summary>
    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_Center;
        [SerializeField] private Vector3 m_Size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 size = new Vector3(Mathf.Abs(m_Size.x * s.x), Mathf.Abs(m_Size.y * s.y), Mathf.Abs(m_Size.z * s.z));
                return new Bounds(transform.TransformPoint(m_Center), size);
            }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public sealed class PolygonCollider2D : Collider2D
    {
    }

    public sealed class Rigidbody : Component
    {
    }

    /// <summary>Keeps its body type and velocity; forces change the velocity and nothing moves.</summary>
    public sealed class Rigidbody2D : Component
    {
        [SerializeField] private RigidbodyType2D m_BodyType;
        [SerializeField] private float m_Mass = 1f;
        [NonSerialized] private Vector2 m_Velocity;

        public RigidbodyType2D bodyType
        {
            get { return m_BodyType; }
            set
            {
                m_BodyType = value;
                if (value == RigidbodyType2D.Static)
                    m_Velocity = Vector2.zero;
            }
        }

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        /// <summary>Only a dynamic body takes forces: an impulse at once, a force over one physics step.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (m_BodyType != RigidbodyType2D.Dynamic)
                return;
            float scale = mode == ForceMode2D.Impulse ? 1f / m_Mass : Time.fixedDeltaTime / m_Mass;
            m_Velocity += force * scale;
        }
    }

    public class Collision
    {
    }

    public class Collision2D
    {
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;

        public Collider collider
        {
            get { return m_Collider; }
        }
    }

    public struct RaycastHit2D
    {
        internal Collider2D m_Collider;

        public Collider2D collider
        {
            get { return m_Collider; }
        }

        public Transform transform
        {
            get { return m_Collider != null ? m_Collider.transform : null; }
        }
    }

    /// <summary>A ray meets the nearest collider of an active object whose box it passes through.</summary>
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float best = maxDistance;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                float d;
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && Meets(ray, c.bounds, out d) && d <= best)
                {
                    best = d;
                    hitInfo.m_Collider = c;
                }
            }
            return hitInfo.m_Collider != null;
        }

        // The slab test: the distance along the ray at which it enters the box.
        static bool Meets(Ray ray, Bounds b, out float distance)
        {
            float near = 0f, far = float.PositiveInfinity;
            Vector3 ro = ray.origin, rd = ray.direction, bl = b.min, bh = b.max;
            float[] o = { ro.x, ro.y, ro.z }, d = { rd.x, rd.y, rd.z }, lo = { bl.x, bl.y, bl.z }, hi = { bh.x, bh.y, bh.z };
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        distance = 0f;
                        return false;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }

    /// <summary>Nothing is simulated, so no ray meets a collider.</summary>
    public static class Physics2D
    {
        public const int DefaultRaycastLayers = -5;

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return default(RaycastHit2D);
        }
    }
}
