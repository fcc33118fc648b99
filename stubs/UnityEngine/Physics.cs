// Stand-in for the Unity engine (UnityEngine): physics — colliders, rigidbodies and casts; there is no physics world here, so casts hit nothing.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>World-space box around the collider: the object's position with no extent (no shape data here).</summary>
        public virtual Bounds bounds => new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                if (transform == null) return new Bounds(center, size);
                // Scales the box but ignores rotation, so a rotated box keeps its unrotated
                // extent; Unity's bounds enclose the rotated box.
                return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
            }
        }
    }

    public class SphereCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
    }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public bool detectCollisions { get; set; } = true;
        public bool isGrounded { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }

        /// <summary>Moves by the offset; with no colliders in the world nothing blocks the move.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            if (transform != null) transform.position = transform.position + motion;
            // Always false in this stub, since there is no floor; Unity sets it when the last Move
            // touched ground below.
            isGrounded = false;
            collisionFlags = CollisionFlags.None;
            return collisionFlags;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Only stored in this stub: nothing applies velocity or gravity, while Unity moves the
        /// body by them every physics step.
        /// </summary>
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
    }

    public struct ContactPoint
    {
        internal Vector3 m_Point, m_Normal;

        public Vector3 point => m_Point;
        public Vector3 normal => m_Normal;
    }

    public class Collision
    {
        internal Vector3 m_RelativeVelocity;
        internal Collider m_Collider;
        internal ContactPoint[] m_Contacts = new ContactPoint[0];

        public Vector3 relativeVelocity => m_RelativeVelocity;
        public GameObject gameObject => m_Collider != null ? m_Collider.gameObject : null;
        public ContactPoint[] contacts => m_Contacts;
    }

    public class ControllerColliderHit
    {
        internal Collider m_Collider;
        internal Vector3 m_Normal, m_MoveDirection;

        public Collider collider => m_Collider;
        public Vector3 normal => m_Normal;
        public Vector3 moveDirection => m_MoveDirection;
    }

    public struct RaycastHit
    {
        internal Vector3 m_Point, m_Normal;
        internal float m_Distance;
        internal Collider m_Collider;

        public Vector3 point => m_Point;
        public Vector3 normal => m_Normal;
        public float distance => m_Distance;
        public Collider collider => m_Collider;
        public Transform transform => m_Collider != null ? m_Collider.transform : null;
    }

    /// <summary>Physics queries. The stand-in has no collision world: every cast misses, every overlap is empty.</summary>
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        private static readonly RaycastHit[] NoHits = new RaycastHit[0];
        private static readonly Collider[] NoColliders = new Collider[0];

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            return false;
        }

        public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => false;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            return false;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => NoHits;

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => NoHits;

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers) => false;

        public static bool SphereCast(Ray ray, float radius, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => false;

        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            return false;
        }

        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => NoHits;

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => NoHits;

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers) => NoColliders;
    }
}
