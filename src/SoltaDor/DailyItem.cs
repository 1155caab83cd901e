using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// One row of the town's daily list (the "Cell" DailyEventModel fills DailyData for): name,
    /// the two content lines and the recommend mark; a timed event's countdown runs in its second
    /// line. A tap walks to its NPC.
    /// </summary>
    public class DailyItem : UIListItem
    {
        public Text m_name;
        public Text m_content1;
        public Text m_content2;
        public GameObject m_jian;

        private DailyData m_data;

        public override void UpdateData(object data)
        {
            m_data = data as DailyData;
            m_name.text = m_data.name;
            m_content1.text = m_data.str1 + m_data.info1;
            m_content1.color = m_data.Info1Color;
            m_content2.text = m_data.str2 + m_data.info2;
            m_content2.color = m_data.Info2Color;
            m_jian.SetActive(m_data.HasJian);
        }

        void Update()
        {
            if (m_data == null || !m_data.HasTime)
                return;
            m_content2.text = m_data.str2 + LotteryModel.Instance.TimerToString(DailyEventModule.Instance.GetTypeTime(m_data.sn));
        }

        public void OnClick()
        {
            if (m_data == null)
                return;
            DailyEventModule.Instance.NpcPathFinding(m_data);
        }
    }
}
