/*
 * Removes buffs from every target without any random roll. Parameters 0, 1 and 2 give the skill
 * sn, the buff sn and the number that are passed to the buff proxy's remove call.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class SkillLogicConsumeBuff : BaseSkillLogic
    {
        private int     m_skillSn;

        private int     m_buffSn;

        private int     m_num;

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);

            m_skillSn = GetIntParam(0);
            m_buffSn = GetIntParam(1);
            m_num = GetIntParam(2);
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            for (int i = 0; i < targetList.Count; i ++)
            {
                UnitObject targetObj = targetList[i];

                UnitBuffProxy.RemoveBuff(targetObj, m_skillSn, m_buffSn, m_num);
            }
        }
    }
}
