#if UNITY_WIN && LOADLUA && !DISABLE_HOTFIX
using UnityEngine;
using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// 触发角色身上某个Buff的技能命中集合
    /// </summary>
    public class SkillLogicTriggerSkillHit : BaseSkillLogic
    {
        private enum ParamType
        {
            SkillHitSn = 0,
            SkillSn = 1,
            BuffSn = 2,
        }

        UnitSkillHit m_triggerSkillHit; //要触发的技能命中

        int m_skillSn;                  //触发buff的技能
        int m_buffSn;                   //目标拥有此buff时触发技能

        public SkillLogicTriggerSkillHit()
        {
        }
        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);
            ConfSkillHit cfg = ConfSkillHit.Get(skill.CfgSkill.sn, GetIntParam((int)ParamType.SkillHitSn));
            if (cfg != null)
            {
                m_triggerSkillHit = new UnitSkillHit(skill, cfg);
            }

            m_skillSn = GetIntParam((int)ParamType.SkillSn);
            m_buffSn = GetIntParam((int)ParamType.BuffSn);
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            for (int i = 0; i < targetList.Count; i++)
            {
                //表现
                if (!RandomTriggerPerTarget())
                {
                    continue;
                }
                DoSkillEffectToTarget(targetList[i], param);
            }
        }

        private void DoSkillEffectToTarget(UnitObject tarObj, SkillParam param)
        {
            if (m_triggerSkillHit == null || m_buffSn == 0)
            {
                return;
            }
            if (UnitBuffProxy.HasBuff(tarObj, m_skillSn, m_buffSn))
            {
                param.tarPos = tarObj.transform.Position;
                m_triggerSkillHit.Execute(param);
            }
        }
    }
}
#endif
