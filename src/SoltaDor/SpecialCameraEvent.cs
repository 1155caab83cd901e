/*
 * Adds a second camera under the main camera that draws only the chosen layers, and removes those
 * layers from the main camera while the event runs. A static flag lets only one such camera exist
 * at a time, and OnStop destroys it and restores the main camera's saved culling mask.
 */
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("特殊相机", false)]
    public class SpecialCameraEvent : ActEvent
    {
        private GameObject  m_cameraGo;
        private int         m_oldMainCameraCulling;

        [Show("Culling Mask")]
        public LayerMask    m_layer;

        /// <summary>
        /// Shared by all instances, so a second trigger is ignored while another instance's camera
        /// is active.
        /// </summary>
        private static bool s_trigger = false;

        protected override void OnTrigger()
        {
            var mainCamera = Camera.main;
            if (mainCamera == null || s_trigger)
            {
                return;
            }

            s_trigger = true;

            m_cameraGo = new GameObject("SpecialCamera");
            m_cameraGo.transform.SetParent(mainCamera.transform, false);

            var camera = m_cameraGo.AddComponent<Camera>();
            // Clearing depth only keeps the main camera's image, and depth +2 makes this camera
            // draw after it, on top.
            camera.clearFlags = CameraClearFlags.Depth;
            camera.cullingMask = m_layer.value;
            camera.orthographic = false;
            camera.fieldOfView = mainCamera.fieldOfView;
            camera.nearClipPlane = mainCamera.nearClipPlane;
            camera.farClipPlane = mainCamera.farClipPlane;
            camera.depth = mainCamera.depth + 2;

            var matcher = m_cameraGo.AddComponent<MatchCameraParam>();
            matcher.m_targetCamera = mainCamera;

            m_oldMainCameraCulling = mainCamera.cullingMask;
            // Removes the special layers from the main camera, so they are drawn only once: mask
            // 0b1111 with layer 0b0100 gives 0b1011.
            mainCamera.cullingMask = mainCamera.cullingMask & (~m_layer.value);
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);

            // Instances that returned early from OnTrigger never set m_cameraGo, so they leave the
            // flag and mask untouched.
            if (object.ReferenceEquals(m_cameraGo, null))
            {
                return;
            }

            // Unity's overloaded null check skips Destroy when the object was already destroyed,
            // for example together with its parent camera.
            if (m_cameraGo != null)
            {
                GameObject.Destroy(m_cameraGo);
            }
            m_cameraGo = null;

            var mainCamera = Camera.main;
            if (mainCamera != null)
            {
                mainCamera.cullingMask = m_oldMainCameraCulling;
            }

            s_trigger = false;
        }
    }
}
