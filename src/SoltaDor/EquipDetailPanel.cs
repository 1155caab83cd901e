/*
 * Defines the equipment detail panel bound to EquipDetailCtrl and loaded from the "EquipDetail"
 * prefab. It holds the background transform under which the controller arranges EquipTips views,
 * the suit tips, and labels filled from numbered text entries. OnInit wires the close button, and
 * OnSetText fills four labels that are not covered by attributes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    
    [PanelCtrlType(typeof(EquipDetailCtrl))]
    [PrefabName("EquipDetail")]
    public class EquipDetailPanel:BasePanel
    {

        /// <summary>
        /// ** 已转换 ** 
        /// 关闭按钮
        /// </summary>
        public UnityEngine.UI.Button m_closeBtn;


        /// <summary>
        /// Parent of the tips views. Child 0 is the template that EquipDetailCtrl clones, and child
        /// 2 is the comparison tip it adds.
        /// </summary>
        public UnityEngine.Transform background;

        public EquipTips equipTips;

        public SuitTips suitTips;


        /// <summary>
        /// 装备
        /// </summary>
        [PanelTextAttr(159)]
        public UnityEngine.UI.Text m_euqip;

        /// <summary>
        /// 强化
        /// </summary>
        [PanelTextAttr(160)]
        public UnityEngine.UI.Text m_intensify;

        /// <summary>
        /// 分解
        /// </summary>
        [PanelTextAttr(161)]
        public UnityEngine.UI.Text m_reslove;

        /// <summary>
        /// 转换
        /// </summary>
        [PanelTextAttr(162)]
        public UnityEngine.UI.Text m_tran;

        /// <summary>
        /// 洗练
        /// </summary>
        [PanelTextAttr(163)]
        public UnityEngine.UI.Text m_wash;

        /// <summary>
        /// 需求等级:
        /// </summary>
        [PanelTextAttr(164)]
        public UnityEngine.UI.Text m_needlV;

        /// <summary>
        /// 品质:橙色
        /// </summary>
        [PanelTextAttr(165)]
        public UnityEngine.UI.Text m_quatily;

        /// <summary>
        /// 基础属性
        /// </summary>
        [PanelTextAttr(166)]
        public UnityEngine.UI.Text m_basicAttr;

        /// <summary>
        /// 附加属1-3
        /// </summary>
        [PanelTextAttr(167)]
        public UnityEngine.UI.Text m_addAttr;
        [PanelTextAttr(10510)]
        public UnityEngine.UI.Text m_lock;

        /// <summary>
        /// 拥有
        /// </summary>
        [PanelTextAttr(54)]
        public UnityEngine.UI.Text m_hasAct;

        /// <summary>
        /// 持有
        /// </summary>
        [PanelTextAttr(53)]
        public UnityEngine.UI.Text m_hasEquip;

        public UnityEngine.UI.Text m_jian1;

        public UnityEngine.UI.Text m_jian2;

        public UnityEngine.UI.Text m_jian3;

        public UnityEngine.UI.Text m_jian4;

        public EquipDetailPanel()
        {
            
        }
        protected override void OnInit()
        {
            base.OnInit();
            var LuaSelf = m_ctrl as EquipDetailCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(LuaSelf.ClosePanel);
            }
        }
        public override void OnSetText()
        {
            // Each label gets its count, 3 or 5, followed by system message 187 and two spaces.
            m_jian1.text = 3 + SysMsgManager.GetMsg(187) + "  ";
            m_jian2.text = 5 + SysMsgManager.GetMsg(187) + "  ";
            m_jian3.text = 3 + SysMsgManager.GetMsg(187) + "  ";
            m_jian4.text = 5 + SysMsgManager.GetMsg(187) + "  ";
        }
    }
}
