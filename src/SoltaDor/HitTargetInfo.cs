using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// Battle HUD bar of the unit the local player last hit: its name and HP. Hidden until a hit
    /// and when the target's HP reaches 0.
    /// </summary>
    public class HitTargetInfo : MonoBehaviour
    {
        public Text m_nameLb;
        public Slider m_hpSlider;

        private long m_targetId;

        public void ResetShow()
        {
            m_targetId = 0;
            gameObject.SetActive(false);
        }

        public void Init(long id, int hpCur, int hpOld)
        {
            var unit = StageObject.Instance.GetWorldObject(id) as UnitObject;
            if (unit == null || hpCur <= 0)
            {
                ResetShow();
                return;
            }
            gameObject.SetActive(true);
            if (m_targetId != id)
            {
                m_targetId = id;
                var monster = unit as MonsterObject;
                if (m_nameLb != null)
                {
                    m_nameLb.text = (monster != null && monster.CfgMonster != null) ? monster.CfgMonster.name : string.Empty;
                }
            }
            if (m_hpSlider != null)
            {
                int hpMax = unit.Prop.GetProp("HpMax");
                m_hpSlider.value = hpMax > 0 ? Mathf.Clamp01((float)hpCur / hpMax) : 0f;
            }
        }
    }
}
