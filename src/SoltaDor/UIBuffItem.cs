using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// One buff of the battle HUD's buff list: its icon, its stack count when above 1, and a mask
    /// that fills as the buff's time runs out. Each widget is optional in the prefab.
    /// </summary>
    public class UIBuffItem : UIListItem
    {
        public Image m_imgIcon;
        public Image m_imgTimeMask;
        public Text m_txtNum;

        private UnitBuff m_buff;

        public override void UpdateData(object data)
        {
            m_buff = data as UnitBuff;
            gameObject.SetActive(m_buff != null);
            if (m_buff == null)
            {
                return;
            }
            if (m_imgIcon != null)
            {
                ImageLoader.LoadSprite(m_buff.CfgBuff.icon, m_imgIcon);
            }
            if (m_txtNum != null)
            {
                m_txtNum.gameObject.SetActive(m_buff.MultiNum > 1);
                m_txtNum.text = m_buff.MultiNum.ToString();
            }
            UpdateTime();
        }

        private void Update()
        {
            UpdateTime();
        }

        private void UpdateTime()
        {
            if (m_buff != null && m_imgTimeMask != null)
            {
                m_imgTimeMask.fillAmount = (float)m_buff.GetTimePct();
            }
        }
    }
}
