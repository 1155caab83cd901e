using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Marks a scene part whose meshes are combined for drawing once its scene is placed.
    /// </summary>
    public class StaticBatchNode : MonoBehaviour
    {
        /// <summary>
        /// Off: nothing is drawn here, so there is nothing to combine.</summary>
        public static bool ActiveStaticBatch = false;

        /// <summary>
        /// Set by SceneModule while scenes load and the nav mesh is built.</summary>
        public static bool ForbidStaticBatchTemporary = false;

        private bool m_combined = false;

        public void Combine()
        {
            if (ForbidStaticBatchTemporary || m_combined)
            {
                return;
            }
            m_combined = true;
        }
    }
}
