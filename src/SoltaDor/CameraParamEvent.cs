/*
 * Records the main GameCamera's distance, pitch and yaw at trigger. Each update evaluates m_curve
 * at the elapsed fraction of m_duration and lerps from the recorded values toward the configured
 * ones. OnStop puts the recorded values back. Pitch and yaw take part only when their flags are
 * set.
 */
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("相机参数", false)]
    public class CameraParamEvent : ActEvent
    {
        /// <summary>
        /// By default the curve rises from 0 to 1 by 0.1, holds until 0.9, then falls back to 0, so
        /// the camera moves out and returns within the event.
        /// </summary>
        [Show("变化曲线")]
        public AnimationCurve m_curve = new AnimationCurve(new Keyframe(0, 0f), new Keyframe(0.1f, 1f),
            new Keyframe(0.9f, 1f), new Keyframe(1f, 0f));

        [Show("距离")]
        public float m_distance = 20;

        [Show("上下角度变化")]
        public bool m_pitchChange = false;

        [Show("上下角度")]
        public float m_pitchAngle = 30;

        [Show("左右角度变化")]
        public bool m_yawChange = false;

        [Show("左右角度")]
        public float m_yawAngle = 0;

        /// <summary>
        /// Null when there is no main camera or no GameCamera on it; SetProgress and OnStop then do
        /// nothing.
        /// </summary>
        private GameCamera m_camera;

        private float m_oldDistance;

        private float m_oldPitchAngle;

        private float m_oldYawAngle;

        private float m_curTime;

        protected override void OnTrigger()
        {
            if (Camera.main == null)
            {
                return;
            }
            m_camera = Camera.main.GetComponent<GameCamera>();
            if (m_camera == null)
            {
                return;
            }
            m_oldDistance = m_camera.distance;
            m_oldPitchAngle = m_camera.pitchAngle;
            m_oldYawAngle = m_camera.yawAngle;
            m_curTime = 0;
            SetProgress(0);
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            m_curTime += deltaTime;
            // Progress is clamped to 1, so updates after m_duration keep the curve's final value.
            float v = Mathf.Clamp01(m_curTime/m_duration);
            SetProgress(v);
        }

        void SetProgress(float value)
        {
            if (m_camera == null)
            {
                return;
            }
            var t = m_curve.Evaluate(value);
            // Unclamped, so curve values outside 0..1 overshoot; with an old distance of 10 and
            // m_distance 20, t = 0.5 gives 15 and t = 1.2 gives 22.
            m_camera.distance = Mathf.LerpUnclamped(m_oldDistance, m_distance, t);
            if (m_pitchChange)
            {
                m_camera.pitchAngle = Mathf.LerpUnclamped(m_oldPitchAngle, m_pitchAngle, t);
            }
            if (m_yawChange)
            {
                m_camera.yawAngle = Mathf.LerpUnclamped(m_oldYawAngle, m_yawAngle, t);
            }
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);
            if (m_camera != null)
            {
                // Restores the recorded values whatever the curve's final value was, and resets
                // pitch or yaw only if this event changed them.
                m_camera.distance = m_oldDistance;
                if (m_pitchChange)
                {
                    m_camera.pitchAngle = m_oldPitchAngle;
                }
                if (m_yawChange)
                {
                    m_camera.yawAngle = m_oldYawAngle;
                }
                m_camera = null;
            }
        }
    }
}
