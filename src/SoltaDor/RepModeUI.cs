using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// Battle HUD part of a dungeon: the wave count and the boss HP bar, shown while a boss is
    /// hurt and hidden when it dies.
    /// </summary>
    public class RepModeUI : MonoBehaviour
    {
        public GameObject m_waveGo;
        public Text m_waveLb;
        public GameObject m_bossGo;
        public Text m_bossNameLb;
        public Slider m_bossHpSlider;

        public void Init()
        {
            if (m_waveGo != null)
            {
                m_waveGo.SetActive(false);
            }
            if (m_bossGo != null)
            {
                m_bossGo.SetActive(false);
            }
        }

        /// <summary>
        /// waveIndex counts from 1: the second of three waves shows "2/3".
        /// </summary>
        public void SetWaveInfo(int waveIndex, int waveTotal)
        {
            if (m_waveGo != null)
            {
                m_waveGo.SetActive(waveTotal > 0);
            }
            if (m_waveLb != null)
            {
                m_waveLb.text = string.Format("{0}/{1}", waveIndex, waveTotal);
            }
        }

        public void OnUnitHpChange(long id, int hpCur)
        {
            var monster = StageObject.Instance.GetWorldObject(id) as MonsterObject;
            if (monster == null || monster.CfgMonster == null || monster.CfgMonster.type != (int)MonsterType.Boss)
            {
                return;
            }
            if (m_bossGo != null)
            {
                m_bossGo.SetActive(hpCur > 0);
            }
            if (m_bossNameLb != null)
            {
                m_bossNameLb.text = monster.CfgMonster.name;
            }
            if (m_bossHpSlider != null)
            {
                int hpMax = monster.Prop.GetProp("HpMax");
                m_bossHpSlider.value = hpMax > 0 ? Mathf.Clamp01((float)hpCur / hpMax) : 0f;
            }
        }
    }
}
