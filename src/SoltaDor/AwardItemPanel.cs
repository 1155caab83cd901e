/*
 * Quest reward popup view built from the TaskAwardItem prefab and layered above windows. Its close
 * button calls the controller's ClosePanel, and m_awards supplies the slots that SetAward fills.
 */
namespace SoltaDor
{
    using UnityEngine;
    using UnityEngine.UI;

    [PrefabName("TaskAwardItem"), PanelCtrlType(typeof(AwardItemCtrl))]
    public class AwardItemPanel : BasePanel
    {
        public Button m_closeBtn;
        public RectTransform m_bg;
        public GameObject[] m_awards;
        public Text m_titleText;

        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.AboveWindow;
            AwardItemCtrl ctrl = m_ctrl as AwardItemCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
        }
    }
}
