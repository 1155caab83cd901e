/*
 * View for the horse skill popup, loaded from the HorseSkillDesc prefab. HorseSkillDescCtrl writes
 * its icon, name, level and description texts. The PanelTextAttr fields carry fixed label texts by
 * id. OnInit only hooks an assigned close button to ClosePanel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("HorseSkillDesc")]
    [PanelCtrlType(typeof(HorseSkillDescCtrl))]
    public class HorseSkillDescPanel : BasePanel
    {
        public Button m_closeBtn;

        public Image imgIcon;
        public Text txtName;
        public Text txtLv;
        public Text txtSkillDesc;
        public Text txtPassiveSkillDesc;
        public Text txtNextSkillDesc;
        public Text txtNextPassiveSkillDesc;

        [PanelTextAttr(19522)]
        public Text txtSkill;

        [PanelTextAttr(19523)]
        public Text txtPassiveSkill;

        [PanelTextAttr(16091)]
        public Text txtNext;

        /// <summary>
        /// Reuses txtSkill's label id, as txtNextPassiveSkill reuses txtPassiveSkill's.
        /// </summary>
        [PanelTextAttr(19522)]
        public Text txtNextSkill;

        [PanelTextAttr(19523)]
        public Text txtNextPassiveSkill;

        protected override void OnInit()
        {
            base.OnInit();

            var ctrl = this.m_ctrl as HorseSkillDescCtrl;

            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
        }
    }
}
