/*
 * Builds per-skill runtime data from a ConfSkill row. The constructor splits the configured and
 * talent-granted hits into UnitSkillHit objects that are ready at once and pre-trigger configs
 * kept for later, then parses attack-move entries and talent buff bonus damage. Each read of a
 * skill prop combines a local dictionary, changed through AddSkillProp and DecSkillProp, with the
 * caster's enabled talent values. Energy cost, energy gain and the hurt multiplier are derived
 * from those props as ten-thousandths. SetTotalHurt only stores three totals for other code to
 * read.
 */
using System;
using System.Collections.Generic;

namespace SoltaDor
{
    public class SkillData
    {
        public ConfSkill m_cfgSkill;
        UnitSkill m_skill;
        public List<UnitSkillHit> m_skillHits = new List<UnitSkillHit>();
        public List<ConfSkillHit> m_delaySkillHits = new List<ConfSkillHit>();     //需要延时预触发的攻击部分(目前仅天赋)
        public List<AttackMoveInfo> m_attackMoveInfoList = new List<AttackMoveInfo>();
        /// <summary>
        /// Holds only the locally added skill props. GetSkillProp adds talent values on top, so a
        /// value here alone is not the effective value.
        /// </summary>
        public Dictionary<SkillProp, int> m_skillPropDict = new Dictionary<SkillProp, int>();

        /// <summary>
        /// Set only by SetTotalHurt; nothing in this class reads these three totals.
        /// </summary>
        public int m_totalHurtPct;
        public int m_totalHurtAdd;
        public int m_worldHurtPct;
        /// <summary>
        /// Filled once by InitAdditiveHurtBuffDict with the extra hurt for each buff named by the
        /// talent, with repeated buffs summed.
        /// </summary>
        public Dictionary<ConfSkillBuff, int> m_additiveHurtBuffDict = new Dictionary<ConfSkillBuff, int>();

        /// <summary>
        /// 技能数据
        /// </summary>
        /// <param name="skill"></param>
        /// <param name="cfgSkill"></param>
        public SkillData(UnitSkill skill, ConfSkill cfgSkill)
        {
            m_skill = skill;
            this.m_cfgSkill = cfgSkill;

            int skillSn = cfgSkill.sn;
            // Hits whose config has a zero pretriggerTime become UnitSkillHit objects at once. The
            // rest are kept as configs in m_delaySkillHits. Missing hit configs are logged and
            // skipped.
            for (int i = 0; i < cfgSkill.hits.Length; i++)
            {
                var cfgSkillHit = ConfSkillHit.Get(skillSn, cfgSkill.hits[i]);
                if (cfgSkillHit != null)
                {
                    if (cfgSkillHit.pretriggerTime == 0)
                    {
                        var skillHit = new UnitSkillHit(skill, cfgSkillHit);
                        m_skillHits.Add(skillHit);
                    }
                    else
                    {
                        m_delaySkillHits.Add(cfgSkillHit);
                    }
                }
                else
                {
                    GameLog.Sytabex.Error("Skill:{0}, SkillHit:{1} Not Found", skillSn, cfgSkill.hits[i]);
                }
            }

            // Talent hits follow the same split on a zero or non-zero pretriggerTime and are
            // appended after the skill's own hits.
            var talnet = skill.Caster.Talent;
            if (talnet != null)
            {
                var additiveSkillHitList = talnet.GetMultiValueList(TalentEffectType.AdditiveSkillHit, cfgSkill);
                if (additiveSkillHitList != null)
                {
                    foreach (var value in additiveSkillHitList)
                    {
                        var talentHit = value as ConfSkillHit;
                        if (talentHit != null && talentHit.pretriggerTime != 0)
                        {
                            m_delaySkillHits.Add(talentHit);
                            continue;
                        }
                        var skillHit = new UnitSkillHit(skill, talentHit);
                        m_skillHits.Add(skillHit);
                    }
                }
            }
            // Both run after the hit lists are built, and they read m_cfgSkill and the caster's
            // talent, which are set above.
            InitAttackMoveInfo();
            InitAdditiveHurtBuffDict();
        }

        /// <summary>
        /// 初始化攻击移动信息
        /// </summary>
        private void InitAttackMoveInfo()
        {
            // Each attackMove entry has the form "start;end[;distance]". For example,
            // "100;400;300" gives startTime 100, totalTime 300 and distance 300, and a missing
            // distance becomes 0. int.Parse throws on text that is not a number.
            m_attackMoveInfoList.Clear();
            for (int i = 0; i < m_cfgSkill.attackMove.Length; i++)
            {
                string[] args = m_cfgSkill.attackMove[i].Split(';');
                if (args.Length >= 2)
                {
                    var info = new AttackMoveInfo();
                    info.startTime = int.Parse(args[0]);
                    info.totalTime = int.Parse(args[1]) - info.startTime;
                    info.distance = (args.Length <= 2) ? 0 : int.Parse(args[2]);
                    info.type = (AttackMoveInfo.MoveType)m_cfgSkill.atkMoveType;
                    // Moves of zero length are dropped. Moves of zero distance are dropped too,
                    // unless the type is DynamicPosition.
                    if (info.totalTime != 0)
                    {
                        if (info.distance != 0 || info.type == AttackMoveInfo.MoveType.DynamicPosition)
                        {
                            m_attackMoveInfoList.Add(info);
                        }
                    }
                    // The type comes from the skill rather than from the entry, so for
                    // DynamicPosition only the first well-formed entry is examined.
                    if (info.type == AttackMoveInfo.MoveType.DynamicPosition)
                    {
                        break;
                    }
                }
                else
                {
                    GameLog.Sytabex.Error("Skill AttackMove 参数错误.[{0}]", m_cfgSkill.sn);
                }
            }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        public SkillOperateType OperateType
        {
            get
            {
                return (SkillOperateType)m_cfgSkill.operateType;
            }
        }

        /// <summary>
        /// 带目标
        /// </summary>
        public bool NeedTarget
        {
            get
            {
                return m_cfgSkill.needTarget;
            }
        }

        /// <summary>
        /// 施法流程
        /// </summary>
        public int CastEndTime
        {
            get
            {
                return m_cfgSkill.castEndTime;
            }
        }

        /// <summary>
        /// 施法流程
        /// </summary>
        public int TotalTime
        {
            get
            {
                return m_cfgSkill.totalTime;
            }
        }

        /// <summary>
        /// 冷却时间
        /// </summary>
        public int CoolTime
        {
            get
            {
                return m_cfgSkill.coolTime;
            }
        }

        /// <summary>
        /// 消耗晶能量
        /// </summary>
        public int EnergyCost
        {
            get
            {
                // Scales energyCost by (1 + EnergyCostPct / 10000), and the int cast truncates
                // toward zero. For example, a cost of 100 with EnergyCostPct -2500 gives 75.
                return (int)(double)((MnDouble)m_cfgSkill.energyCost * ((MnDouble)1 + (MnDouble)GetSkillProp(SkillProp.EnergyCostPct) / (MnDouble)10000));
            }
        }

        /// <summary>
        /// 获得晶能量
        /// </summary>
        public int EnergyGet
        {
            get
            {
                // Uses the same scaling as EnergyCost but with EnergyGetPct. For example, a gain
                // of 50 with 2000 gives 60.
                return (int)(double)((MnDouble)m_cfgSkill.energyGet * ((MnDouble)1 + (MnDouble)GetSkillProp(SkillProp.EnergyGetPct) / (MnDouble)10000));
            }
        }

        public string ActName
        {
            get
            {
                return m_cfgSkill.actName;
            }
        }

        public int AttackRange
        {
            get
            {
                return m_cfgSkill.attackRange;
            }
        }

        /// <summary>
        /// Returns the local value, which is 0 if never added. When the caster has an enabled
        /// talent, it adds the talent's single value for the matching effect type. Props with no
        /// case in the switch query TalentEffectType.None.
        /// </summary>
        public int GetSkillProp(SkillProp prop)
        {
            int v = 0;

            m_skillPropDict.TryGetValue(prop, out v);
            var talent = m_skill.Caster.Talent;
            if (talent != null && talent.IsEnable)
            {
                TalentEffectType type = TalentEffectType.None;
                switch (prop)
                {
                    case SkillProp.Crit:
                        type = TalentEffectType.SkillCrit;
                        break;
                    case SkillProp.CritHurtPct:
                        type = TalentEffectType.SkillCritHurtPct;
                        break;
                    case SkillProp.HurtPct:
                        type = TalentEffectType.SkillHurtPct;
                        break;
                    case SkillProp.EnergyCostPct:
                        type = TalentEffectType.SkillEnergyCostPct;
                        break;
                    case SkillProp.EnergyGetPct:
                        type = TalentEffectType.SkillEnergyGetPct;
                        break;
                }
                v += talent.GetSingleValue(type, m_cfgSkill);
            }
            return v;
        }

        /// <summary>
        /// Adds to the stored value, creating the entry from 0 when it is absent.
        /// </summary>
        public void AddSkillProp(SkillProp prop, int value)
        {
            int v = 0;
            m_skillPropDict.TryGetValue(prop, out v);
            v += value;
            m_skillPropDict[prop] = v;
        }

        /// <summary>
        /// Subtracts only when the prop already has an entry, so an absent prop stays absent rather
        /// than going negative.
        /// </summary>
        public void DecSkillProp(SkillProp prop, int value)
        {
            int v = 0;
            if (m_skillPropDict.TryGetValue(prop, out v))
            {
                v -= value;
                m_skillPropDict[prop] = v;
            }
        }

        /// <summary>
        /// Multiplies (1 + HurtPct / 10000) by a crit factor. A random draw below the Crit prop
        /// counts as a crit and gives a factor of critValue + CritHurtPct / 10000; otherwise the
        /// factor is 1. For example, HurtPct 500 with no crit gives 1.05. Each call draws a new
        /// random number, so results can differ between calls.
        /// </summary>
        public MnDouble GetHurtPct()
        {
            MnDouble pct1, pct2;
            pct1 = (MnDouble)1 + (MnDouble)GetSkillProp(SkillProp.HurtPct) / (MnDouble)10000;
            pct2 = 1;
            if (Singleton<StageRandom>.Instance.NextInt() < GetSkillProp(SkillProp.Crit))
            {
                pct2 = (MnDouble)GlobalParamConfig.critValue + (MnDouble)GetSkillProp(SkillProp.CritHurtPct) / (MnDouble)10000;
            }
            return pct1 * pct2;
        }

        /// <summary>
        /// Returns the field's dictionary itself rather than a copy, so changes made by the caller
        /// persist.
        /// </summary>
        public Dictionary<ConfSkillBuff, int> GetAdditiveHurtBuffDict()
        {
            return m_additiveHurtBuffDict;
        }

        private void InitAdditiveHurtBuffDict()
        {
            UnitTalent talnet = m_skill.Caster.Talent;
            if (talnet != null)
            {
                var additiveBuffHurtList = talnet.GetMultiValueList(TalentEffectType.SkillBuffAdditiveHurt, m_cfgSkill);
                if (additiveBuffHurtList != null)
                {
                    foreach (var v in additiveBuffHurtList)
                    {
                        // Each talent value must be a KeyValuePair<string, string>. Its key is
                        // "a;b", the two integers passed to ConfSkillBuff.Get, and its value is
                        // the extra hurt. The cast throws for any other value type. Unknown buffs
                        // are skipped, and repeated ones accumulate.
                        var kvPair = (KeyValuePair<string, string>)v;
                        var keys = kvPair.Key.Split(';');
                        ConfSkillBuff buffInfo = ConfSkillBuff.Get(Convert.ToInt32(keys[0]), Convert.ToInt32(keys[1]));
                        if (buffInfo == null)
                        {
                            continue;
                        }
                        int hurtVal;
                        m_additiveHurtBuffDict.TryGetValue(buffInfo, out hurtVal);
                        hurtVal += Convert.ToInt32(kvPair.Value);
                        m_additiveHurtBuffDict[buffInfo] = hurtVal;
                    }
                }
            }
        }

        public void SetTotalHurt(int totalHurtPct, int totalHurtAdd, int worldHurtPct)
        {
            m_totalHurtPct = totalHurtPct;
            m_totalHurtAdd = totalHurtAdd;
            m_worldHurtPct = worldHurtPct;
        }
    }
}
