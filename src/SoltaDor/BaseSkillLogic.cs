/*
 * Runs one configured skill effect against a list of targets. Init stores the skill, the hit and
 * the effect config, then builds a string parameter list from the config's logic params plus any
 * talent additions. Subclasses read those parameters by index and implement Execute. CanExecute by
 * default makes one random roll against the effect's trigger threshold, and RandomTriggerPerTarget
 * rolls against a separate per-target threshold.
 */
using System;
using System.Collections.Generic;

namespace SoltaDor
{
    public abstract class BaseSkillLogic
    {
        protected UnitSkill     m_skill;
        protected ConfSkillEffect m_cfgSkillEffect;
        protected UnitSkillHit  m_skillHit;

        /// <summary>
        /// Parameters are kept as strings, and each subclass gives a meaning to each index.
        /// </summary>
        protected List<string>  m_paramList = new List<string>();

        public virtual void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            m_skill = skill;
            m_skillHit = skillHit;
            m_cfgSkillEffect = cfgSkillEffect;
            // InitParamList reads m_skill and m_cfgSkillEffect, so they must be assigned first.
            // Overrides call base.Init before reading any parameter.
            InitParamList();
        }

        public abstract void Execute(List<UnitObject> targetList, SkillParam param);

        public virtual bool CanExecute()
        {
            return RandomTrigger();
        }

        public bool RandomTrigger()
        {
            return Singleton<StageRandom>.Instance.NextInt() < m_cfgSkillEffect.triggerPct;
        }

        public bool RandomTriggerPerTarget()
        {
            return Singleton<StageRandom>.Instance.NextInt() < m_cfgSkillEffect.triggerPctPerTarget;
        }

        protected int GetIntParam(int index)
        {
            // A missing index or an empty entry reads as 0, so empty slots added by talent padding
            // count as zero.
            if (index >= m_paramList.Count || String.IsNullOrEmpty(m_paramList[index]))
            {
                return 0;
            }

            return Int32.Parse(m_paramList[index]);
        }

        protected string GetStringParam(int index)
        {
            // An out-of-range index gives an empty string. An existing entry is returned exactly
            // as stored.
            if (index >= m_paramList.Count)
            {
                return String.Empty;
            }
            return m_paramList[index];
        }

        protected void InitParamList()
        {
            m_paramList.AddRange(m_cfgSkillEffect.logicParam);

            //天赋效果增加技能效果参数
            UnitTalent talent = m_skill.Caster.Talent;
            if (talent != null)
            {
                List<object> addModuleParamList = talent.GetMultiValueList(TalentEffectType.SkillEffectParam, m_cfgSkillEffect);
                if (addModuleParamList != null)
                {
                    for (int j = 0; j < addModuleParamList.Count; j++)
                    {
                        List<int> addParam = addModuleParamList[j] as List<int>;

                        // Pads with empty strings so that a talent list longer than the config
                        // params has slots to write into. For example, ["5"] with talent [0,3]
                        // becomes ["5",""] and then ["5","3"].
                        if (addParam.Count > m_paramList.Count)
                        {
                            int addCount = addParam.Count - m_paramList.Count;
                            for (int i = 0; i < addCount; i++)
                            {
                                m_paramList.Add(String.Empty);
                            }
                        }

                        for (int i = 0; i < addParam.Count; i ++)
                        {
                            int paramValue = addParam[i];
                            // A zero talent value leaves the slot untouched, so an empty slot
                            // stays empty. Otherwise the value is added to the existing number:
                            // "10" plus 5 becomes "15", and several talent lists add up.
                            if (paramValue == 0)
                            {
                                continue;
                            }
                            paramValue += String.IsNullOrEmpty(m_paramList[i]) ? 0 : Convert.ToInt32(m_paramList[i]);
                            m_paramList[i] = paramValue.ToString();
                        }
                    }
                }   
            }
        }
    }
}
