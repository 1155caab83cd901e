/*
 * Adds energy to each target that passes its own per-target roll. Parameter 0 picks the kind: 1
 * and 2 call different property proxy methods, and any other value does nothing. Parameter 1 is
 * the amount added.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class SkillLogicAddEnergy : BaseSkillLogic
    {
        private int         m_energyType;
        private int         m_value;

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);

            m_energyType = GetIntParam(0);
            m_value = GetIntParam(1);
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            // A zero amount returns before the loop, so no per-target rolls are made either.
            if (m_value == 0)
            {
                return;
            }

            for (int i = 0; i < targetList.Count; i ++)
            {
                if (!RandomTriggerPerTarget())
                {
                    continue;
                }

                UnitObject targetObj = targetList[i];
                if (m_energyType == 1)
                {
                    UnitPropertyProxy.AddHorseDuntEnergy(targetObj, m_value);
                }
                else if (m_energyType == 2)
                {
                    UnitPropertyProxy.AddAncientEnergy(targetObj, m_value);
                }
            }
        }
    }
}
