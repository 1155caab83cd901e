using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Camera settings for one horse slot of the stable scene, put on the slot's child under
    /// HorseSceneInfo. A slot without it uses the scene-wide values of HorseSceneInfo.
    /// </summary>
    public class HorsePositionInfo : MonoBehaviour
    {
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
    }
}
