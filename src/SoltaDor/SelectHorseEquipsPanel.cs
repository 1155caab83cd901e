/*
 * View for the equipment picker, loaded from the SelectHorseEquips prefab with
 * SelectHorseEquipsCtrl behind it. OnInit wires the close button to ClosePanel, the confirm button
 * to OnConfirmClick and the tip button to OpenTip, each only when assigned. The controller fills
 * lstAllEquips.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("SelectHorseEquips")]
    [PanelCtrlType(typeof(SelectHorseEquipsCtrl))]
    public class SelectHorseEquipsPanel : BasePanel
    {
        public Button m_closeBtn;
        public Button m_getTip;
        public Button btnConfirm;
        public UIList lstAllEquips;

        [PanelTextAttr(19524)]
        public Text txtSTitle;

        [PanelTextAttr(205)]
        public Text m_txtGetTip;

        [PanelTextAttr(28)]
        public Text txtSConfirm;

        [PanelTextAttr(19525)]
        public Text txtSConfirmTip;

        /// <summary>
        /// No layer is set here; SelectHorseEquipsCtrl.Init sets SecWindow.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            var ctrl = m_ctrl as SelectHorseEquipsCtrl;

            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }

            if (btnConfirm != null)
            {
                btnConfirm.onClick.AddListener(ctrl.OnConfirmClick);
            }

            if (m_getTip != null)
            {
                m_getTip.onClick.AddListener(OpenTip);
            }
        }

        /// <summary>
        /// 打开tip
        /// </summary>
        private void OpenTip()
        {
            // The value 9998 is passed to ResourceGetPanel as its open data.
            PanelManager.Instance.Open<ResourceGetPanel>(9998);
        }
    }
}
