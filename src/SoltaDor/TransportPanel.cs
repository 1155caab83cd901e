/*
 * View for the transport panel: OnInit sets the title from system message 66 and binds the close
 * button to TransportCtrl, and OnDeInit removes that same listener.
 */
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("Transport")]
    [PanelCtrlType(typeof(TransportCtrl))]
    public class TransportPanel : BasePanel
    {

        public Button m_closeBtn;
        public Text m_title;
        public Text m_info;
        public UIList m_uilist;

        protected override void OnInit()
        {
            SysMsgManager.SetText(m_title, 66);
            base.OnInit();
            var ctrl = m_ctrl as TransportCtrl;

            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();

            // The same controller instance and method form an equal delegate, so the removal below
            // undoes the subscription made in OnInit.
            var ctrl = m_ctrl as TransportCtrl;

            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
            }
        }
    }
}
