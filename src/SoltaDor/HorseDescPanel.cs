/*
 * Binds the close button to HorseDescCtrl and puts the panel on the SecWindow layer; a missing
 * close button is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 坐骑描述: name, icon and description of the DHorse passed to Open.
    /// </summary>
    [PanelCtrlType(typeof(HorseDescCtrl))]
    [PrefabName("HorseDesc")]
    public class HorseDescPanel : BasePanel
    {
        public Button m_closeBtn;
        public Image imgIcon;
        public Text txtName;
        public Text txtDesc;

        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.SecWindow;
            var ctrl = m_ctrl as HorseDescCtrl;
            if (m_closeBtn != null)
            {
                // Closing goes through the controller's ClosePanel.
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
        }
    }
}
