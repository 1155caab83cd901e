/*
 * Deactivates the child of the act owner named by m_mount while the event runs and restores that
 * child's earlier active state on stop.
 */
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("隐藏挂点", false)]
    public class HideNodeEvent : ActEvent
    {
        [Show("绑点")]
        public string m_mount;

        private GameObject m_targetGo;
        private bool m_oldActive;

        protected override void OnTrigger()
        {
            if(!string.IsNullOrEmpty(m_mount))
            {
                m_targetGo = SceneUtils.FindChild(m_actObj.Owner, m_mount);
                if (m_targetGo != null)
                {
                    // Saving activeSelf means a node that was already inactive stays inactive
                    // after stop instead of being switched on.
                    m_oldActive = m_targetGo.activeSelf;
                    m_targetGo.SetActive(false);
                }
            }
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);

            if (m_targetGo != null)
            {
                m_targetGo.SetActive(m_oldActive);
                m_targetGo = null;
            }
        }
    }
}
