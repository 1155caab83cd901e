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
