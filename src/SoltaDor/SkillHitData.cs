using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// Per-hit tuning and the effect logics run by that hit.
    /// </summary>
    public class SkillHitData
    {
        public ConfSkillHit             m_cfgSkillHit;

        public List<BaseSkillLogic>     m_logics;

        /// <summary>
        /// One logic per entry of the hit's effects, in order; an effect without its config row
        /// or of an unknown logic type is left out.
        /// </summary>
        public SkillHitData(UnitSkill skill, UnitSkillHit skillHit, ConfSkillHit cfgSkillHit)
        {
            m_cfgSkillHit = cfgSkillHit;
            m_logics = new List<BaseSkillLogic>();
            foreach (var effectSn in cfgSkillHit.effects)
            {
                var cfgEffect = ConfSkillEffect.Get(cfgSkillHit.skillID, cfgSkillHit.sn, effectSn);
                if (cfgEffect == null)
                {
                    GameLog.Fight.Error("SkillEffect not found: skill {0} hit {1} effect {2}", cfgSkillHit.skillID, cfgSkillHit.sn, effectSn);
                    continue;
                }
                var logic = Singleton<SkillLogicManager>.Instance.CreateLogic(skill, skillHit, cfgEffect);
                if (logic != null)
                {
                    m_logics.Add(logic);
                }
            }
        }

        public int MaxHitCount
        {
            get
            {
                // A configured maximum of zero or less means no limit on hits.
                return m_cfgSkillHit.maxHitNum <= 0 ? int.MaxValue : m_cfgSkillHit.maxHitNum;
            }
        }
    }
}
