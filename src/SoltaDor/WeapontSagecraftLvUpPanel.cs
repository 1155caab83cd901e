/*
 * Panel for the sagecraft level-up prefab, bound to WeapontSagecraftLvUpCtrl by its attributes. It
 * holds the icon, name, level text and property list that the controller fills, and on init it
 * wires the close button to the controller when the button is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;
using UniCore;

namespace SoltaDor
{
    [PrefabName("WeapontSagecraftLvUp")]
    [PanelCtrlType(typeof(WeapontSagecraftLvUpCtrl))]
    public class WeapontSagecraftLvUpPanel : BasePanel
    {
        public Button m_closeBtn;
        public Image imgIcon;
        public Text txtName;
        public Text txtLv;
        public UIList lstAllAttr;

        protected override void OnInit()
        {
            base.OnInit();

            WeapontSagecraftLvUpCtrl ctrl = m_ctrl as WeapontSagecraftLvUpCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
        }
    }
}
