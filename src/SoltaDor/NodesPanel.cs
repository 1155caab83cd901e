using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 任务节点, opened after a quest dungeon or from the area map: the point's current main
    /// quest, whose details (MainTaskPanel) a tap opens.
    /// </summary>
    [PrefabName("Nodes")]
    public class NodesPanel : BasePanel
    {
        public Button m_closeBtn;
        public Button m_taskBtn;
        public Text m_taskName;

        protected override void OnInit()
        {
            base.OnInit();
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(OnCloseClick);
            if (m_taskBtn != null)
                m_taskBtn.onClick.AddListener(OnTaskClick);
        }

        public override void OnSetText()
        {
            base.OnSetText();
            TaskModule.Instance.GetMainId();
            ConfQuest quest = ConfQuest.Get(PlayerTaskModel.Instance.taskNow);
            m_taskBtn.gameObject.SetActive(quest != null);
            m_taskName.text = quest != null ? quest.name : string.Empty;
        }

        private void OnTaskClick()
        {
            Singleton<PanelManager>.Instance.Open<MainTaskPanel>();
        }

        private void OnCloseClick()
        {
            Singleton<PanelManager>.Instance.Close(GetType());
        }
    }
}
