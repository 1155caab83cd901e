/*
 * Skill picker controller. OnPanelShow takes a deploy index and a slot index, then walks cloak
 * transform configs from the player's current cloak sn down to 1. It lists each config that grants
 * a skill. A SelectSkillSelect message, listened for between Init and DeInit, closes the panel.
 */
using msg;
using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// 选择佩戴战法
    /// </summary>
    public class SelectSkillCtrl: BaseCtrl
    {
		SelectSkillPanel m_panel;
		int m_deployIdx;
		int m_Idx;
		public override void Init()
		{
			base.Init();
			m_panel = Panel as SelectSkillPanel;
			m_panel.Layer = PanelLayer.SubWindow;
			Messenger<int,int,int>.AddListener((int)MM.SelectSkillSelect, OnSkillSelectClick);
		}

        private void OnSkillSelectClick(int arg1, int arg2, int arg3)
        {
			ClosePanel();
		}

        public override void DeInit()
		{
			base.DeInit();
			Messenger<int,int,int>.RemoveListener((int)MM.SelectSkillSelect, OnSkillSelectClick);
		}

		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);
			int[] _nums = data as int[];
			// A non-array or an array with fewer than two values returns early and leaves the list
			// unchanged.
			if (null == _nums || _nums.Length < 2)
				return;
			m_deployIdx = _nums[0];
			m_Idx = _nums[1];

			int max = MedalModel.Instance.CloakInfo.sn;
			List<SelectSkillItemData> _lst = new List<SelectSkillItemData>();
			// Counts down, so the list runs from highest sn to lowest. With sn 4 it checks 4, 3, 2
			// and 1; with sn 0 or less, the list is empty.
			for (; max > 0; max--)
			{
				var infoSk = ConfCloakTransform.Get(max);
				if (infoSk != null && infoSk.skillSn > 0)
				{
					SelectSkillItemData _data = new SelectSkillItemData();
					_data.deployIdx = m_deployIdx;
					_data.Idx = m_Idx;
					_data.skillSn = infoSk.skillSn;
					_data.cfgCloakT = infoSk;
					_lst.Add(_data);
                }
			}
			m_panel.lstAllSkills.UpdateData(_lst);
		}
    }
}
