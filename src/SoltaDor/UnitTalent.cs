/*
 * Turns a weapon's talent list into lookup indexes that other code queries by effect type and
 * config row. Init walks each talent id, reads its sub-effects, and InitEffect hands each effect
 * type to a handler that parses its string parameters and resolves skill, hit, effect or buff
 * config rows. Each handler either stores its result in one of three dictionaries or queues a
 * passive skill number. When all talents have been read, the queued passive skills are added to
 * the unit and kept so IsEnable can switch them together. Repeated effects of the same type and
 * key add up: single values are summed and multi values appended.
 */
using System;
using System.Collections.Generic;
using XLua;


namespace SoltaDor
{
    /// <summary>
    /// The XLua Hotfix attribute lets this class's methods be replaced from Lua at runtime.
    /// </summary>
    [Hotfix]
    public class UnitTalent
    {
        /// <summary>
        /// Holds the flag only; the passive skills take the value only when the setter runs, not
        /// from this default.
        /// </summary>
        private bool m_isEnable = false;

        // 被动技能列表
        private List<UnitSkill> m_passiveSkillList = new List<UnitSkill>();

        // 类型索引
        private Dictionary<TalentEffectType, Dictionary<object, List<object>>> m_multiValueEffectDict = new Dictionary<TalentEffectType, Dictionary<object, List<object>>>();
        /// <summary>
        /// Per effect type, an integer total keyed by a skill or buff config row. Several talents
        /// that hit the same type and row add their values here.
        /// </summary>
        private Dictionary<TalentEffectType, Dictionary<object, int>> m_singleValueEffectDict = new Dictionary<TalentEffectType, Dictionary<object, int>>();
        /// <summary>
        /// Per-type totals with no key, used by the skill speed effects.
        /// </summary>
        private Dictionary<TalentEffectType, int> m_singlePropEffectDict = new Dictionary<TalentEffectType, int>();
        /// <summary>
        /// AdditiveSkill effects queue skill numbers here while talents are parsed. They become
        /// unit skills only after every talent has been processed.
        /// </summary>
        private List<int> m_passiveSkillSnList = new List<int>();

        /// <summary>
        /// Talent ids with no config row are skipped. A skill number queued twice leads to two
        /// AddSkill calls.
        /// </summary>
        public void Init(UnitObject unitObj, int[] talents, ConfWeaponBasic cfgWeapon)
        {
            foreach (int talent in talents)
            {
                var cfgWeaponTalent = ConfWeaponTalent.Get(talent);
                if (cfgWeaponTalent == null)
                    continue;

                foreach (var talentEffect in cfgWeaponTalent.confWeaponTalentsub)
                {
                    InitEffect(unitObj, cfgWeapon, (TalentEffectType)talentEffect.effectType, talentEffect.effectParams);
                }
            }

            // This runs after all effects are parsed, so every talent's passive skills are added
            // in one pass. A null from AddSkill is dropped, so the list holds only skills that
            // were actually created.
            foreach (var sn in m_passiveSkillSnList)
            {
                var skill = unitObj.AddSkill(sn, 0, false);
                if (skill != null)
                {
                    m_passiveSkillList.Add(skill);
                }
            }
        }

        /// <summary>
        /// Returns the stored list itself, so changes a caller makes also change which skills the
        /// IsEnable setter reaches.
        /// </summary>
        public List<UnitSkill> GetPassiveSkillList()
        {
            return m_passiveSkillList;
        }

        public bool IsEnable
        {
            get
            {
                return m_isEnable;
            }
            // Pushes the new value to every passive skill gathered by Init.
            set
            {
                m_isEnable = value;

                foreach (var skill in m_passiveSkillList)
                {
                    skill.IsEnable = value;
                }
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the type or key is missing. The element type
        /// depends on the effect: ConfSkillHit rows for AdditiveSkillHit, ConfSkillEffect rows for
        /// AdditiveSkillEffect, raw strings for SkillHitRange, string pairs for BuffProp and
        /// SkillBuffAdditiveHurt, and List&lt;int&gt; for SkillEffectParam.
        /// </summary>
        public List<object> GetMultiValueList(TalentEffectType type, object key)
        {
            Dictionary<object, List<object>> dict;
            if (!m_multiValueEffectDict.TryGetValue(type, out dict))
            {
                return null;
            }

            List<object> ret;
            if (!dict.TryGetValue(key, out ret))
            {
                return null;
            }

            return ret;
        }

        /// <summary>
        /// A missing type or key returns 0, which looks the same as entries that summed to zero.
        /// </summary>
        public int GetSingleValue(TalentEffectType type, object key)
        {
            Dictionary<object, int> dict;
            if (!m_singleValueEffectDict.TryGetValue(type, out dict))
            {
                return 0;
            }

            int ret;
            if (!dict.TryGetValue(key, out ret))
            {
                return 0;
            }

            return ret;
        }

        /// <summary>
        /// TryGetValue leaves ret at 0 on a miss, so an absent type reads as 0.
        /// </summary>
        public int GetSingleProp(TalentEffectType type)
        {
            int ret;
            m_singlePropEffectDict.TryGetValue(type, out ret);
            return ret;
        }

        /// <summary>
        /// Any effect type with no case below is ignored.
        /// </summary>
        private void InitEffect(UnitObject unitObj, ConfWeaponBasic cfgWeapon, TalentEffectType type, string[] param)
        {
            switch (type)
            {
                case TalentEffectType.AdditiveSkill:
                    {
                        InitEffect_AdditiveSkill(unitObj, param);
                        break;
                    }
                case TalentEffectType.AdditiveSkillHit:
                    {
                        InitEffect_AdditiveSkillHit(cfgWeapon, type, param);
                        break;
                    }
                case TalentEffectType.AdditiveSkillEffect:
                    {
                        InitEffect_AdditiveSkillEffect(type, param);
                        break;
                    }
                // For these five, param[0] chooses the skill set, param[1] is an explicit skill
                // number and param[2] is the value added per skill.
                case TalentEffectType.SkillCrit:
                case TalentEffectType.SkillCritHurtPct:
                case TalentEffectType.SkillHurtPct:
                case TalentEffectType.SkillEnergyCostPct:
                case TalentEffectType.SkillEnergyGetPct:
                    {
                        InitEffect_Skill(cfgWeapon, type, param);
                        break;
                    }
                case TalentEffectType.NormalSkillSpeed:
                case TalentEffectType.WeaponSkillSpeed:
                    {
                        InitEffect_SingleProp(type, param);
                        break;
                    }
                // SkillDetectNum takes a single explicit skill number and has no weapon-based
                // selection.
                case TalentEffectType.SkillDetectNum:
                    {
                        InitEffect_Skill(type, param);
                        break;
                    }
                case TalentEffectType.SkillEffectParam:
                    {
                        InitEffect_SkillEffectParam(type, param);
                        break;
                    }
                case TalentEffectType.SkillBuffAdditiveHurt:
                    {
                        InitEffect_SkillBuffAdditiveHurt(cfgWeapon, type, param);
                        break;
                    }
                case TalentEffectType.SkillHitRange:
                    {
                        InitEffect_SkillHit(type, param);
                        break;
                    }
                case TalentEffectType.BuffProp:
                    {
                        InitEffect_BuffProp(type, param);
                        break;
                    }
                case TalentEffectType.BuffInitMultiNum:
                case TalentEffectType.BuffMaxMultiNum:
                case TalentEffectType.BuffTotalTime:
                case TalentEffectType.BuffPeriodTime:
                    {
                        InitEffect_BuffValue(type, param);
                        break;
                    }
            }
        }

        /// <summary>
        /// Selector 0 returns only the given skill number, or nothing if it is 0. Selector 1
        /// returns every normal skill of the weapon, selector 2 every weapon skill, and any other
        /// value returns an empty list. For example, "1" on a weapon with two normal-skill entries
        /// returns both skill numbers and ignores skillSnParam.
        /// </summary>
        private List<int> GetSkillsByTypeOrSn(ConfWeaponBasic cfgWeapon, string typeParam, string skillSnParam)
        {
            List<int> ret = new List<int>();

            int type = Convert.ToInt32(typeParam);
            if (type == 0)
            {
                int skillSn = Convert.ToInt32(skillSnParam);
                if (skillSn != 0)
                {
                    ret.Add(skillSn);
                }
            }
            else if (type == 1)
            {
                foreach (var sub in cfgWeapon.confWeaponBasicsub1)
                {
                    ret.Add(sub.nomalSkill);
                }
            }
            else if (type == 2)
            {
                foreach (var sub in cfgWeapon.confWeaponBasicsub2)
                {
                    ret.Add(sub.weaponSkill);
                }
            }

            return ret;
        }

        /// <summary>
        /// Creates the inner dictionary and list on first use, then appends. Duplicate values are
        /// kept.
        /// </summary>
        private void AddToMultiValueEffect(TalentEffectType type, object key, object value)
        {
            Dictionary<object, List<object>> dict;
            if (!m_multiValueEffectDict.TryGetValue(type, out dict))
            {
                dict = new Dictionary<object, List<object>>();
                m_multiValueEffectDict[type] = dict;
            }

            List<object> list;
            if (!dict.TryGetValue(key, out list))
            {
                list = new List<object>();
                dict[key] = list;
            }

            list.Add(value);
        }

        /// <summary>
        /// A missing key starts from 0. For example, talents giving SkillCrit 10 and then 5 to the
        /// same skill row leave 15.
        /// </summary>
        private void AddToSingleValueEffect(TalentEffectType type, object key, int value)
        {
            Dictionary<object, int> dict;
            if (!m_singleValueEffectDict.TryGetValue(type, out dict))
            {
                dict = new Dictionary<object, int>();
                m_singleValueEffectDict[type] = dict;
            }

            int num;
            dict.TryGetValue(key, out num);

            num += value;

            dict[key] = num;
        }

        /// <summary>
        /// Only param[0] is read: the number of the passive skill to grant later in Init.
        /// </summary>
        private void InitEffect_AdditiveSkill(UnitObject unitObj, string[] param)
        {
            m_passiveSkillSnList.Add(Convert.ToInt32(param[0]));
        }

        /// <summary>
        /// The same hit row, named by param[2] and param[3], is attached to each selected skill
        /// that has a config row.
        /// </summary>
        private void InitEffect_AdditiveSkillHit(ConfWeaponBasic cfgWeapon, TalentEffectType type, string[] param)
        {
            List<int> useSkillList = GetSkillsByTypeOrSn(cfgWeapon, param[0], param[1]);
            foreach (var useSkill in useSkillList)
            {
                var cfgSkill = ConfSkill.Get(useSkill);
                if (cfgSkill == null)
                    continue;

                // This lookup uses only the talent parameters, so it gives the same row for every
                // skill in the loop.
                var cfgSkillHit = ConfSkillHit.Get(Convert.ToInt32(param[2]), Convert.ToInt32(param[3]));
                if (cfgSkillHit != null)
                {
                    AddToMultiValueEffect(type, cfgSkill, cfgSkillHit);
                }
            }
        }

        /// <summary>
        /// Both the hit row and the effect row under the same skill and hit numbers must exist. The
        /// effect is then stored under that hit row.
        /// </summary>
        private void InitEffect_AdditiveSkillEffect(TalentEffectType type, string[] param)
        {
            int skillSn = Convert.ToInt32(param[0]);
            int hitSn = Convert.ToInt32(param[1]);
            int effectSn = Convert.ToInt32(param[2]);

            var cfgSkillHit = ConfSkillHit.Get(skillSn, hitSn);
            if (cfgSkillHit == null)
                return;

            var cfgSkillEffect = ConfSkillEffect.Get(skillSn, hitSn, effectSn);
            if (cfgSkillEffect == null)
                return;

            AddToMultiValueEffect(type, cfgSkillHit, cfgSkillEffect);
        }

        /// <summary>
        /// Selected skills with no config row are skipped. Each of the rest gets param[2] added to
        /// its total for this effect type.
        /// </summary>
        private void InitEffect_Skill(ConfWeaponBasic cfgWeapon, TalentEffectType type, string[] param)
        {
            List<int> useSkillList = GetSkillsByTypeOrSn(cfgWeapon, param[0], param[1]);
            foreach (var useSkill in useSkillList)
            {
                var cfgSkill = ConfSkill.Get(useSkill);
                if (cfgSkill == null)
                    continue;

                AddToSingleValueEffect(type, cfgSkill, Convert.ToInt32(param[2]));
            }
        }

        /// <summary>
        /// Targets one skill named by param[0] and adds param[1] to its total. An unknown skill
        /// number adds nothing.
        /// </summary>
        private void InitEffect_Skill(TalentEffectType type, string[] param)
        {
            int skillSn = Convert.ToInt32(param[0]);
            var cfgSkill = ConfSkill.Get(skillSn);
            if (cfgSkill == null)
                return;

            AddToSingleValueEffect(type, cfgSkill, Convert.ToInt32(param[1]));
        }

        /// <summary>
        /// Summed per type with no key. For example, two talents giving WeaponSkillSpeed 20 and 30
        /// yield 50.
        /// </summary>
        private void InitEffect_SingleProp(TalentEffectType type, string[] param)
        {
            int num;
            m_singlePropEffectDict.TryGetValue(type, out num);
            num += Convert.ToInt32(param[0]);

            m_singlePropEffectDict[type] = num;
        }

        /// <summary>
        /// The hit row is the key and param[2] is stored as a raw string, not converted to a
        /// number.
        /// </summary>
        private void InitEffect_SkillHit(TalentEffectType type, string[] param)
        {
            int skillSn = Convert.ToInt32(param[0]);
            int hitSn = Convert.ToInt32(param[1]);

            var cfgSkillHit = ConfSkillHit.Get(skillSn, hitSn);
            if (cfgSkillHit == null)
                return;

            AddToMultiValueEffect(type, cfgSkillHit, param[2]);
        }

        /// <summary>
        /// param[2] and param[3] are stored as an unparsed string pair under the buff row.
        /// </summary>
        private void InitEffect_BuffProp(TalentEffectType type, string[] param)
        {
            int skillSn = Convert.ToInt32(param[0]);
            int buffSn = Convert.ToInt32(param[1]);

            var cfgSkillBuff = ConfSkillBuff.Get(skillSn, buffSn);
            if (cfgSkillBuff == null)
                return;

            AddToMultiValueEffect(type, cfgSkillBuff, new KeyValuePair<string, string>(param[2], param[3]));
        }

        /// <summary>
        /// Adds param[2] to the buff row's total for this effect type. The total is read back
        /// through GetSingleValue.
        /// </summary>
        private void InitEffect_BuffValue(TalentEffectType type, string[] param)
        {
            int skillSn = Convert.ToInt32(param[0]);
            int buffSn = Convert.ToInt32(param[1]);

            var cfgSkillBuff = ConfSkillBuff.Get(skillSn, buffSn);
            if (cfgSkillBuff == null)
                return;

            AddToSingleValueEffect(type, cfgSkillBuff, Convert.ToInt32(param[2]));
        }
        
        /// <summary>
        /// Every parameter from index 3 onward is parsed as an integer. With only three parameters,
        /// an empty list is still appended.
        /// </summary>
        private void InitEffect_SkillEffectParam(TalentEffectType type, string[] param)
        {
            int skillSn = Convert.ToInt32(param[0]);
            int hitSn = Convert.ToInt32(param[1]);
            int effectSn = Convert.ToInt32(param[2]);

            var cfgSkillEffect = ConfSkillEffect.Get(skillSn, hitSn, effectSn);
            if (cfgSkillEffect == null)
                return;

            var paramList = new List<int>();
            for (int i = 3; i < param.Length; i++)
            {
                paramList.Add(Convert.ToInt32(param[i]));
            }

            AddToMultiValueEffect(type, cfgSkillEffect, paramList);
        }

        /// <summary>
        /// Each selected skill that has a config row gets the unparsed string pair from param[2]
        /// and param[3].
        /// </summary>
        private void InitEffect_SkillBuffAdditiveHurt(ConfWeaponBasic cfgWeapon, TalentEffectType type, string[] param)
        {
            List<int> useSkillList = GetSkillsByTypeOrSn(cfgWeapon, param[0], param[1]);
            foreach (var useSkill in useSkillList)
            {
                var cfgSkill = ConfSkill.Get(useSkill);
                if (cfgSkill == null)
                    continue;

                AddToMultiValueEffect(type, cfgSkill, new KeyValuePair<string, string>(param[2], param[3]));
            }
        }
    }
}
