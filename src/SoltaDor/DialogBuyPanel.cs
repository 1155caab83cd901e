/*
 * Binds the buy dialog's buttons to DialogBuyCtrl when the panel initialises and unbinds them when
 * it is torn down. The close and cancel buttons both go to OnCancelClick and confirm goes to
 * OnConfirmClick; each unassigned button is skipped in both directions.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 购买弹框: what is bought, its gold price and two lines of text, with confirm and cancel.
    /// </summary>
    [PrefabName("DialogBuy")]
    [PanelCtrlType(typeof(DialogBuyCtrl))]
    public class DialogBuyPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text m_title;
        public Text m_message;
        public Text m_gold;
        public Text m_msgBuy;
        public Text m_msg2;
        public Button m_confirmBtn;
        public Button m_cancelBtn;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as DialogBuyCtrl;
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.OnCancelClick);
            if (m_confirmBtn != null)
                m_confirmBtn.onClick.AddListener(ctrl.OnConfirmClick);
            if (m_cancelBtn != null)
                m_cancelBtn.onClick.AddListener(ctrl.OnCancelClick);
            Layer = PanelLayer.Top;
        }

        protected override void OnDeInit()
        {
            // RemoveListener needs delegates equal to those OnInit added; method-group delegates
            // on the same controller instance compare equal, so the lookup finds them.
            var ctrl = m_ctrl as DialogBuyCtrl;
            base.OnDeInit();
            if (m_closeBtn != null)
                m_closeBtn.onClick.RemoveListener(ctrl.OnCancelClick);
            if (m_confirmBtn != null)
                m_confirmBtn.onClick.RemoveListener(ctrl.OnConfirmClick);
            if (m_cancelBtn != null)
                m_cancelBtn.onClick.RemoveListener(ctrl.OnCancelClick);
        }
    }
}
