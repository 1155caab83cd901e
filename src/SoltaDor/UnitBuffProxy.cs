/*
 * Creates, stacks, times and removes the buffs kept on a unit in its Buffs dictionary, which is
 * keyed by the buff config's type, so a unit holds at most one buff per type. AddBuff looks up the
 * config, settles a clash with an existing buff of the same type by the config's multiple mode,
 * and otherwise builds a new UnitBuff from config values adjusted by the caster's talent through
 * the GetBuff* helpers. All removal paths end in the single-buff RemoveBuff, which undoes the
 * effect, drops the entry and broadcasts. Update advances every buff and removes or unstacks the
 * finished ones. Each public method first forwards to its static XLua DelegateBridge when that
 * field is non-null and then skips its own body.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace SoltaDor {
    public class UnitBuffProxy {
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_AddBuff;
        private static DelegateBridge __Hotfix1_AddBuff;
        private static DelegateBridge __Hotfix2_AddBuff;
        private static DelegateBridge __Hotfix0_RemoveBuff;
        private static DelegateBridge __Hotfix0_RemoveBuffs;
        private static DelegateBridge __Hotfix1_RemoveBuff;
        private static DelegateBridge __Hotfix1_RemoveBuffs;
        private static DelegateBridge __Hotfix2_RemoveBuffs;
        private static DelegateBridge __Hotfix3_RemoveBuffs;
        private static DelegateBridge __Hotfix0_ClearAllBuffs;
        private static DelegateBridge __Hotfix0_RemoveAllNegativeBuffs;
        private static DelegateBridge __Hotfix0_RemoveAllShieldBuffs;
        private static DelegateBridge __Hotfix0_Update;
        private static DelegateBridge __Hotfix0_HasBuff;
        private static DelegateBridge __Hotfix0_GetBuffPropList;
        private static DelegateBridge __Hotfix0_GetBuffInitMultiNum;
        private static DelegateBridge __Hotfix0_GetBuffMaxMultiNum;
        private static DelegateBridge __Hotfix0_GetBuffTotalTime;
        private static DelegateBridge __Hotfix0_GetBuffPeriodTime;

        public UnitBuffProxy() {
            if (_c__Hotfix0_ctor != null) {
                _c__Hotfix0_ctor.__Gen_Delegate_Imp5(this);
            }
        }

        /// <summary>
        /// Applies a buff the unit casts on itself with no skill context; skillSn 0 is passed to
        /// the config lookup.
        /// </summary>
        public static UnitBuff AddBuff(UnitObject unitObj, int buffSn) {
            if (__Hotfix0_AddBuff != null) {
                return __Hotfix0_AddBuff.__Gen_Delegate_Imp416(unitObj, buffSn);
            }

            return UnitBuffProxy.AddBuff(unitObj, unitObj, null, null, 0, buffSn);
        }

        /// <summary>
        /// Same as the one-target overload but records a separate caster, whose talent then adjusts
        /// the buff's numbers.
        /// </summary>
        public static UnitBuff AddBuff(UnitObject unitObj, UnitObject unitCaster, int buffSn) {
            if (__Hotfix1_AddBuff != null) {
                return __Hotfix1_AddBuff.__Gen_Delegate_Imp417(unitObj, unitCaster, buffSn);
            }

            return UnitBuffProxy.AddBuff(unitObj, unitCaster, null, null, 0, buffSn);
        }

        /// <summary>
        /// Returns the newly created buff, or null when nothing new was stored: missing config, a
        /// shapeshifted target refusing a non-beneficial buff, a lower-priority clash, or an
        /// existing buff that was extended or stacked instead. For a stack that converts, it
        /// returns the result of adding the converted buff.
        /// </summary>
        public static UnitBuff AddBuff(UnitObject unitObj, UnitObject unitCaster, UnitSkill castSkill, UnitSkillHit castSkillHit, int skillSn, int buffSn) {
            if (__Hotfix2_AddBuff != null) {
                return __Hotfix2_AddBuff.__Gen_Delegate_Imp418(unitObj, unitCaster, castSkill, castSkillHit, skillSn, buffSn);
            }

            // Config is keyed by both skill and buff serial, but the error log only reports
            // buffSn.
            ConfSkillBuff value = ConfSkillBuff.Get(skillSn, buffSn);
            if (value == null) {
                GameLog.Sytabex.Error("SkillBuff:{0} not found.", new object[] {buffSn});
                return null;
            }

            if (unitObj.State.HasState(UnitStateKey.Shapeshift) && value.isbeneficial == false) {
                return null;
            }

            Dictionary<int, UnitBuff> buffs = unitObj.Buffs;
            UnitBuff existBuff;

            // The type key means a second buff of the same type never sits beside the first; the
            // config's multiple field decides how they merge. A multiple value outside the three
            // handled cases leaves the switch and goes on to build a new buff under the same key.
            if (buffs.TryGetValue(value.type, out existBuff)) {
                switch ((BuffMultiType) value.multiple) {
                    case BuffMultiType.None:
                        // A priority of -1 never replaces. Any other priority replaces when it is
                        // at least the existing one, e.g. new 5 over old 5 replaces, while new 4
                        // over old 5 is rejected. The old buff is removed through RemoveBuff so
                        // its effect is undone before the new one is built below.
                        if (value.priority != -1 && value.priority >= existBuff.CfgBuff.priority) {
                            RemoveBuff(unitObj, existBuff);
                        }
                        else {
                            return null;
                        }
                        break;
                    // Time mode lengthens the existing buff by the newly computed duration,
                    // including talent and skill-level growth, rather than creating a second buff.
                    case BuffMultiType.Time:
                        int totalTime = GetBuffTotalTime(unitCaster, castSkill, value);
                        existBuff.AddTotalTime(totalTime);
                        Messenger<long, UnitBuff>.Broadcast(1130, unitObj.ID, existBuff);
                        return null;
                    // Num mode adds stacks to the existing buff. When the stack count triggers a
                    // conversion, the old buff is removed first and the converted skill/buff pair
                    // is added recursively, which can again merge with a buff of its type.
                    case BuffMultiType.Num:
                        int multiNum = GetBuffInitMultiNum(unitCaster, value);
                        existBuff.AddMultiNum(multiNum);
                        if (existBuff.NeedConvertBuff()) {
                            RemoveBuff(unitObj, existBuff);

                            int newSkillSn, newBuffSn;
                            existBuff.GetConvertBuff(out newSkillSn, out newBuffSn);
                            return AddBuff(unitObj, unitCaster, castSkill, castSkillHit, newSkillSn, newBuffSn);
                        }
                        // A stack that does not convert restarts the existing buff's timer.
                        existBuff.ResetTime();
                        return null;
                }
            }

            UnitBuff unitBuff = new UnitBuff();
            List<KeyValuePair<string, string>> propList = GetBuffPropList(unitCaster, value);
            int initMultiNum = GetBuffInitMultiNum(unitCaster, value);
            int maxMultiNum = GetBuffMaxMultiNum(unitCaster, value);
            int newlyTotalTime = GetBuffTotalTime(unitCaster, castSkill, value);
            int timePeriod = GetBuffPeriodTime(unitCaster, value);
            // Every numeric parameter comes from config plus the caster's talent bonus; the
            // duration also grows with castSkill's level.
            unitBuff.Init(value, unitObj, castSkill, castSkillHit, propList, initMultiNum, maxMultiNum, newlyTotalTime, timePeriod);
            // Stored before Update(0) so the buff is already in the unit's dictionary when it
            // first runs, then the add broadcast follows.
            buffs[value.type] = unitBuff;
            unitBuff.Update(0);
            Messenger<long, UnitBuff>.Broadcast(1129, unitObj.ID, unitBuff);
            return unitBuff;
        }

        /// <summary>
        /// Only acts on a buff that is currently one of the unit's values, so repeated or stale
        /// calls, such as a duplicate in a removal list, do nothing. The effect is removed before
        /// the dictionary entry.
        /// </summary>
        public static void RemoveBuff(UnitObject unitObj, UnitBuff buff) {
            if (__Hotfix0_RemoveBuff != null) {
                __Hotfix0_RemoveBuff.__Gen_Delegate_Imp89(unitObj, buff);
            }
            else if (unitObj.Buffs.ContainsValue(buff)) {
                buff.RemoveEffect();
                unitObj.Buffs.Remove(buff.CfgBuff.type);
                Messenger<long, UnitBuff>.Broadcast(1132, unitObj.ID, buff);
            }
        }

        /// <summary>
        /// Iterates the given list directly, so callers pass a copy rather than the unit's own
        /// Values collection, which RemoveBuff changes.
        /// </summary>
        public static void RemoveBuffs(UnitObject unitObj, List<UnitBuff> removeList) {
            if (__Hotfix0_RemoveBuffs != null) {
                __Hotfix0_RemoveBuffs.__Gen_Delegate_Imp89(unitObj, removeList);
            }
            else {
                foreach (UnitBuff buff in removeList) {
                    RemoveBuff(unitObj, buff);
                }
            }
        }

        /// <summary>
        /// With num 0 the matching buff is removed outright. Otherwise num stacks are taken off and
        /// the buff is removed only at zero or below, e.g. MultiNum 3 with num 2 leaves 1 stack,
        /// and num 3 removes it. Only the first buff matching the skill/buff pair is considered.
        /// </summary>
        public static void RemoveBuff(UnitObject unitObj, int skillSn, int buffSn, int num = 0) {
            if (__Hotfix1_RemoveBuff != null) {
                __Hotfix1_RemoveBuff.__Gen_Delegate_Imp244(unitObj, skillSn, buffSn, num);
                return;
            }
            UnitBuff buff = null;
            foreach (KeyValuePair<int, UnitBuff> kvp in unitObj.Buffs) {
                ConfSkillBuff cfg = kvp.Value.CfgBuff;
                if (cfg.skillID == skillSn && cfg.buffID == buffSn) {
                    buff = kvp.Value;
                    break;
                }
            }

            if (buff == null) {
                return;
            }

            bool isLast = true;
            if (num != 0) {
                buff.DecMultiNum(num);
                isLast = buff.MultiNum <= 0;
            }

            if (isLast) {
                RemoveBuff(unitObj, buff);
            }
        }

        /// <summary>
        /// Removes every buff whose casting skill is in skillList. The values are copied first
        /// because RemoveBuff edits the dictionary, and changing it mid-enumeration would throw.
        /// </summary>
        public static void RemoveBuffs(UnitObject unitObj, List<UnitSkill> skillList) {
            if (__Hotfix1_RemoveBuffs != null) {
                __Hotfix1_RemoveBuffs.__Gen_Delegate_Imp89(unitObj, skillList);
            }
            else {
                List<UnitBuff> unitBuffList = new List<UnitBuff>(unitObj.Buffs.Values);
                foreach (UnitBuff buff in unitBuffList) {
                    if (skillList.Contains(buff.CastSkill)) {
                        RemoveBuff(unitObj, buff);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the list overload, but for buffs cast by one skill.
        /// </summary>
        public static void RemoveBuffs(UnitObject unitObj, UnitSkill skill) {
            if (__Hotfix2_RemoveBuffs != null) {
                __Hotfix2_RemoveBuffs.__Gen_Delegate_Imp89(unitObj, skill);
            }
            else {
                List<UnitBuff> unitBuffList = new List<UnitBuff>(unitObj.Buffs.Values);
                foreach (UnitBuff buff in unitBuffList) {
                    if (buff.CastSkill == skill) {
                        RemoveBuff(unitObj, buff);
                    }
                }
            }
        }

        /// <summary>
        /// Matches on the skill hit that applied the buff rather than the skill.
        /// </summary>
        public static void RemoveBuffs(UnitObject unitObj, UnitSkillHit skillHit) {
            if (__Hotfix3_RemoveBuffs != null) {
                __Hotfix3_RemoveBuffs.__Gen_Delegate_Imp89(unitObj, skillHit);
            }
            else {
                List<UnitBuff> unitBuffList = new List<UnitBuff>(unitObj.Buffs.Values);
                foreach (UnitBuff buff in unitBuffList) {
                    if (buff.CastSkillHit == skillHit) {
                        RemoveBuff(unitObj, buff);
                    }
                }
            }
        }

        /// <summary>
        /// Copies all values and sends them through RemoveBuffs so each buff's effect is removed
        /// and broadcast individually.
        /// </summary>
        public static void ClearAllBuffs(UnitObject unitObj) {
            if (__Hotfix0_ClearAllBuffs != null) {
                __Hotfix0_ClearAllBuffs.__Gen_Delegate_Imp5(unitObj);
            }
            else if (unitObj.Buffs.Count != 0) {
                List<UnitBuff> removeList = new List<UnitBuff>(unitObj.Buffs.Values);
                RemoveBuffs(unitObj, removeList);
            }
        }

        /// <summary>
        /// Collects first and removes afterwards because removing inside the dictionary enumeration
        /// would throw.
        /// </summary>
        public static void RemoveAllNegativeBuffs(UnitObject unitObj) {
            if (__Hotfix0_RemoveAllNegativeBuffs != null) {
                __Hotfix0_RemoveAllNegativeBuffs.__Gen_Delegate_Imp5(unitObj);
            }
            else {
                List<UnitBuff> removeList = new List<UnitBuff>();
                foreach (KeyValuePair<int, UnitBuff> buff in unitObj.Buffs) {
                    if (buff.Value.CfgBuff.isbeneficial == false) {
                        removeList.Add(buff.Value);
                    }
                }
                if (removeList.Count > 0) {
                    RemoveBuffs(unitObj, removeList);
                }
            }
        }

        /// <summary>
        /// Same collect-then-remove pattern, selecting buffs that report a shield.
        /// </summary>
        public static void RemoveAllShieldBuffs(UnitObject unitObj) {
            if (__Hotfix0_RemoveAllShieldBuffs != null) {
                __Hotfix0_RemoveAllShieldBuffs.__Gen_Delegate_Imp5(unitObj);
            }
            else {
                List<UnitBuff> removeList = new List<UnitBuff>();
                foreach (KeyValuePair<int, UnitBuff> buff in unitObj.Buffs) {
                    if (buff.Value.HasShield) {
                        removeList.Add(buff.Value);
                    }
                }
                if (removeList.Count > 0) {
                    RemoveBuffs(unitObj, removeList);
                }
            }
        }

        /// <summary>
        /// Works on a copy of the values since finished buffs are removed during the loop. A
        /// finished buff whose config sets isMultiOff only loses one stack and is removed when its
        /// count reaches zero or below; any other finished buff is removed at once.
        /// </summary>
        public static void Update(UnitObject unitObj, int deltaTime) {
            if (__Hotfix0_Update != null) {
                __Hotfix0_Update.__Gen_Delegate_Imp103(unitObj, deltaTime);
            }
            else if (unitObj.Buffs.Count != 0) {
                List<UnitBuff> buffList = new List<UnitBuff>(unitObj.Buffs.Values);
                foreach (UnitBuff buff in buffList) {
                    buff.Update(deltaTime);
                    if (buff.IsFinish) {
                        if (buff.CfgBuff.isMultiOff) {
                            buff.DecMultiNum(1);
                            if (buff.MultiNum <= 0) {
                                RemoveBuff(unitObj, buff);
                            }
                        }
                        else {
                            RemoveBuff(unitObj, buff);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan matching both the skill and buff serials of each buff's config.
        /// </summary>
        public static bool HasBuff(UnitObject unitObj, int skillSn, int buffSn) {
            if (__Hotfix0_HasBuff != null) {
                return __Hotfix0_HasBuff.__Gen_Delegate_Imp285(unitObj, skillSn, buffSn);
            }

            foreach (KeyValuePair<int, UnitBuff> kvp in unitObj.Buffs) {
                ConfSkillBuff cfg = kvp.Value.CfgBuff;
                if (cfg.skillID == skillSn && cfg.buffID == buffSn) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Pairs property names with values index by index, stopping at the shorter array, e.g. 3
        /// names and 2 values give 2 pairs. Talent extras are appended as a list, so a name can
        /// appear more than once. Each extra is cast to a string pair, so any other element type
        /// throws.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetBuffPropList(UnitObject caster, ConfSkillBuff cfgBuff) {
            if (__Hotfix0_GetBuffPropList != null) {
                return __Hotfix0_GetBuffPropList.__Gen_Delegate_Imp419(caster, cfgBuff);
            }

            List<KeyValuePair<string, string>> propList = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < cfgBuff.propName.Length && i < cfgBuff.propValue.Length; i++) {
                propList.Add(new KeyValuePair<string, string>(cfgBuff.propName[i], cfgBuff.propValue[i]));
            }
            if (caster != null) {
                UnitTalent talent = caster.Talent;
                if (talent != null && talent.IsEnable) {
                    List<object> extraProps = talent.GetMultiValueList(TalentEffectType.BuffProp, cfgBuff);
                    if (extraProps != null) {
                        foreach (object specialProp in extraProps) {
                            propList.Add((KeyValuePair<string, string>)specialProp);
                        }
                    }
                }
            }

            return propList;
        }

        /// <summary>
        /// Config stack count plus the caster's talent bonus; with no caster or a disabled talent
        /// it is the config value alone.
        /// </summary>
        public static int GetBuffInitMultiNum(UnitObject caster, ConfSkillBuff cfgBuff) {
            if (__Hotfix0_GetBuffInitMultiNum != null) {
                return __Hotfix0_GetBuffInitMultiNum.__Gen_Delegate_Imp194(caster, cfgBuff);
            }

            int num = cfgBuff.initMultiNum;
            if (caster != null) {
                UnitTalent talent = caster.Talent;
                if (talent != null && talent.IsEnable) {
                    num += talent.GetSingleValue(TalentEffectType.BuffInitMultiNum, cfgBuff);
                }
            }

            return num;
        }

        /// <summary>
        /// Same adjustment as the initial count, applied to the stack cap.
        /// </summary>
        public static int GetBuffMaxMultiNum(UnitObject caster, ConfSkillBuff cfgBuff) {
            if (__Hotfix0_GetBuffMaxMultiNum != null) {
                return __Hotfix0_GetBuffMaxMultiNum.__Gen_Delegate_Imp194(caster, cfgBuff);
            }

            int num = cfgBuff.maxMultiNum;
            if (caster != null) {
                UnitTalent talent = caster.Talent;
                if (talent != null && talent.IsEnable) {
                    num += talent.GetSingleValue(TalentEffectType.BuffMaxMultiNum, cfgBuff);
                }
            }

            return num;
        }

        /// <summary>
        /// Config duration plus the talent bonus, plus growthTime for each skill level above 1.
        /// Example: totalTime 5000, talent +1000, skill level 3, growthTime 500 gives 5000 + 1000 +
        /// 2 * 500 = 7000. A null skill, level 1 or non-positive growth adds nothing.
        /// </summary>
        public static int GetBuffTotalTime(UnitObject caster, UnitSkill castSkill, ConfSkillBuff cfgBuff) {
            if (__Hotfix0_GetBuffTotalTime != null) {
                return __Hotfix0_GetBuffTotalTime.__Gen_Delegate_Imp116(caster, castSkill, cfgBuff);
            }

            int num = cfgBuff.totalTime;
            if (caster != null) {
                UnitTalent talent = caster.Talent;
                if (talent != null && talent.IsEnable) {
                    num += talent.GetSingleValue(TalentEffectType.BuffTotalTime, cfgBuff);
                }
            }

            if (castSkill != null && castSkill.Level > 1 && cfgBuff.growthTime > 0) {
                num += (castSkill.Level - 1) * cfgBuff.growthTime;
            }

            return num;
        }

        /// <summary>
        /// Period is the config value plus the caster's talent bonus, with no skill-level growth.
        /// </summary>
        public static int GetBuffPeriodTime(UnitObject caster, ConfSkillBuff cfgBuff) {
            if (__Hotfix0_GetBuffPeriodTime != null) {
                return __Hotfix0_GetBuffPeriodTime.__Gen_Delegate_Imp194(caster, cfgBuff);
            }

            int num = cfgBuff.timePeriod;
            if (caster != null) {
                UnitTalent talent = caster.Talent;
                if (talent != null && talent.IsEnable) {
                    num += talent.GetSingleValue(TalentEffectType.BuffPeriodTime, cfgBuff);
                }
            }

            return num;
        }
	}
}
