/*
 * Limits the horse special skill to the remaining count held by the player world object.
 * UpdateLimitNum copies that count into the label and the button state, and the button is unusable
 * at zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace SoltaDor
{
	public class HorseSpecialSkillButton : SkillButton
	{
		public Text m_limitNumLb;

		private int m_limitNum;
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
		//刷新限制使用次数
		public void UpdateLimitNum()
		{
			PlayerObject playerObj = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
            // The count is read fresh from the player object on every call; it is not counted down
            // here.
            m_limitNum = playerObj.HorseSpecialSkillLeftCount;
			m_limitNumLb.text = m_limitNum.ToString();
            ResetButtonStatus();
        }
	}
}
