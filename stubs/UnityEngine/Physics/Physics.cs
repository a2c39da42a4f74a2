// Stand-in for Unity's 3D and 2D physics: colliders and rigidbodies keep their state; nothing is simulated and raycasts hit nothing.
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

    /// <summary>Nothing is simulated, so no ray meets a collider.</summary>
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
            return false;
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
