/*
 * Turns the act owner to face the act's target position on the horizontal plane, then tweens it
 * there with DOTween over the event duration using the chosen ease.
 */
using DG.Tweening;
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("移动到目标点", false)]
    public class MoveToTargetPosEvent : ActEvent
    {
        [Show("曲线")]
        public Ease m_ease = Ease.Linear;
  
        private Tweener m_tweener;

        protected override void OnTrigger()
        {
            var dir = m_actObj.TargetPosition - m_actObj.Owner.transform.position;
            dir.y = 0;
            m_actObj.Owner.transform.forward = dir;

            m_tweener = m_actObj.Owner.transform.DOMove(m_actObj.TargetPosition, m_duration).SetEase(m_ease);
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);

            if (m_tweener != null)
            {
                // Kill(true) completes the tween before killing it, so the owner lands on the
                // target even when the event is interrupted.
                m_tweener.Kill(true);
            }
        }
    }
}
