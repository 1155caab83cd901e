/*
 * Fills the daily event panel from DailyEventModel and, when an entry is picked, hands its
 * DailyData to DailyEventModule.NpcPathFinding after closing the panel. OnPanelShow and
 * OnItemClick both read DailyShowList by index, so a click index refers to the same list order the
 * items were labelled with.
 */
using UnityEngine.UI;

namespace SoltaDor
{
    public class DailyEventCtrl : BaseCtrl
    {
        private DailyEventPanel m_panel;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as DailyEventPanel;
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // Called before DailyShowList is read, so the labels reflect the model's state at show
            // time.
            DailyEventModel.Instance.SetTotalDailyItem();
            var list = DailyEventModel.Instance.DailyShowList;
            for (int i = 0; i < m_panel.m_items.Length; i++)
            {
                // Items past the list's end are hidden; e.g. 5 items and 3 entries show items 0 to
                // 2.
                bool show = i < list.Count;
                m_panel.m_items[i].gameObject.SetActive(show);
                if (show)
                {
                    m_panel.m_items[i].GetComponentInChildren<Text>().text = list[i].name;
                }
            }
        }

        public void OnItemClick(int index)
        {
            var list = DailyEventModel.Instance.DailyShowList;
            // An index past the list's end is ignored.
            if (index >= list.Count)
            {
                return;
            }
            DailyData daily = list[index];
            ClosePanel();
            DailyEventModule.Instance.NpcPathFinding(daily);
        }
    }
}
