using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Holds the fixed cameras of a talk (no-fight) rep as children. SceneModule turns on the child
    /// picked by ConfRep.cameraIndex and turns off the others.
    /// </summary>
    public class TalkRepCameraGroup : MonoBehaviour
    {
    }
}
