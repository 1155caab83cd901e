/*
 * Gives the caster blood balls when the hit has at least one target. The config is looked up by
 * the skill's sn and parameter 0, and parameter 1 is how many balls are given.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class SkillLogicCreateBloodBall : BaseSkillLogic
    {
        private ConfSkillBloodBall      m_cfgBloodBall;

        private int                     m_createNum;

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);
            m_cfgBloodBall = ConfSkillBloodBall.Get(skill.CfgSkill.sn, GetIntParam(0));
            m_createNum = GetIntParam(1);
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            if (m_cfgBloodBall == null)
            {
                return;
            }
            // Targets only decide whether the effect runs; the balls go to the caster.
            if (targetList == null || targetList.Count == 0)
            {
                return;
            }

            UnitObject unitObject = m_skill.Caster;
            if (unitObject == null)
            {
                return;
            }
            List<BloodBall> bloodBallList = unitObject.BloodBallList;
            bool merge = false;
            // If the caster already holds a ball with this config's sn, the number is added to the
            // first match and the search stops. Only when there is no match is a new ball created
            // and added to the caster.
            for (int i = 0; i < bloodBallList.Count; i ++)
            {
                BloodBall bloodBall = bloodBallList[i];
                if (bloodBall.IsSame(m_cfgBloodBall.sn))
                {
                    bloodBall.AddNum(m_createNum, true);
                    merge = true;
                    break;
                }
            }

            if (!merge)
            {
                BloodBall bloodBall = new BloodBall(m_skill, m_cfgBloodBall, m_createNum);
                unitObject.AddBloodBall(bloodBall);
            }
        }
    }
}
