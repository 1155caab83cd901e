/*
 * Declares the box description panel. The attributes bind it to BoxDescCtrl and its prefab, and
 * OnInit places it on the secondary window layer and wires the close and claim buttons to the
 * controller, skipping any button not assigned in the prefab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PanelCtrlType(typeof(BoxDescCtrl))]
    [PrefabName("BoxDesc")]
	public class BoxDescPanel : BasePanel
    {
        public Button m_closeBtn;
        public UIList list;
        public Image m_icon;
        public Text m_title;
        public Text m_miniTxt;
        public Text m_info;
        public Button m_getAward;
        public GameObject m_btnObj;

        [PanelTextAttr(18052)]
        public Text m_boxwarnTxt;

        [PanelTextAttr(18050)]
        public Text m_getBtn;
        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.SecWindow;
            var ctrl = m_ctrl as BoxDescCtrl;
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
            if (m_getAward)
            {
                m_getAward.onClick.AddListener(ctrl.GetAwardBtn);
            }
        }

    }
}
