// Stand-in for UnityEngine.AI (NavMesh, NavMeshAgent, ...): no navigation mesh is baked; the world is open, so every point is on the mesh, paths are straight lines and nothing blocks them.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
    }

    public class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];

        public Vector3[] corners { get { return (Vector3[])m_Corners.Clone(); } }
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>Every point lies on the open mesh: the nearest point is the point itself.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }

        /// <summary>The straight line from source to target.</summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.m_Corners = new[] { sourcePosition, targetPosition };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }

        /// <summary>Nothing blocks the line: no hit, and hit.position is the target.</summary>
        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = targetPosition, distance = Vector3.Distance(sourcePosition, targetPosition) };
            return false;
        }
    }

    /// <summary>Walks its path's corners at speed each frame; turning and acceleration are not simulated.</summary>
    public class NavMeshAgent : Behaviour
    {
        [System.NonSerialized] private List<Vector3> m_Corners;

        private List<Vector3> Corners
        {
            get { return m_Corners ?? (m_Corners = new List<Vector3>()); }
        }

        [field: SerializeField] public float speed { get; set; } = 3.5f;
        [field: SerializeField] public float angularSpeed { get; set; } = 120f;
        [field: SerializeField] public float acceleration { get; set; } = 8f;
        [field: SerializeField] public float stoppingDistance { get; set; }

        /// <summary>Length of what is left of the path (0 without a path).</summary>
        public float remainingDistance
        {
            get
            {
                float d = 0;
                Vector3 from = transform.position;
                foreach (Vector3 c in Corners)
                {
                    d += Vector3.Distance(from, c);
                    from = c;
                }
                return d;
            }
        }

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            return NavMesh.CalculatePath(transform.position, targetPosition, NavMesh.AllAreas, path);
        }

        public bool SetPath(NavMeshPath path)
        {
            Corners.Clear();
            if (path.status == NavMeshPathStatus.PathInvalid)
                return false;
            Corners.AddRange(path.m_Corners);
            return true;
        }

        public void ResetPath()
        {
            Corners.Clear();
        }

        /// <summary>Moves by offset at once.</summary>
        public void Move(Vector3 offset)
        {
            transform.position = transform.position + offset;
        }

        private void Update()
        {
            if (Corners.Count == 0)
                return;
            float left = remainingDistance - stoppingDistance;
            if (left <= 0)
            {
                Corners.Clear();
                return;
            }
            float step = Mathf.Min(speed * Time.deltaTime, left);
            while (step > 0 && Corners.Count > 0)
            {
                Vector3 pos = transform.position;
                float d = Vector3.Distance(pos, Corners[0]);
                if (d <= step)
                {
                    transform.position = Corners[0];
                    Corners.RemoveAt(0);
                    step -= d;
                }
                else
                {
                    transform.position = Vector3.MoveTowards(pos, Corners[0], step);
                    step = 0;
                }
            }
        }
    }

    public class NavMeshObstacle : Behaviour
    {
    }

    /// <summary>Baking is a no-op: the open world needs no mesh.</summary>
    public class NavMeshSurface : MonoBehaviour
    {
        [field: SerializeField] public int defaultArea { get; set; }

        public void BuildNavMesh()
        {
        }
    }
}
