/*
 * Drops damage-over-time objects around the hit position. Init looks up the dot config by the
 * skill's sn and parameter 0, and reads a scatter radius and a count, where 0 becomes 1. Execute
 * places each dot at its own random point within the radius of param.skillHitPos, corrects its
 * height, and gives it the creator's team.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class SkillLogicDot : BaseSkillLogic
    {
        private ConfSkillDot            m_cfgDot;

        private int                     m_range;

        private int                     m_count;

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);
            m_cfgDot = ConfSkillDot.Get(skill.CfgSkill.sn, GetIntParam(0));
            m_range = GetIntParam(1);
            m_count = GetIntParam(2);
            if (m_count == 0)
            {
                m_count = 1;
            }
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            if (m_cfgDot == null)
            {
                return;
            }

            // The target list is not used; only the hit position and the creator matter.
            for (int i = 0; i < m_count; i ++)
            {
                DotObject dotObj = new DotObject();
                MnVector3 pos = Singleton<StageRandom>.Instance.GetPointInCircle(param.skillHitPos, m_range);
                pos = StageHelper.CorrectPositionHeight(pos);
                dotObj.transform.Position = pos;

                MnVector3 attackerPos = param.createObj.transform.Position;
                MnVector3 dir;

                // When the creator stands exactly on the hit point, the difference would be a zero
                // vector, so the creator's own facing is used instead.
                if (attackerPos == param.skillHitPos)
                {
                    dir = param.createObj.transform.Forward;
                }
                else
                {
                    dir = param.skillHitPos - attackerPos;
                }
                dir.y = 0;   //强制为0，避免上下位置对朝向的影响
                dotObj.transform.SetForward(dir, false);
                dotObj.Init(m_skill, m_cfgDot);
                dotObj.TeamBundleId = param.createObj.TeamBundleId;
                dotObj.EnterStage();
            }
        }
    }
}
