/*
 * Multiplies the inherited m_scale by the owner entity's CfgModel.effectScale only while the base
 * EffectEvent triggers, then puts the original value back so repeated triggers do not compound the
 * factor.
 */
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("特效（额外缩放）", false)]
    public class ScaleEffectEvent : EffectEvent
    {
        protected override void OnTrigger()
        {
            var tmp = m_scale;
            var comp = m_actObj.Owner.GetComponent<EntityProxy>();
            if ((comp != null) && (comp.Owner != null))
            {
                m_scale *= comp.Owner.CfgModel.effectScale;
            }

            base.OnTrigger();

            m_scale = tmp;
        }
    }
}
