/*
 * Turns the object toward the main camera, or away from it when m_face is false, optionally
 * keeping it upright when m_vertical is set. Update re-caches Camera.main when the cached camera
 * is gone or inactive. It recomputes rotation only when the object's or the camera's forward has
 * changed since the last UpdateRotation.
 */
using UnityEngine;

namespace SoltaDor
{
    public class Billboard : MonoBehaviour
    {
        public bool m_face = true;
        public bool m_vertical = false;

        private Transform m_trans;
        private Transform m_camTrans;
        /// <summary>
        /// Forwards saved by UpdateRotation; comparing against them avoids rewriting the rotation
        /// when neither side has turned.
        /// </summary>
        private Vector3 m_lastForward;
        private Vector3 m_lastCameraForward;

        private void Start()
        {
            m_trans = transform;
            if (Camera.main != null)
            {
                m_camTrans = Camera.main.transform;
            }
            UpdateRotation();
        }

        private void Update()
        {
            if (m_camTrans == null || !m_camTrans.gameObject.activeInHierarchy)
            {
                // Only when the Camera.main has changed will run here;
                if (Camera.main != null)
                {
                    m_camTrans = Camera.main.transform;
                }
                if (m_camTrans == null)
                {
                    return;
                }
            }
            if(m_lastForward != m_trans.forward || m_lastCameraForward != m_camTrans.forward)
            {
                UpdateRotation();
            }
        }

        private void UpdateRotation()
        {
            if (m_camTrans == null)
            {
                return;
            }
            if (m_vertical)
            {
                Vector3 forward = m_face ? -m_camTrans.forward : m_camTrans.forward;
                // Dropping y keeps the object upright, so it turns only about the vertical axis.
                forward.y = 0;
                m_trans.forward = forward;
            }
            else
            {
                // With m_face true the object's forward points back toward the camera, so its
                // front side is what the camera sees.
                m_trans.forward = m_face ? -m_camTrans.forward : m_camTrans.forward;
            }
            m_lastForward = m_trans.forward;
            m_lastCameraForward = m_camTrans.forward;
        }
    }
}
