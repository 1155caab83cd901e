/*
 * Defines the transfer panel bound to EquipChangeProbCtrl and loaded from the "EquipChangeProb"
 * prefab. It exposes the item views, the left slot list and right candidate list, the cost label
 * and the highlight object that the controller moves. OnInit connects the close, refine and rule
 * buttons to the controller.
 */
using msg;

namespace SoltaDor
{


    

    [PrefabName("EquipChangeProb")]
    [PanelCtrlType(typeof(EquipChangeProbCtrl))]
    public class EquipChangeProbPanel : BasePanel
    {

        /// <summary>
        /// ** 已转换 ** 
        /// 关闭按钮
        /// </summary>
        public UnityEngine.UI.Button m_closeBtn;

        /// <summary>
        /// 洗练按钮
        /// </summary>
        public UnityEngine.UI.Button btnRefine;
        public UnityEngine.UI.Button btnRule;
        public UnityEngine.UI.Text labShell;
        public EquipItem leftEquip;
        public EquipItem rightEquip;
        /// <summary>
        /// The left list holds the selectable slots, padded to six. The right list holds the
        /// candidates that imgSelect steps across during the spin.
        /// </summary>
        public UIList lstLeftProps;
        public UIList lstRightProps;
        public UnityEngine.UI.Text labLeftName;
        public UnityEngine.UI.Text labRightName;

        public EquipProb leftProb;
        public EquipProb rightProb;

        public UnityEngine.GameObject imgSelect;
        public UnityEngine.GameObject goBtnEffect;

        [PanelTextAttr(158)]
        public UnityEngine.UI.Text title;

        [PanelTextAttr(169)]
        public UnityEngine.UI.Text btnTxt;

        public EquipChangeProbPanel()
        {
            
        }
        protected override void OnInit()
        {
            base.OnInit();
            // Each button is hooked up only when the prefab assigns it. Close goes straight to the
            // controller's ClosePanel.
            var LuaSelf = m_ctrl as EquipChangeProbCtrl;
            
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(LuaSelf.ClosePanel);
            }

            if (btnRefine != null)
            {
                btnRefine.onClick.AddListener(LuaSelf.OnRefineClick);
            }
            if (btnRule != null)
            {
                btnRule.onClick.AddListener(LuaSelf.OnRuleClick);
            }
        }
    }
}
