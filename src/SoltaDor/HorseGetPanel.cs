/*
 * Holds the widgets of the horse unlock panel, bound to the HorseGet prefab and driven by
 * HorseGetCtrl. OnInit places the panel on the secondary window layer and routes the close and
 * go-to-see buttons to the controller.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PanelCtrlType(typeof(HorseGetCtrl))]
    [PrefabName("HorseGet")]
    public class HorseGetPanel : BasePanel
    {
        public Button m_closeBtn;
        public UIModel m_model;
        public Text m_horseName;
        public Image m_skillImg;
        public Button m_gotoSee;
        public CanvasGroup m_allUi;

        [PanelTextAttr(157)] public Text m_confirm;
        [PanelTextAttr(18053)] public Text m_gotoseeTxt;

        protected override void OnInit()
        {
            base.OnInit();

            var ctrl = m_ctrl as HorseGetCtrl;
            Layer = PanelLayer.SecWindow;

            // Each button is wired only when it is assigned.
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.OnCloseClick);
            }

            if (m_gotoSee)
            {
                m_gotoSee.onClick.AddListener(ctrl.GotoHorsePanel);
            }
        }
    }
}
