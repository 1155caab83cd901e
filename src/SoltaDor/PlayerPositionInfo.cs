using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Marks a spot in a UI scene where a window places a character model; only its transform is
    /// read.
    /// </summary>
    public class PlayerPositionInfo : MonoBehaviour
    {
    }
}
