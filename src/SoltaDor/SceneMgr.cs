using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Scene manager component kept on Main; scene loading itself is done by SceneModule.
    /// </summary>
    public class SceneMgr : MonoBehaviour
    {
    }
}
