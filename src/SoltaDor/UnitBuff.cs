/*
 * Tracks one timed, stackable status effect on a unit. Init splits config property pairs into
 * summed numeric stat bonuses and named special effects, Update advances elapsed time and fires
 * TriggerEffect once or every period, and RemoveEffect undoes what was applied. Numeric bonuses
 * reach the unit on the first trigger, scaled by the stack count when isPropAdd is set;
 * AddMultiNum and DecMultiNum then apply only the difference, so the unit keeps bonus × current
 * stacks. Special effects change HP, energy, shield, states and skill stats through
 * UnitPropertyProxy and HurtHelper. m_triggered gates the one-time effects and all removal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
    public class UnitBuff
    {
        public ConfSkillBuff CfgBuff => m_cfgBuff;

        /// <summary>
        /// Extends the lifetime by adding to m_totalTime; IsFinish and GetTimePct read the new
        /// total on their next call.
        /// </summary>
        public void AddTotalTime(int time)
        {
            m_totalTime += time;
        }

        /// <summary>
        /// Restarts the elapsed time only; m_nextTriggerTime is left as is, so the next periodic
        /// trigger waits until m_curTime climbs back to that stored time.
        /// </summary>
        public void ResetTime()
        {
            m_curTime = 0;
        }

        public void AddMultiNum(int num)
        {
            // Clamps to the room left under the cap, e.g. max 5, current 3, num 4 gives addNum 2.
            var addNum = Math.Min(num, m_maxMultiNum - m_multiNum);
            MultiNum += addNum;
            if (m_cfgBuff.isPropAdd)
            {
                // Before the first trigger nothing has been applied yet, and TriggerEffect will
                // apply the full m_multiNum at once; afterwards only the new stacks are added
                // here.
                if (m_triggered)
                {
                    AddBuffProp(addNum);
                }

                // 护盾
                foreach (var pair in m_specialPropList)
                {
                    // A shield entry is applied again on every stack gain, adding its full value
                    // once per call whatever addNum is, even before the first trigger.
                    if (pair.Key != "Shield")
                    {
                        continue;
                    }

                    TriggerSpecialEffect(pair.Key, pair.Value);
                    break;
                }
            }
        }

        public void DecMultiNum(int num)
        {
            // Clamps so stacks never go below zero, e.g. current 2, num 5 removes 2 and leaves 0.
            var decNum = Math.Min(num, m_multiNum);
            MultiNum -= decNum;
            if (m_cfgBuff.isPropAdd)
            {
                // Removes only the stacks taken away, so what stays on the unit matches m_multiNum
                // and RemoveEffect later removes exactly the rest.
                if (m_triggered)
                {
                    RemoveBuffProp(decNum);
                }
            }
        }

        public int MultiNum
        {
            get => m_multiNum;
            set
            {
                if (m_multiNum == value) return;
                // Broadcasts before storing, so listeners get both old and new counts while
                // MultiNum still returns the old one; equal values send nothing.
                Messenger<long, UnitBuff, int, int>.Broadcast(MessengerEvent.Unit_BuffMultiNumChange, m_unitObj.ID, this, m_multiNum, value);
                m_multiNum = value;
            }
        }

        public bool NeedConvertBuff()
        {
            // True once the buff has a conversion entry and its stacks have reached the cap.
            return m_cfgBuff.convertBuff.Length > 0 && m_multiNum >= m_maxMultiNum;
        }

        /// <summary>
        /// Reads the first two convertBuff entries, so the array needs at least two items.
        /// </summary>
        public void GetConvertBuff(out int skillSn, out int buffSn)
        {
            skillSn = m_cfgBuff.convertBuff[0];
            buffSn = m_cfgBuff.convertBuff[1];
        }

        public void Update(int deltaTime)
        {
            m_curTime += deltaTime;
            // A one-shot buff (period 0) stops firing after its first trigger.
            if (m_triggered && m_periodTime == 0)
            {
                return;
            }
            // m_nextTriggerTime starts at 0, so the first Update always fires. A large delta fires
            // several times: period 1000 and delta 2500 trigger at 0, 1000 and 2000, leaving the
            // next at 3000.
            while (m_curTime >= m_nextTriggerTime)
            {
                m_nextTriggerTime += m_periodTime;
                TriggerEffect();

                // With period 0 the target never moves forward, so this break keeps the loop from
                // firing again.
                if (m_periodTime == 0)
                {
                    break;
                }
            }        
        }

        void TriggerEffect()
        {
            // Special effects run on every trigger; those in the skill-stat group check
            // m_triggered themselves and so apply only on the first one.
            foreach (var pair in m_specialPropList)
            {
                TriggerSpecialEffect(pair.Key, pair.Value);
            }

            // 需要只触发一次的效果
            if (!m_triggered)
            {
                // Numeric bonuses are applied once here; without isPropAdd the stack count is
                // ignored and one copy is applied.
                var multiNum = m_cfgBuff.isPropAdd ? m_multiNum : 1;
                AddBuffProp(multiNum);
            }

            // Set after the loop so the special effects above still see the first trigger as
            // untriggered.
            m_triggered = true;
        }

        void TriggerSpecialEffect(string name, string value)
        {
            switch (name)
            {
                case "HpCur":
                    ProcessHpCurEffect(value);
                    break;
                case "HealEffect":
                    ProcessHealEffect(value);
                    break;
                case "HpCurPct":
                {
                    var attacker = m_castSkill == null ? null : m_castSkill.Caster;
                    var percent = Convert.ToInt32(value);
                    // The value is in ten-thousandths of max HP, e.g. HpMax 8000 and value -500
                    // give -400, which deals 400 damage; 250 heals 200, and 0 does nothing.
                    var num = (int)(m_unitObj.Prop.GetProp("HpMax") * (percent / (MnDouble)10000));
                    if (num > 0)
                    {
                        UnitPropertyProxy.AddHp(m_unitObj, attacker, num);
                    }
                    else if (num < 0)
                    {
                        var totalHurt = new AmountInfo(AmountType.SkillDamage);
                        // Under God the hit keeps amount 0 and is only flagged, but it still goes
                        // through the verify and ReduceHp calls.
                        if (m_unitObj.State.HasState(UnitStateKey.God))
                        {
                            totalHurt.isGod = true;
                        }
                        else
                        {
                            totalHurt.amount = -num;
                            m_unitObj.StatusInfo.hurtType = HurtType.Buff;
                        }
                        HurtHelper.CalcCombatVerify(m_unitObj, attacker, ref totalHurt);
                        UnitPropertyProxy.ReduceHp(m_unitObj, attacker, totalHurt);
                    }
                    break;
                }
                case "Energy":
                {      
                    // Expects "type;amount"; fewer than two parts is ignored. Any type other than
                    // HorseDuntEnergy goes to ancient energy, and the sign of the amount picks add
                    // or reduce.
                    var values = value.Split(';');
                    if (values.Length >= 2)
                    {
                        var energyType = Convert.ToInt32(values[0]);
                        var num = Convert.ToInt32(values[1]);
                        if (energyType == (int)EnergyType.HorseDuntEnergy)
                        {
                            if (num > 0)
                            {
                                UnitPropertyProxy.AddHorseDuntEnergy(m_unitObj, num);
                            }
                            else if (num < 0)
                            {
                                UnitPropertyProxy.ReduceHorseDuntEnergy(m_unitObj, -num);
                            }
                        }
                        else
                        {
                            if (num > 0)
                            {
                                UnitPropertyProxy.AddAncientEnergy(m_unitObj, num);
                            }
                            else if (num < 0)
                            {
                                UnitPropertyProxy.ReduceAncientEnergy(m_unitObj, -num);
                            }
                        }
                    }
                    break;
                }
                case "God":
                    m_unitObj.State.SetState(UnitStateKey.God);
                    break;
                case "Stun":
                    m_unitObj.SetStun();
                    break;
                case "Shield":
                {
                    var num = Convert.ToInt32(value);
                    // Adds to whatever shield is already there; removal later sets it back to 0.
                    var shield = m_unitObj.Prop.m_shield + num;
                    UnitPropertyProxy.SetShield(m_unitObj, shield);
                    break;
                }
                case "ExtraHurt":
                {
                    // Deals a share of TotalExtraHurt in ten-thousandths, e.g. TotalExtraHurt 2000
                    // and value 1500 deal 300; nothing happens while TotalExtraHurt is 0 or less.
                    var percent = Convert.ToInt32(value);
                    if (TotalExtraHurt > 0)
                    {
                        var totalHurt = new AmountInfo(AmountType.SkillDamage);
                        if (m_unitObj.State.HasState(UnitStateKey.God))
                        {
                            totalHurt.isGod = true;
                        }
                        else
                        {
                            totalHurt.amount = (int)(TotalExtraHurt * (percent / (MnDouble)10000));
                            m_unitObj.StatusInfo.hurtType = HurtType.Buff;  
                        }
                        var attacker = m_castSkill == null ? null : m_castSkill.Caster;
                        HurtHelper.CalcCombatVerify(m_unitObj, attacker, ref totalHurt);
                        UnitPropertyProxy.ReduceHp(m_unitObj, attacker, totalHurt);
                    }
                    break;
                }
                case "SkillCrit":
                case "SkillCritHurtPct":
                case "SkillHurtPct":
                    // Applied only on the first trigger so periodic buffs do not stack skill
                    // stats; RemoveSpecialEffect takes them off again with the same value.
                    if (!m_triggered)
                    {
                        ProcessSkillProp(name, value, true);
                    }
                    break;
                case "Confusion":
                    m_unitObj.State.SetState(UnitStateKey.Confusion);
                    break;
            }
        }

        /// <summary>
        /// Damage needs the casting skill for level and skill data, so a buff without one does
        /// nothing here.
        /// </summary>
        void ProcessHpCurEffect(string value)
        {
            if (m_castSkill == null)
            {
                return;
            }
            // Expects "base;extra;perLevel;scale" and ignores any other part count.
            var strs = value.Split(';');
            if (strs.Length != 4)
            {
                return;
            }
            var baseNum = Convert.ToInt32(strs[0]);
            var extraNum = Convert.ToInt32(strs[1]);
            var upNum = Convert.ToInt32(strs[2]);
            // Level scaling adds perLevel for each level above 1, e.g. base 100, perLevel 20,
            // level 3 gives 140.
            if (m_castSkill.Level > 1 && upNum != 0)
            {
                baseNum += (m_castSkill.Level - 1) * upNum;
            }          
            // The scale is in ten-thousandths of the skill's total hurt values, e.g. 5000 and
            // m_totalHurtPct 60 turn 140 into 170.
            var val = Convert.ToInt32(strs[3]) / (MnDouble)10000;
            baseNum = (int)(baseNum + m_castSkill.GetSkillData().m_totalHurtPct * val);
            extraNum = (int)(extraNum + m_castSkill.GetSkillData().m_totalHurtAdd * val);
            var totalHurt = HurtHelper.CalcHurt(m_castSkill, m_unitObj, baseNum, extraNum);
            var attacker = m_castSkill == null ? null : m_castSkill.Caster;
            GameLog.Fight.Info("UnitId:{0} Before TriggerSpecialEffect curHP:{1}", m_unitObj.ID, m_unitObj.Prop.m_hpCur);
            UnitPropertyProxy.ReduceHp(m_unitObj, attacker, totalHurt);
            GameLog.Fight.Info("UnitId:{0} After TriggerSpecialEffect curHP:{1}", m_unitObj.ID, m_unitObj.Prop.m_hpCur);
            // The hurt type is marked after ReduceHp has already run.
            m_unitObj.StatusInfo.hurtType = HurtType.Buff;
        }
    
        /// <summary>
        /// Same string format and level and scale rules as ProcessHpCurEffect, but the result goes
        /// through CalcHeal and is added as HP.
        /// </summary>
        void ProcessHealEffect(string value)
        {
            if (m_castSkill == null)
            {
                return;
            }
            var strs = value.Split(';');
            if (strs.Length != 4)
            {
                return;
            }
            var baseNum = Convert.ToInt32(strs[0]);
            var extraNum = Convert.ToInt32(strs[1]);
            var upNum = Convert.ToInt32(strs[2]);
            if (m_castSkill.Level > 1 && upNum != 0)
            {
                baseNum += (m_castSkill.Level - 1) * upNum;
            }          
            var val = Convert.ToInt32(strs[3]) / (MnDouble)10000;
            baseNum = (int)(baseNum + m_castSkill.GetSkillData().m_totalHurtPct * val);
            extraNum = (int)(extraNum + m_castSkill.GetSkillData().m_totalHurtAdd * val);
            var heal = HurtHelper.CalcHeal(m_castSkill, m_unitObj, baseNum, extraNum);
            var attacker = m_castSkill == null ? null : m_castSkill.Caster;
            GameLog.Fight.Info("UnitId:{0} Before TriggerSpecialEffect curHP:{1}", m_unitObj.ID, m_unitObj.Prop.m_hpCur);
            UnitPropertyProxy.AddHp(m_unitObj, attacker, heal.amount);
            GameLog.Fight.Info("UnitId:{0} After TriggerSpecialEffect curHP:{1}", m_unitObj.ID, m_unitObj.Prop.m_hpCur);
            m_unitObj.StatusInfo.hurtType = HurtType.Buff;
        }

        /// <summary>
        /// Expects "weaponType;targetType;actIndex;amount". A nonzero weapon type only works on
        /// players: target type 1 changes every normal skill of that weapon, 2 its weapon skill,
        /// and any other type does nothing.
        /// </summary>
        void ProcessSkillProp(string name, string value, bool add)
        {
            var values = value.Split(';');
            if (values.Length != 4)
            {
                return;
            }
            var weaponType = Convert.ToInt32(values[0]);
            var targetType = Convert.ToInt32(values[1]);
            var actIndex = Convert.ToInt32(values[2]);
            var num = Convert.ToInt32(values[3]);
            if (weaponType != 0)
            {
                var player = m_unitObj as PlayerObject;
                if (player == null)
                {
                    return;
                }
                if (targetType == 1)   // 修改某武器类型普攻技能
                {
                    var skills = player.GetNormalSkillsByWeaponType(weaponType);
                    if (skills != null)
                    {
                        foreach (var skill in skills)
                        {
                            ProcessSkillProp(skill, name, num, add);
                        }
                    }
                }
                else if (targetType == 2)  // 修改某武器类型武器绝技
                {
                    var skill = player.GetWeaponSkillByWeaponType(weaponType);
                    if (skill != null)
                    {
                        ProcessSkillProp(skill, name, num, add);
                    }
                }
            }
            else
            {
                // Weapon type 0 picks one skill of any unit by its slot index.
                var skill = m_unitObj.GetSkill(actIndex);
                if (skill != null)
                {
                    ProcessSkillProp(skill, name, num, add);
                }
            }
        }

        void ProcessSkillProp(UnitSkill skill, string name, int value, bool add)
        {
            // An amount of 0 changes nothing, and names outside the three skill-stat names are
            // ignored.
            if (value == 0)
            {
                return;
            }
            SkillProp prop;
            if (name == "SkillCrit")
            {
                prop = SkillProp.Crit;
            }
            else if (name == "SkillCritHurtPct")
            {
                prop = SkillProp.CritHurtPct;
            }
            else if (name == "SkillHurtPct")
            {
                prop = SkillProp.HurtPct;
            }
            else
            {
                return;
            }
            if (add)
            {
                skill.GetSkillData().AddSkillProp(prop, value);
            }
            else
            {
                skill.GetSkillData().DecSkillProp(prop, value);
            }
        }

        public void RemoveEffect()
        {
            foreach (var pair in m_specialPropList)
            {
                RemoveSpecialEffect(pair.Key, pair.Value);
            }

            // Uses the same stack rule as TriggerEffect; since stack changes after the trigger
            // already adjusted the unit, removing m_multiNum stacks takes off everything still
            // applied.
            var multiNum = m_cfgBuff.isPropAdd ? m_multiNum : 1;
            if (m_triggered)
            {
                RemoveBuffProp(multiNum);
            }
        }

        void RemoveSpecialEffect(string name, string value)
        {
            // Nothing is undone before the first trigger, because nothing was applied. HpCur,
            // HpCurPct, HealEffect, Energy and ExtraHurt have no case here, so their HP and energy
            // changes stay.
            if (!m_triggered)
            {
                return;
            }
            switch (name)
            {
                case "God":
                    m_unitObj.State.RemoveState(UnitStateKey.God);
                    break;
                case "Stun":
                    m_unitObj.RemoveStun();
                    break;
                case "Shield":
                    UnitPropertyProxy.SetShield(m_unitObj, 0);
                    break;
                case "SkillCrit":
                case "SkillCritHurtPct":
                case "SkillHurtPct":
                    ProcessSkillProp(name, value, false);
                    break;
                case "Confusion":
                    m_unitObj.State.RemoveState(UnitStateKey.Confusion);
                    break;
            }
        }

        /// <summary>
        /// A total of -1 means permanent and never finishes.
        /// </summary>
        public bool IsFinish => m_totalTime != -1 && m_curTime >= m_totalTime;

        /// <summary>
        /// Tells whether a config key goes to the special-effect list instead of being summed as a
        /// stat.
        /// </summary>
        public static bool IsSpecialProp(string name)
        {
            return m_specialProp.Contains(name);
        }

        /// <summary>
        /// Used as the base for the ExtraHurt effect; it is read here and written elsewhere.
        /// </summary>
        public int TotalExtraHurt { get; set; }

        public UnitSkill CastSkill => m_castSkill;

        public UnitSkillHit CastSkillHit => m_castSkillHit;

        public MnDouble GetTimePct()
        {
            // Permanent or zero-length buffs report 0 so nothing divides by zero.
            if (m_totalTime == -1 || m_totalTime == 0)
            {
                return 0;
            }
            else
            {
                // Not clamped, e.g. 1500 of 3000 gives 0.5, and time past the total gives more
                // than 1.
                return m_curTime / (MnDouble)m_totalTime;
            }
        }

        /// <summary>
        /// Builds a new dictionary of each per-stack value times multiNum and hands it to the unit;
        /// RemoveBuffProp does the same with removal, so both must receive matching counts.
        /// </summary>
        void AddBuffProp(int multiNum)
        {
            var propDict = new Dictionary<string, int>();
            foreach (var pair in m_propDict)
            {
                var num = pair.Value * multiNum;
                propDict[pair.Key] = num;
            }
            m_unitObj.Prop.AddBuffProp(propDict);
        }

        void RemoveBuffProp(int multiNum)
        {
            var propDict = new Dictionary<string, int>();
            foreach (var pair in m_propDict)
            {
                var num = pair.Value * multiNum;
                propDict[pair.Key] = num;
            }
            m_unitObj.Prop.RemoveBuffProp(propDict);
        }

        /// <summary>
        /// Set by Init when a Shield entry is present.
        /// </summary>
        public bool HasShield { get; set; }

        /// <summary>
        /// A multiNum of 0 means use the current stack count.
        /// </summary>
        public string GetActName(int multiNum = 0)
        {
            if (multiNum == 0)
            {
                multiNum = m_multiNum;
            }
            var actNames = m_cfgBuff.actName;
            // Stacks past the end of the list use the last name, e.g. 3 names and 5 stacks give
            // index 2; an empty list or a count of 0 or less returns an empty string.
            var actIndex = Mathf.Min(actNames.Length, multiNum) - 1;
            if (actIndex >= 0)
            {
                return actNames[actIndex];
            }
            return string.Empty;
        }

        /// <summary>
        /// Must run before any other call. initMultiNum and maxMultiNum are raised to at least 1.
        /// </summary>
        public void Init(ConfSkillBuff cfgBuff, UnitObject unitObj, UnitSkill castSkill, UnitSkillHit castSkillHit, List<KeyValuePair<string, string>> propList, int initMultiNum, int maxMultiNum, int totalTime, int periodTime)
        {
            m_cfgBuff = cfgBuff;
            m_unitObj = unitObj;
            m_castSkill = castSkill;
            m_castSkillHit = castSkillHit;
            m_multiNum = Math.Max(initMultiNum, 1);
            m_maxMultiNum = Math.Max(maxMultiNum, 1);
            m_totalTime = totalTime;
            m_periodTime = periodTime;
            m_curTime = 0;

            foreach (var pair in propList)
            {
                // Special entries keep their raw strings in config order, so TriggerEffect and
                // RemoveEffect walk them in that same order.
                if (IsSpecialProp(pair.Key))
                {
                    m_specialPropList.Add(new KeyValuePair<string, string>(pair.Key, pair.Value));

                    if (pair.Key == "Shield")
                    {
                        HasShield = true;
                    }
                }
                else
                {
                    int num;
                    // Repeated keys add together, because a missing key starts at 0.
                    m_propDict.TryGetValue(pair.Key, out num);

                    var values = pair.Value.Split(';');
                    num += Convert.ToInt32(values[0]);
                    // Numeric entries read "base;perLevel", e.g. "50;10" at skill level 4 give 80;
                    // the per-level part is used only when there is a cast skill.
                    if (castSkill != null && castSkill.Level > 1 && values.Length > 1)
                    {
                        num += (castSkill.Level - 1) * Convert.ToInt32(values[1]);
                    }
                    m_propDict[pair.Key] = num;
                }
            }

        }

        ConfSkillBuff m_cfgBuff;
        UnitObject m_unitObj;
        UnitSkill m_castSkill;
        UnitSkillHit m_castSkillHit;

        // 当前buf已存在的时间 ms
        int m_curTime;

        // buff总持续时间 ms，-1表示永久
        int m_totalTime;

        // 触发周期，0表示只触发一次
        int m_periodTime;

        // 是否触发过
        bool m_triggered;

        /// <summary>
        /// The elapsed time at which Update fires next; it moves forward by m_periodTime on each
        /// trigger.
        /// </summary>
        int m_nextTriggerTime;

        /// <summary>
        /// Current stack count, kept between 0 and m_maxMultiNum by the add and remove methods.
        /// </summary>
        int m_multiNum;
        int m_maxMultiNum;

        /// <summary>
        /// Keys that TriggerSpecialEffect handles by name instead of adding them as stats.
        /// </summary>
        static HashSet<string> m_specialProp = new HashSet<string>()
        {
            "HpCur",
            "HpCurPct",
            "Energy",
            "God",
            "Stun",
            "Shield",
            "ExtraHurt",
            "SkillCrit",
            "SkillCritHurtPct",
            "SkillHurtPct",
            "HealEffect",
            "Confusion",
        };

        /// <summary>
        /// The summed bonus for a single stack per stat name, already scaled by cast skill level.
        /// </summary>
        Dictionary<string, int> m_propDict = new Dictionary<string, int>();
        List<KeyValuePair<string, string>> m_specialPropList = new List<KeyValuePair<string, string>>();
    }
}
