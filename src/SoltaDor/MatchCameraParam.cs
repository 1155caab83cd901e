using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Keeps the projection of the camera on this object equal to m_targetCamera's, e.g. the 3D UI
    /// camera and the special camera follow the main camera's field of view and clip planes.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class MatchCameraParam : MonoBehaviour
    {
        public Camera m_targetCamera;

        private Camera m_camera;

        void Awake()
        {
            m_camera = GetComponent<Camera>();
        }

        void LateUpdate()
        {
            if (m_targetCamera == null || m_camera == null)
            {
                return;
            }

            m_camera.orthographic = m_targetCamera.orthographic;
            m_camera.orthographicSize = m_targetCamera.orthographicSize;
            m_camera.fieldOfView = m_targetCamera.fieldOfView;
            m_camera.nearClipPlane = m_targetCamera.nearClipPlane;
            m_camera.farClipPlane = m_targetCamera.farClipPlane;
        }
    }
}
