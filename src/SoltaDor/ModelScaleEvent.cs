/*
 * Scales a transform of the act owner by m_scale over the event, easing in from 1 and back out to
 * 1 with separate times and curves, and restores the saved scale on stop. OnTrigger picks the
 * target (the owner, a named child, or that child's first active child) and an optional excluded
 * node under it. OnUpdate multiplies the target's saved scale by the current factor each frame and
 * divides the excluded node's saved scale by the same factor, so the two factors always multiply
 * to 1. OnStop puts both saved scales back.
 */
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("模型缩放", false)]
    public class ModelScaleEvent : ActEvent
    {
        [Show("缩放值")]
        public float m_scale = 2f;

        [Show("淡入时间")]
        public float m_fadeInTime = 0.1f;
        
        [Show("淡入曲线")]
        public AnimationCurve m_fadeInCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        
        [Show("淡出时间")]
        public float m_fadeOutTime = 0.1f;
        
        [Show("淡出曲线")]
        public AnimationCurve m_fadeOutCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        
        [Show("绑点")]
        public string m_mount;
        
        [Show("排除绑点")]
        public string m_excludeMount;
        
        private Transform m_targetTrans;
        private Transform m_excludeTrans;
        private Vector3 m_targetTransOldScale;
        private Vector3 m_excludeTransOldScale;
        private float m_curTime;

        protected override void OnTrigger()
        {
            var go = m_actObj.Owner;
            m_targetTrans = go.transform;
            if (!string.IsNullOrEmpty(m_mount))
            {
                var child = SceneUtils.FindChild(go, m_mount);
                if (child != null)
                {
                    m_targetTrans = child.transform;
                    // When the named child has children, the first active one becomes the target;
                    // if none is active, the named child itself remains the target.
                    if (m_targetTrans.childCount > 0)
                    {
                        for (int i = 0; i < m_targetTrans.childCount; i++)
                        {
                            var node = m_targetTrans.GetChild(i);
                            if (node.gameObject.activeSelf)
                            {
                                m_targetTrans = node;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // A mount name that is not found leaves no target, so OnUpdate and OnStop skip
                    // scaling entirely.
                    m_targetTrans = null;
                }
            }

            if (m_targetTrans != null)
            {
                m_targetTransOldScale = m_targetTrans.localScale;
                m_curTime = 0f;

                if (!string.IsNullOrEmpty(m_excludeMount))
                {
                    // The excluded node is searched only under the chosen target, and it switches
                    // to its own first active child in the same way.
                    var subGo = SceneUtils.FindChild(m_targetTrans.gameObject, m_excludeMount);
                    if (subGo != null)
                    {
                        m_excludeTrans = subGo.transform;
                        if (m_excludeTrans.childCount > 0)
                        {
                            for (int i = 0; i < m_excludeTrans.childCount; i++)
                            {
                                var node = m_excludeTrans.GetChild(i);
                                if (node.gameObject.activeSelf)
                                {
                                    m_excludeTrans = node;
                                    break;
                                }
                            }
                        }

                        m_excludeTransOldScale = m_excludeTrans.localScale;
                    }
                }
            }
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            if (m_targetTrans != null)
            {
                m_curTime += deltaTime;
                float scale;
                // Three phases by elapsed time; e.g. duration 1, both fade times 0.1, m_scale 2
                // and linear curves give 1.5 at t = 0.05, 2 from t = 0.1 to 0.9, and 1.5 at t =
                // 0.95.
                if (m_curTime <= m_fadeInTime)
                {
                    // A zero or negative fade-in time samples the curve at its end instead of
                    // dividing by zero.
                    var p = (m_fadeInTime <= 0f) ? 1f : Mathf.Clamp01(m_curTime / m_fadeInTime);
                    scale = Mathf.LerpUnclamped(1f, m_scale, m_fadeInCurve.Evaluate(p));
                }
                else if (m_curTime <= (m_duration - m_fadeOutTime))
                {
                    scale = m_scale;
                }
                else
                {
                    // p falls from 1 to 0 as time nears the duration, so sampling at 1 - p rises
                    // from 0 to 1; past the duration p clamps to 0 and, with the default curve,
                    // the scale settles at 1.
                    var p = (m_fadeOutTime <= 0f) ? 0f : Mathf.Clamp01((m_duration - m_curTime) / m_fadeOutTime);
                    scale = Mathf.LerpUnclamped(m_scale, 1f, m_fadeOutCurve.Evaluate(1f - p));
                }

                m_targetTrans.localScale = m_targetTransOldScale * scale;
                // The zero check avoids dividing by zero when a curve or m_scale yields 0; on such
                // a frame the excluded node keeps its previous scale.
                if ((m_excludeTrans != null) && (scale != 0f))
                {
                    m_excludeTrans.localScale = m_excludeTransOldScale / scale;
                }
            }
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);
            if (m_targetTrans != null)
            {
                // Writing back the saved scale, instead of dividing by the last factor, restores
                // it exactly whatever frame the event stopped on.
                m_targetTrans.localScale = m_targetTransOldScale;
                m_targetTrans = null;
            }

            if (m_excludeTrans != null)
            {
                m_excludeTrans.localScale = m_excludeTransOldScale;
                m_excludeTrans = null;
            }
        }
    }
}
