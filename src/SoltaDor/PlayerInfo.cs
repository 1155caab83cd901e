using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// Battle HUD head of the local player: name and HP bar.
    /// </summary>
    public class PlayerInfo : MonoBehaviour
    {
        public Text m_nameLb;
        public Slider m_hpSlider;
        public Text m_hpLb;

        public void SetPlayerName(string name)
        {
            if (m_nameLb != null)
            {
                m_nameLb.text = name;
            }
        }

        public void InitPlayerHp(int hpCur, int hpMax)
        {
            SetPlayerHp(hpCur, hpMax);
        }

        public void SetPlayerHp(int hpCur, int hpMax)
        {
            if (m_hpSlider != null)
            {
                // 300 of 1000 fills 0.3 of the bar; no max gives an empty bar.
                m_hpSlider.value = hpMax > 0 ? Mathf.Clamp01((float)hpCur / hpMax) : 0f;
            }
            if (m_hpLb != null)
            {
                m_hpLb.text = string.Format("{0}/{1}", hpCur, hpMax);
            }
        }
    }
}
