/*
 * View for the FunctionDesc prefab, paired with FunctionDescCtrl by attribute. It exposes the icon
 * and text widgets that the controller fills, and on init routes the close button to the
 * controller's ClosePanel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using UniCore;
using msg;

namespace SoltaDor
{
    [PrefabName("FunctionDesc")]
    [PanelCtrlType(typeof(FunctionDescCtrl))]
    public class FunctionDescPanel : BasePanel
    {
        public Button m_closeBtn = null;
        public Image imgIcon = null;
        public Text txtName = null;
        public Text txtDesc = null;
        public Text txtUnlockDesc = null;

        protected override void OnInit()
        {
            base.OnInit();

            FunctionDescCtrl ctrl = m_ctrl as FunctionDescCtrl;

            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
        }
    }
}
