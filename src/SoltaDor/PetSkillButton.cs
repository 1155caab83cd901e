/*
 * Pet skill button whose remaining uses come from the player object's PetSkillLimitNum. The count
 * is read again after each use and shown as a row of pip objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace SoltaDor
{
	public class PetSkillButton : SkillButton
	{
		public GameObject[] m_skillNumGo;

		private int m_limitNum;//当前可使用次数
        public override bool IsButtonUsable
        {
            get
            {
                return base.IsButtonUsable && m_limitNum > 0;
            }
        }
		public override void SetSkill(UnitSkill skill)
		{
			base.SetSkill(skill);
            UpdateLimitNum();
        }
        public override void OnSkillUsed()
		{
			base.OnSkillUsed();
			// Reads the count again after use so the pips and usability follow the player object's
			// value.
			UpdateLimitNum();
        }

		protected override void ResetButtonStatus()
		{
			base.ResetButtonStatus();
			// Example: a limit of 2 with three pips shows the first two and hides the third. A
			// limit above the array length shows every pip.
			for(var i = 0;i < m_skillNumGo.Length;i++)
			{
				bool isVisible = i < m_limitNum;
				m_skillNumGo[i].SetActive(isVisible);
			}
		}
		//刷新限制使用次数
		private void UpdateLimitNum()
		{
			PlayerObject playerObj = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
            m_limitNum = playerObj.PetSkillLimitNum;
			ResetButtonStatus();
		}
	}
}
