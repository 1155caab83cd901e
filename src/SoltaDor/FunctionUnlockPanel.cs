/*
 * View for the FunctionUnlock prefab, exposing the icon and name widgets. Its close button goes to
 * FunctionUnlockCtrl.OnCloseClick rather than ClosePanel, so the controller's early-click guard
 * applies.
 */
using UnityEngine;
using UnityEngine.UI;
using UniCore;
using msg;

namespace SoltaDor
{
    [PrefabName("FunctionUnlock")]
    [PanelCtrlType(typeof(FunctionUnlockCtrl))]
    public class FunctionUnlockPanel : BasePanel
    {
        public Button m_closeBtn = null;
        public Image imgIcon = null;
        public Text txtName = null;

        protected override void OnInit()
        {
            base.OnInit();

            FunctionUnlockCtrl ctrl = m_ctrl as FunctionUnlockCtrl;

            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.OnCloseClick);
            }
        }
    }
}
