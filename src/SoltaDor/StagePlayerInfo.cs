using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// A player's plate on the stage canvas, kept over its head.
    /// </summary>
    public class StagePlayerInfo : MonoBehaviour
    {
        private Transform m_followTrans;

        public void Init(Transform followTrans)
        {
            m_followTrans = followTrans;
        }

        void LateUpdate()
        {
            if (m_followTrans != null)
            {
                transform.position = m_followTrans.position;
            }
        }
    }
}
