/*
 * Puts an NPC's configured name on a label and, every LateUpdate, moves this plate onto the
 * followed transform's position, so it lands after that frame's movement.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// A NPC's name plate on the stage canvas, kept over its head.
    /// </summary>
    public class NPCInfo : MonoBehaviour
    {
        public Text m_labName;

        private ConfNpc m_cfgNpc;
        private Transform m_followTrans;

        public ConfNpc CfgNpc
        {
            get { return m_cfgNpc; }
        }

        public Transform FollowTrans
        {
            get { return m_followTrans; }
        }

        public void Init(ConfNpc cfgNpc, Transform followTrans, long id)
        {
            m_cfgNpc = cfgNpc;
            m_followTrans = followTrans;
            // A null config leaves the label's previous text in place; the config and the follow
            // target are still stored.
            if (m_labName != null && cfgNpc != null)
            {
                m_labName.text = cfgNpc.name;
            }
        }

        void LateUpdate()
        {
            // A destroyed target compares equal to null in Unity, so the plate stops moving
            // instead of throwing.
            if (m_followTrans != null)
            {
                transform.position = m_followTrans.position;
            }
        }
    }
}
