using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 任务节点, opened after a quest dungeon or from the area map.
    /// </summary>
    [PrefabName("Nodes")]
    public class NodesPanel : BasePanel
    {
        public Button m_closeBtn;

        protected override void OnInit()
        {
            base.OnInit();
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(OnCloseClick);
        }

        private void OnCloseClick()
        {
            Singleton<PanelManager>.Instance.Close(GetType());
        }
    }
}
