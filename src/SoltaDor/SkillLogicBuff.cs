/*
 * Applies a fixed list of buffs to targets. At Init each parameter string is parsed into a pair.
 * For each target that passes the per-target roll and the armor check, every pair is added as a
 * buff. If the hit already recorded damage on that target, each added buff's extra hurt is set
 * from that damage.
 */
using System;
using System.Collections.Generic;

namespace SoltaDor
{
    public class SkillLogicBuff : BaseSkillLogic
    {
        private List<KeyValuePair<int,int>> m_buffList = new List<KeyValuePair<int ,int>>();

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);

            // Every parameter entry must hold two integers separated by ';', or the conversion
            // throws.
            foreach (string paramStr in m_paramList)
            {
                string[] valueList = paramStr.Split(';');
                m_buffList.Add(new KeyValuePair<int, int>(Convert.ToInt32(valueList[0]), Convert.ToInt32(valueList[1])));
            }
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            if (targetList.Count == 0 || m_buffList.Count == 0)
            {
                return;
            }

            for (int j = 0; j < targetList.Count; j ++)
            {
                if (!RandomTriggerPerTarget())
                {
                    continue;
                }

                UnitObject targetObj = targetList[j];
                if (UnitHelper.IsSkillArmorNotMatch(m_skill, m_skill.Caster,targetObj, true, true))
                {
                    continue;
                }

                int extraHurt = 0;
                AmountInfo amountInfo;
                if (param.m_targetHurtInfos != null && param.m_targetHurtInfos.TryGetValue(targetObj, out amountInfo))
                {
                    extraHurt = amountInfo.amount;
                }

                for (int i = 0; i < m_buffList.Count; i ++)
                {
                    KeyValuePair<int,int> buffPair = m_buffList[i];
                    UnitBuff buff = UnitBuffProxy.AddBuff(targetObj, m_skill.Caster, m_skill, m_skillHit, buffPair.Key, buffPair.Value);
                    // A null buff or no recorded damage leaves TotalExtraHurt unset.
                    if (buff != null && extraHurt > 0)
                    {
                        // For example, recorded damage 1000 and a skill hurt factor of 1.5 give
                        // 1500. The int cast truncates toward zero.
                        buff.TotalExtraHurt = (int) (extraHurt * m_skill.GetSkillData().GetHurtPct());
                    }
                }
            }
        }
    }
}
