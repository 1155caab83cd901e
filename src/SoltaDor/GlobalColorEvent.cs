/*
 * Drives the global color over the event's duration by blending GlobalColorMgr.DEFAULT_COLOR
 * toward the configured color scaled by intensity, with the curve giving the blend amount, and
 * reverts the global color when the event stops.
 */
using UnityEngine;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("全局颜色", false)]
    public class GlobalColorEvent : ActEvent
    {
        [Show("颜色")]
        public Color m_color = Color.black;

        [Show("强度")]
        public float m_intensity = 1f;

        [Show("变化曲线")]
        public AnimationCurve m_curve = new AnimationCurve(new Keyframe[]{new Keyframe(0,0)
            , new Keyframe(0.1f, 1), new Keyframe(0.9f, 1), new Keyframe(1,0)});

        private float m_curTime;
        private Color m_targetColor;

        protected override void OnTrigger()
        {
            m_curTime = 0;
            // Multiplying a Color by a float scales all four channels, alpha included; e.g. (1,
            // 0.5, 0, 1) at intensity 2 gives (2, 1, 0, 2).
            m_targetColor = m_color * m_intensity;
            SetProgress(0f);
        }
        
        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);

            m_curTime += deltaTime;
            var p = Mathf.Clamp01(m_curTime / m_duration);
            SetProgress(p);
        }

        private void SetProgress(float value)
        {
            // LerpUnclamped lets curve values outside 0..1 overshoot; with the default curve,
            // progress 0.5 evaluates to 1 and gives the full target color, while progress 0 and 1
            // give the default color.
            Color newColor = Color.LerpUnclamped(GlobalColorMgr.DEFAULT_COLOR, m_targetColor, m_curve.Evaluate(value));
            GlobalColorMgr.SetColor(newColor);
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);
            GlobalColorMgr.RevertColor();
        }
    }
}
