// Stand-in for Unity's physics (colliders, Rigidbody, CharacterController, Physics, LayerMask): no simulation; the world has no physics geometry, so raycasts hit nothing; shapes and bounds are held as set.

namespace UnityEngine
{
    public class Collider : Component
    {
        [field: SerializeField] public bool enabled { get; set; } = true;

        /// <summary>World bounds; a plain Collider is a point at its position.</summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class BoxCollider : Collider
    {
        [field: SerializeField] public Vector3 center { get; set; }
        [field: SerializeField] public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); }
        }
    }

    public class CapsuleCollider : Collider
    {
        [field: SerializeField] public Vector3 center { get; set; }
        [field: SerializeField] public float radius { get; set; } = 0.5f;
        [field: SerializeField] public float height { get; set; } = 2f;

        /// <summary>Upright capsule: 2 radius wide, height tall, scaled.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(center), new Vector3(2 * radius * s.x, Mathf.Max(height, 2 * radius) * s.y, 2 * radius * s.z));
            }
        }
    }

    /// <summary>A polygon in the object's local x/y plane.</summary>
    public class PolygonCollider2D : Behaviour
    {
        [field: SerializeField] public Vector2[] points { get; set; } = new Vector2[0];

        /// <summary>Whether the world point lies inside the polygon (even-odd rule).</summary>
        public bool OverlapPoint(Vector2 point)
        {
            Vector3 p = transform.InverseTransformPoint(point);
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i], b = points[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
                    inside = !inside;
            }
            return inside;
        }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    /// <summary>Holds velocities; forces are not simulated.</summary>
    public class Rigidbody : Component
    {
        [field: SerializeField] public Vector3 angularVelocity { get; set; }
        [field: SerializeField] public float maxAngularVelocity { get; set; } = 7f;

        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
        }
    }

    /// <summary>Moves its transform directly; nothing collides and there is no ground to fall to.</summary>
    public class CharacterController : Collider
    {
        /// <summary>Moves by speed (units per second) over this frame's deltaTime, ignoring y.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            speed.y = 0;
            transform.position = transform.position + speed * Time.deltaTime;
            return true;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public static class Physics
    {
        /// <summary>There is no physics geometry: nothing is hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    /// <summary>Layers: Unity's built-in ones plus those the game names, at fixed numbers.</summary>
    public struct LayerMask
    {
        private static readonly string[] s_names = new string[32];

        static LayerMask()
        {
            s_names[0] = "Default";
            s_names[1] = "TransparentFX";
            s_names[2] = "Ignore Raycast";
            s_names[4] = "Water";
            s_names[5] = "UI";
            s_names[8] = "Player";
            s_names[9] = "Ground";
            s_names[10] = "NotRenderGround";
            s_names[11] = "UI3D";
        }

        public int value { get; set; }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        /// <summary>The layer's number, or -1 for an unknown name.</summary>
        public static int NameToLayer(string layerName)
        {
            return System.Array.IndexOf(s_names, layerName);
        }

        /// <summary>One bit per known layer name.</summary>
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer >= 0)
                    mask |= 1 << layer;
            }
            return mask;
        }
    }
}
