using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Root of the horse stable scene. Each child is one horse slot, in horse order; the camera
    /// pans along m_trackTrans.
    /// </summary>
    public class HorseSceneInfo : MonoBehaviour
    {
        // 相机轨道
        public Transform m_trackTrans;

        public float m_swipeSpeed = 0.01f;
        public float m_scaleSpeed = 0.01f;
        public float m_zoomInMinDist;
        public float m_zoomOutMaxDist;

        // 拉近
        public float m_distanceNear;
        public float m_pitchAngleNear;
        public Vector3 m_offsetNear;
        public float m_timeNear;
        public AnimationCurve m_curveNear = AnimationCurve.Linear(0, 0, 1, 1);

        // 拉远
        public float m_distanceFar;
        public float m_pitchAngleFar;
        public Vector3 m_offsetFar;
        public float m_timeFar;
        public AnimationCurve m_curveFar = AnimationCurve.Linear(0, 0, 1, 1);

        // 景深: camera distance range mapped onto the focus values
        public float m_minCameraDistance;
        public float m_maxCameraDistance;
        public float m_minFocusDistance;
        public float m_maxFocusDistance;
        public float m_minAperture;
        public float m_maxAperture;
        public float m_minFocalLength;
        public float m_maxFocalLength;
    }
}
