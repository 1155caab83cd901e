using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Follow camera on the scene camera: each frame it looks at targetTransform (plus
    /// targetOffset) from distance away, turned pitchAngle down and yawAngle around; with isSmooth
    /// it glides to that spot instead of jumping.
    /// </summary>
    public class GameCamera : MonoBehaviour
    {
        public Transform targetTransform;
        public Vector3 targetOffset;
        public float distance = 10f;
        public float pitchAngle = 30f;
        public float yawAngle = 0f;
        public bool isSmooth = false;

        private const float SmoothTime = 0.2f;
        private Vector3 m_velocity;

        private void LateUpdate()
        {
            if (targetTransform == null)
            {
                return;
            }
            Quaternion rotation = Quaternion.Euler(pitchAngle, yawAngle, 0f);
            Vector3 position = targetTransform.position + targetOffset - rotation * Vector3.forward * distance;
            if (isSmooth)
            {
                position = Vector3.SmoothDamp(transform.position, position, ref m_velocity, SmoothTime);
            }
            else
            {
                m_velocity = Vector3.zero;
            }
            transform.position = position;
            transform.rotation = rotation;
        }
    }
}
