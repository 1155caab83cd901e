#if UNITY_5_3_OR_NEWER
using UnityEngine;
#endif

namespace SoltaDor
{
    public class BulletModel : MonoBehaviour
    {
        public float m_delayDestroyTime = 1f;
    }
}
