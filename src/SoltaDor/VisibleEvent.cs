/*
 * Sets the owner GameObject's active state on trigger and can restore the earlier state on stop.
 */
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("可见性", false)]
    public class VisibleEvent : ActEvent
    {
        [Show("可见")]
        public bool     m_visible = false;
        [Show("是否还原")]
        public bool     m_revert = true;

        private bool    m_oldVisible;

        protected override void OnTrigger()
        {
            if (m_actObj.Owner == null)
            {
                return;
            }

            var owner = m_actObj.Owner;

            // activeSelf is the object's own flag, so restoring it does not depend on parents'
            // states.
            m_oldVisible = owner.activeSelf;
            owner.SetActive(m_visible);
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);

            // With m_revert false, the object keeps the state set at trigger.
            if (m_revert && m_actObj.Owner != null)
            {
                m_actObj.Owner.SetActive(m_oldVisible);
            }
        }
    }
}
