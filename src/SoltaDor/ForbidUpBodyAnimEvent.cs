/*
 * Raises ForbidUpBodyAnimFromAct on the entity reached through the act owner's EntityProxy while
 * the event runs, and lowers it again on stop.
 */
using UnityEngine;
using UniCore.Act;
using XLua;

namespace SoltaDor
{
    [EventMenu("逻辑控制/禁用半身动画", false)]
    public class ForbidUpBodyAnimEvent : ActEvent
    {
        private BaseEntity entity;

        public ForbidUpBodyAnimEvent() : base()
        {
        }

        protected override void OnTrigger()
        {
            if (m_actObj.Owner == null)
            {
                return;
            }

            var attacker = m_actObj.Owner.GetComponent<EntityProxy>();
            if ((attacker != null) && (attacker.Owner != null))
            {
                // Cached so OnStop lowers the flag on this same entity; if no proxy or proxy owner
                // is found, nothing is set here and OnStop has nothing to lower.
                entity = attacker.Owner;
                entity.ForbidUpBodyAnimFromAct = true;
            }
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);

            if (m_actObj.Owner == null)
            {
                return;
            }

            if (entity != null)
            {
                entity.ForbidUpBodyAnimFromAct = false;
                entity = null;
            }
        }
    }
}
