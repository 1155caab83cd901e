/*
 * Panel for the weapon tree prefab, bound to WeaponTreeCtrl by its attributes. It exposes two
 * weapon lists, and on init it wires the close button to the controller when the button is
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;
using UniCore;

namespace SoltaDor
{
    [PrefabName("WeaponTree")]
    [PanelCtrlType(typeof(WeaponTreeCtrl))]
    public class WeaponTreePanel : BasePanel
    {
        public Button m_closeBtn;
        public UIList lstWeaponType1;
        public UIList lstWeaponType2;

        protected override void OnInit()
        {
            base.OnInit();

            WeaponTreeCtrl ctrl = m_ctrl as WeaponTreeCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
        }
    }
}
