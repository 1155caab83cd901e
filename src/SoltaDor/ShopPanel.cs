using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 商店, opened by a shop NPC (data: its ConfNpc).
    /// </summary>
    [PrefabName("Shop")]
    public class ShopPanel : BasePanel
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
