/*
 * One row in the skill picker. It shows a skill's icon, cloak icon and name, and marks the slot
 * the skill occupies in the row's deployment. A click on the row assigns the skill to that
 * deployment; a click on the skill button shows skill tips. RegisterEvent must run for clicks to
 * work, and UpdateData must run before a click because both handlers read m_Data.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class SelectSkillItem : UIListItem
    {
        public Image imgCloakIcon;
        public Image imgIcon;
        public Text txtName;
        public Button btnItem;
        public Button btnSkill;

        public GameObject goIdx;
        public Text txtIdx;

        private SelectSkillItemData m_Data;

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            btnItem.onClick.AddListener(OnItemClick);
            btnSkill.onClick.AddListener(OnSkillClick);
        }

        private void OnSkillClick()
        {
            MedalModel.Instance.ShowSkillTips(m_Data.skillSn);
        }

        private void OnItemClick()
        {
            // Broadcasts message 1704 with deployment, row index and skill, then stores the same
            // choice in the player model.
            Messenger<int, int, int>.Broadcast(1704, m_Data.deployIdx, m_Data.Idx, m_Data.skillSn);
            PlayerModel.Instance.SetDeploySkill(m_Data.deployIdx, m_Data.Idx, m_Data.skillSn);
        }

        public override void UpdateData(object data)
        {
            m_Data = data as SelectSkillItemData;
            if (m_Data == null)
                return;

            var conf = ConfSkill.Get(m_Data.skillSn);
            if (conf == null)
                return;

            // Both icons load asynchronously, so the name can appear before them.
            ImageLoader.LoadSpriteAsync(conf.icon, imgIcon, null, false);
            ImageLoader.LoadSpriteAsync(m_Data.cfgCloakT.cloak, imgCloakIcon, null, false);

            txtName.text = conf.name;
            // 找出部署的技能的索引
            var targetDeploy = PlayerModel.Instance.GetDeploy(m_Data.deployIdx, out var isDeployed);

            // Stays -1 when the skill is not deployed. The marker then hides, but its text is
            // still set from message 25030 (25031 + -1). Slot 0 gives 25031, slot 1 gives 25032.
            int index = -1;
            for (int i = 0; i < targetDeploy.skillSn.Count; i++)   
            {
                if (targetDeploy.skillSn[i] == m_Data.skillSn)
                {
                    index = i;
                    break;
                }
            }

            goIdx.SetActive(index != -1);
            txtIdx.text = SysMsgManager.GetMsg(25031 + index);
        }
    }
}
