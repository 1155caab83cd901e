/*
 * Passes every Renderer under the act owner, the owner's own included, to Ghost.CreateGhost along
 * with the event duration, main color, rim color and fade curve; the class keeps no state and has
 * no stop handling.
 */
using UnityEngine;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("残影", false)]
    public class GhostEvent : ActEvent
    {
        [Show("主色调")]
        public Color m_color = new Color(0f, 1f, 1f, 0.8f);

        [Show("边缘光")]
        public Color m_rimColor = new Color(0f, 0.75f, 1f, 1f);

        [Show("淡出曲线")]
        public AnimationCurve m_fadeCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

        protected override void OnTrigger()
        {
            var owner = m_actObj.Owner;
            var renderers = owner.GetComponentsInChildren<Renderer>();
            Ghost.CreateGhost(owner.name, renderers, m_duration, m_color, m_rimColor, m_fadeCurve);
        }
    }
}
