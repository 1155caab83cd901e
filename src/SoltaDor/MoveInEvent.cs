/*
 * Slides the act owner from m_distance behind its position back to where it stood, along its
 * forward axis over the event duration, optionally snapping to ground height, and places it
 * exactly at the end point on stop.
 */
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("移动进来", false)]
    public class MoveInEvent : ActEvent
    {
        [Show("距离")]
        public float m_distance = 10F;

        [Show("曲线")]
        public AnimationCurve m_curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

        [Show("校正高度")]
        public bool m_correctHeight = true;

        private float m_curTime;
        private Vector3 m_startPos;
        private Vector3 m_endPos;
        private Transform m_transform;

        protected override void OnTrigger()
        {
            m_transform = m_actObj.Owner.transform;
            m_endPos = m_transform.position;
            // E.g. standing at (0, 0, 0) facing +z with distance 10, the start is (0, 0, -10), and
            // the owner is moved there at once.
            m_startPos = m_endPos - m_transform.forward * m_distance;
            m_curTime = 0f;
            m_transform.position = m_startPos;
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            m_curTime += deltaTime;
            var p = Mathf.Clamp01(m_curTime / m_duration);
            var pos = Vector3.Lerp(m_startPos, m_endPos, m_curve.Evaluate(p));

            // With correction on, each frame's y is replaced by the ground height at that x and z,
            // so the owner follows the terrain instead of the straight line between the two
            // points.
            if (m_correctHeight && (SceneModule.Instance != null))
            {
                pos.y = SceneModule.Instance.GetGroundHeight(pos.x, pos.z);
            }

            m_transform.position = pos;
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);
            // Snapping to the end point means an interrupted slide still leaves the owner at its
            // original position.
            m_transform.position = m_endPos;
            m_transform = null;
        }
    }
}
