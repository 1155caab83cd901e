using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// A player birth point in a rep scene: its transform gives position and facing, an optional
    /// CapsuleCollider the spawn range. In random reps one point stands on each side of the room.
    /// </summary>
    public class RepBirthInfo : MonoBehaviour
    {
        /// <summary>Same numbering as RandomRepPortal.PositionType.</summary>
        public enum PositionType
        {
            LeftUp = 0,
            RightUp = 1,
            LeftDown = 2,
            RightDown = 3,
        }

        public PositionType m_positionType;
    }
}
