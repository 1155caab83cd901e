//--------------------------------------------------------------------------------
// 游戏中技能按钮-神力
//--------------------------------------------------------------------------------
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class GodFinalSkillButton : SkillButton
    {
        private int m_limitNum;
        
        /// <summary>
        /// The button is usable only while the base conditions hold and at least one final-skill
        /// use remains. A limit of 0 disables it.
        /// </summary>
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

            SetLimitNum();
        }

        public override void OnSkillUsed()
        {
            base.OnSkillUsed();

            SetLimitNum();
        }

        /// <summary>
        /// Reads the remaining use count from the PlayerObject stored under PlayerModel's BattleID,
        /// then refreshes the button so IsButtonUsable uses the new count. It runs after SetSkill
        /// and after each use.
        /// </summary>
        private void SetLimitNum()
        {
            var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;

            m_limitNum = player.GodFinalSkillLimitNum;

            ResetButtonStatus();
        }
    }
}
