/*
 * On enable, saves the camera's culling mask, clear flags and background colour, then sets it to
 * render no layers and clear to solid black; on disable it writes the saved values back.
 */
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// While enabled, the camera on this object draws nothing but a black screen; disabling it
    /// restores the camera's settings.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class SetCameraBlack : MonoBehaviour
    {
        private Camera              m_camera;
        private int                 m_oldCullingMask;
        private CameraClearFlags    m_oldClearFlags;
        private Color               m_oldBackgroundColor;

        void OnEnable()
        {
            m_camera = GetComponent<Camera>();
            if (m_camera == null)
            {
                return;
            }

            // Saved before overwriting, since OnDisable restores from these fields; anything
            // changed on the camera while this is enabled is lost on disable.
            m_oldCullingMask = m_camera.cullingMask;
            m_oldClearFlags = m_camera.clearFlags;
            m_oldBackgroundColor = m_camera.backgroundColor;

            // A mask of 0 selects no layers, so only the solid black clear is drawn.
            m_camera.cullingMask = 0;
            m_camera.clearFlags = CameraClearFlags.SolidColor;
            m_camera.backgroundColor = Color.black;
        }

        void OnDisable()
        {
            if (m_camera == null)
            {
                return;
            }

            m_camera.cullingMask = m_oldCullingMask;
            m_camera.clearFlags = m_oldClearFlags;
            m_camera.backgroundColor = m_oldBackgroundColor;
        }
    }
}
