using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Marks a main scene opened on its own. SceneModule removes it when it loads the additive
    /// scenes of a multi-scene map itself.
    /// </summary>
    public class LoadScene : MonoBehaviour
    {
    }
}
