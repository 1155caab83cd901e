/*
 * Points the main GameCamera at a transform chosen by m_type and puts the previous target back on
 * stop. For None, the target is a temporary object placed at the owner's position and rotation,
 * which is destroyed on stop.
 */
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("相机目标", false)]
    public class CameraTargetEvent : ActEvent
    {
        public enum TargetType
        {
            None,
            Self,
            Target,
        }

        [Show("目标类型")]
        public TargetType m_type;

        private GameCamera m_camera;

        /// <summary>
        /// The target in place before trigger; OnStop assigns it back.
        /// </summary>
        private Transform m_oldTarget;

        private GameObject m_lockTargetGo;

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
            m_oldTarget = m_camera.targetTransform;
            Transform targetTrans = null;
            switch (m_type)
            {
                case TargetType.None:
                    // The new object is not parented to the owner, so the camera stays on the
                    // owner's pose at trigger time instead of following it.
                    m_lockTargetGo = new GameObject("LockTarget");
                    targetTrans = m_lockTargetGo.transform;
                    var parent = m_actObj.Owner.transform;
                    targetTrans.position = parent.position;   //start point 
                    targetTrans.rotation = parent.rotation;
                    break;
                case TargetType.Self:
                    targetTrans = m_actObj.Owner.transform;
                    break;
                case TargetType.Target:
                    // With an empty target list, targetTrans stays null and the camera is given a
                    // null target.
                    if (m_actObj.TargetList.Count > 0)
                    {
                        targetTrans = m_actObj.TargetList[0].transform;
                    }
                    break;
            }
            m_camera.targetTransform = targetTrans;
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);
            if (m_camera != null)
            {
                m_camera.targetTransform = m_oldTarget;
                m_camera = null;
            }
            if (m_lockTargetGo != null)
            {
                // Destroyed after the camera's target is restored, so the camera is never left
                // pointing at it.
                Object.Destroy(m_lockTargetGo);
                m_lockTargetGo = null;
            }
        }
    }
}
