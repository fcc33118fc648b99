// Stand-in for the Unity engine (UnityEngine): navigation — agents and obstacles hold their settings; there is no navigation mesh, so queries find nothing.
namespace UnityEngine
{
    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public class NavMeshPath
    {
        internal Vector3[] m_corners = new Vector3[0];

        public NavMeshPath() { }

        public Vector3[] corners => (Vector3[])m_corners.Clone();
        internal NavMeshPathStatus m_status = NavMeshPathStatus.PathInvalid;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>No navigation mesh here: nothing is found; the hit keeps the asked position.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return false;
        }

        /// <summary>No navigation mesh here: no path; the path is cleared and marked invalid.</summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.m_corners = new Vector3[0];
            path.m_status = NavMeshPathStatus.PathInvalid;
            return false;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        private Vector3 m_destination;

        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public int walkableMask { get; set; } = -1;
        public bool updatePosition { get; set; } = true;
        public bool hasPath { get; private set; }
        public bool pathPending { get; private set; }
        public NavMeshPathStatus pathStatus { get; private set; }
        public float remainingDistance { get; private set; }

        public Vector3 destination
        {
            get => m_destination;
            set => SetDestination(value);
        }

        /// <summary>Stores the destination; there is no mesh to plan on, so no path is made and nothing moves.</summary>
        public bool SetDestination(Vector3 target)
        {
            m_destination = target;
            return true;
        }

        /// <summary>Moves the agent by the offset (no mesh to keep it on).</summary>
        public void Move(Vector3 offset)
        {
            if (transform != null) transform.position = transform.position + offset;
        }

        public void ResetPath()
        {
            hasPath = false;
            remainingDistance = 0f;
        }

        public void Stop() { }

        public void Resume() { }
    }

    public class NavMeshObstacle : Behaviour
    {
        public bool carving { get; set; }
    }
}
