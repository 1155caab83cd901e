using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 时空之龙, opened by its NPC or a teleport button.
    /// </summary>
    [PrefabName("TimeDragon")]
    public class TimeDragonPanel : BasePanel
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
