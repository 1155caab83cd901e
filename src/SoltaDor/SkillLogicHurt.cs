#if UNITY_WIN && LOADLUA && !DISABLE_HOTFIX
using UnityEngine;
using System.Collections.Generic;

namespace SoltaDor
{
    public class SkillLogicHurt : BaseSkillLogic
    {
        private enum ParamType
        {
            HurtPct = 0,
            HurtAdd = 1,
            Section = 2,
            SectionPct = 3,
        }

        private int m_hurtPct;                 //伤害百分比
        private int m_hurtAdd;                 //额外伤害
        private MnDouble m_sectionPct;          //区间系数

        public SkillLogicHurt()
        {
        }

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);
            m_hurtPct = GetIntParam((int)ParamType.HurtPct);
            m_hurtAdd = GetIntParam((int)ParamType.HurtAdd);

            //计算等级加成 
            int skillSn = skill.Level;
            int skillSection = GetIntParam((int)ParamType.Section);
            if (skillSn != 0 && skillSection != 0)
            {
                m_hurtPct = m_hurtPct + (skillSn-1) * skillSection;
            }

            m_sectionPct = (MnDouble)GetIntParam((int)ParamType.SectionPct) /(MnDouble) 10000;
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            for (int j = 0; j < targetList.Count; j++)
            {
                if (!RandomTriggerPerTarget())
                {
                    continue;
                }
                DoSkillEffectToTarget(targetList[j], param);
            }
        }

        private void DoSkillEffectToTarget(UnitObject tarObj, SkillParam param)
        {
            int hurtPct = (int)(double)((MnDouble)m_hurtPct + (MnDouble)m_skill.GetSkillData().m_totalHurtPct * m_sectionPct);
            int hurtAdd = (int)(double)((MnDouble)m_hurtAdd + (MnDouble)m_skill.GetSkillData().m_totalHurtAdd * m_sectionPct);
            AmountInfo hurt = HurtHelper.CalcHurt(m_skill, tarObj, hurtPct, hurtAdd);

            #region 扣血
            GameLog.Fight.Info("UnitId:{0} before Skill::DoSkillEffectToTarget curHP:{1}", tarObj.ID, tarObj.Prop.m_hpCur);
            UnitPropertyProxy.ReduceHp(tarObj, m_skill.Caster, hurt);
            GameLog.Fight.Info("UnitId:{0} before Skill::DoSkillEffectToTarget curHP:{1}", tarObj.ID, tarObj.Prop.m_hpCur);
            if (hurt.amount > 0)
            {
                m_skill.Status.isHitTarget = true;
                if (!UnitHelper.IsSkillArmorNotMatch(m_skill, m_skill.Caster, tarObj, true, true))
                {
                    m_skill.Status.isCorrectArmorHit = true;
                }
                tarObj.StatusInfo.hurtType = HurtType.Direct;
            }
            #endregion

            m_skillHit.AddTargetHurtInfo(tarObj, hurt);

            tarObj.OnHit(m_skill, m_skillHit, param, hurt);
        }
    }
}
#endif
