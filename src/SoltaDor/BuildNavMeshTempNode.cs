using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Its children are shown while SceneModule bakes the nav mesh (so they walk or block), and
    /// afterwards shown or hidden by showInRunning.
    /// </summary>
    public class BuildNavMeshTempNode : MonoBehaviour
    {
        public bool showInRunning = false;
    }
}
