/*
 * Defines the refine-result panel bound to ChangeProbResultCtrl and loaded from the
 * "ChangeProbResult" prefab. It holds two EquipProb views, a restore button with its jade label
 * and layout, and labels filled from numbered text entries. OnInit connects the buttons to the
 * controller's handlers.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    


    [PanelCtrlType(typeof(ChangeProbResultCtrl))]
    [PrefabName("ChangeProbResult")]
    public class ChangeProbResultPanel : BasePanel
    {
            
        /// <summary>
        /// ** 已转换 ** 
        /// 关闭按钮
        /// </summary>
        public UnityEngine.UI.Button m_closeBtn;

        /// <summary>
        /// 消除属性
        /// </summary>
        public EquipProb equipProp;

        /// <summary>
        /// 保留属性
        /// </summary>
        public EquipProb newEquipProp;

        /// <summary>
        /// 有就更新
        /// </summary>
        public UnityEngine.UI.Button btnRev; public UnityEngine.UI.Text labJade; public UnityEngine.GameObject layRev;

        /// <summary>
        /// 转换结果
        /// </summary>
        [PanelTextAttr(153)]
        public UnityEngine.UI.Text m_title;

        /// <summary>
        /// 消除属性
        /// </summary>
        [PanelTextAttr(154)]
        public UnityEngine.UI.Text m_beganAttr;

        /// <summary>
        /// 保留属性+新属性
        /// </summary>
        [PanelTextAttr(155)]
        public UnityEngine.UI.Text m_afterAttr;

        /// <summary>
        /// 还原
        /// </summary>
        [PanelTextAttr(156)]
        public UnityEngine.UI.Text m_recover;

        /// <summary>
        /// 确定
        /// </summary>
        [PanelTextAttr(157)]
        public UnityEngine.UI.Text m_comfirm;

        public ChangeProbResultPanel()
        {
            
        }
        protected override void OnInit()
        {
            base.OnInit();
            // The controller comes from the PanelCtrlType attribute. Each button is wired only if
            // the prefab assigned it, so a prefab without the restore button still initializes.
            var LuaSelf = m_ctrl as ChangeProbResultCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(LuaSelf.OnCloseClick);
            }
            if (btnRev != null)
            {
                btnRev.onClick.AddListener(LuaSelf.OnRevClick);
            }
        }
	}
}
