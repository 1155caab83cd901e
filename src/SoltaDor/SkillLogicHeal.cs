/*
 * Heals each target that passes its per-target roll. Parameters 0 and 1 give a percent and a flat
 * value, and the percent grows with skill level by parameter 2. Parameter 3, in ten-thousandths,
 * adds that share of the skill data's total hurt percent and total hurt add.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class SkillLogicHeal : BaseSkillLogic
    {
        private int         m_healPct;
        private int         m_healAdd;

        private MnDouble    m_sectionPct;

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);
            m_healPct = GetIntParam(0);
            m_healAdd = GetIntParam(1);

            int level = skill.Level;
            int paramValue = GetIntParam(2);//表格值
            // Level 1 adds nothing. For example, a base of 1000 with a step of 50 at level 3 gives
            // 1100.
            if (level != 0 && paramValue != 0)
            {
                m_healPct += (level - 1) * paramValue;
            }
            m_sectionPct = (MnDouble)GetIntParam(3) / 10000;
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            for (int i = 0; i < targetList.Count; i ++)
            {
                if (!RandomTriggerPerTarget())
                {
                    continue;
                }
                DoSkillEffectToTarget(targetList[i], param);
            }
        }

        private void DoSkillEffectToTarget(UnitObject tarObj, SkillParam param)
        {
            // For example, a section share of 5000 and a total hurt percent of 2000 add 1000 to
            // the heal percent.
            int healPct = (int)(m_healPct + m_skill.GetSkillData().m_totalHurtPct * m_sectionPct);
            int healAdd = (int)(m_healAdd + m_skill.GetSkillData().m_totalHurtAdd * m_sectionPct);
            AmountInfo amount = HurtHelper.CalcHeal(m_skill, tarObj, healPct, healAdd);

            GameLog.Fight.Info("UnitId:{0} before Skill::DoSkillEffectToTarget curHP:{1}", tarObj.ID, tarObj.Prop.m_hpCur);
            UnitPropertyProxy.AddHp(tarObj, m_skill.Caster, amount.amount);
            GameLog.Fight.Info("UnitId:{0} after Skill::DoSkillEffectToTarget curHP:{1}", tarObj.ID, tarObj.Prop.m_hpCur);
            // Only a positive heal marks the skill as hitting and sets the target's hurt type. The
            // amount is recorded on the hit and OnHit fires either way.
            if (amount.amount > 0)
            {
                m_skill.Status.isHitTarget = true;
                m_skill.Status.isCorrectArmorHit = true;
                tarObj.StatusInfo.hurtType = HurtType.Direct;
            }

            m_skillHit.AddTargetHurtInfo(tarObj, amount);

            tarObj.OnHit(m_skill, m_skillHit, param, amount);
        }
    }
}
