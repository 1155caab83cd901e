using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// A monster spawn area of a rep zone. The target area (this transform, radius from its
    /// CapsuleCollider) is where monsters stand; the birth area (m_birthTrans, the target area when
    /// unset) is where a born act starts them. Both are given in world object units (hundredths).
    /// </summary>
    public class RepMonsterBirthInfo : MonoBehaviour
    {
        public Transform m_birthTrans;

        public void GetTargetInfo(out Vector3 position, out float range)
        {
            GetAreaInfo(transform, out position, out range);
        }

        public void GetBirthInfo(out Vector3 position, out float range)
        {
            GetAreaInfo(m_birthTrans != null ? m_birthTrans : transform, out position, out range);
        }

        private static void GetAreaInfo(Transform t, out Vector3 position, out float range)
        {
            position = t.position * BattleConst.PositionMultiple;
            range = 0f;
            CapsuleCollider cc = t.GetComponent<CapsuleCollider>();
            if (cc != null)
            {
                range = cc.radius * t.lossyScale.x * BattleConst.PositionMultiple;
            }
        }
    }
}
