/*
 * Deals extra damage as a share of the damage this hit already recorded on each target. Parameter
 * 0 is the share in ten-thousandths. Each target that passes its roll and has a recorded amount
 * loses the scaled amount, after the combat check, from its HP and then gets OnHit.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class SkillLogicExtraHurt : BaseSkillLogic
    {
        private int                     m_hurtPct;

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);
            m_hurtPct = GetIntParam(0);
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
            AmountInfo totalHurt;
            // Targets with no recorded damage, or a hit with no damage table, take nothing.
            if (param.m_targetHurtInfos == null || !param.m_targetHurtInfos.TryGetValue(tarObj, out totalHurt)
                )
            {
                return;
            }
            AmountInfo amount = new AmountInfo(AmountType.SkillDamage);
            amount.amount = GetHurt(totalHurt.amount);
            HurtHelper.CalcCombatVerify(tarObj, m_skill.Caster, ref amount);

            GameLog.Fight.Info("UnitId:{0} before SkillExt::DoSkillEffectToTarget curHP:{1}", tarObj.ID, tarObj.Prop.m_hpCur);
            UnitPropertyProxy.ReduceHp(tarObj, m_skill.Caster, amount);
            GameLog.Fight.Info("UnitId:{0} after SkillExt::DoSkillEffectToTarget curHP:{1}", tarObj.ID, tarObj.Prop.m_hpCur);
            tarObj.OnHit(m_skill ,m_skillHit, param, amount);
        }

        private int GetHurt(int extraTotalHurt)
        {
            // For example, a share of 2500 with 800 recorded gives 200, and a skill hurt factor of
            // 1.2 then gives 240. Both int casts truncate.
            int result = (int)((MnDouble)m_hurtPct / 10000 * extraTotalHurt);
            return (int)(result * m_skill.GetSkillData().GetHurtPct());
        }
    }
}
