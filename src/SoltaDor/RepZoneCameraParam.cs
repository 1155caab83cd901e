using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Camera setting of a rep scene for inside (m_inBattle) or outside a zone fight; OnTrigger
    /// moves the main GameCamera to it, smoothly unless immediately is set.
    /// </summary>
    public class RepZoneCameraParam : MonoBehaviour
    {
        public bool m_inBattle;
        public float m_distance = 10f;
        public float m_pitchAngle = 30f;
        public float m_yawAngle = 0f;

        public void OnTrigger(bool immediately = false)
        {
            if (Camera.main == null)
            {
                return;
            }
            GameCamera camera = Camera.main.GetComponent<GameCamera>();
            if (camera == null)
            {
                return;
            }
            camera.isSmooth = !immediately;
            camera.distance = m_distance;
            camera.pitchAngle = m_pitchAngle;
            camera.yawAngle = m_yawAngle;
        }
    }
}
