/*
 * Horse picker panel. It holds the list that SelectHorseCtrl fills and routes its close button to
 * the controller's ClosePanel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 选择武将面板
    /// </summary>
    [PanelCtrlType(typeof(SelectHorseCtrl))]
    [PrefabName("SelectHorse")]
    public class SelectHorsePanel : BasePanel
    {
        public Button m_closeBtn;
        public UIList lstAllHorses;

        [PanelTextAttr(25029)]
        public Text txtTitle;//选择武将

        protected override void OnInit()
        {
            base.OnInit();
            SelectHorseCtrl _ctrl = m_ctrl as SelectHorseCtrl;
            if (null != m_closeBtn)
                m_closeBtn.onClick.AddListener(_ctrl.ClosePanel);
        }
    }
}
