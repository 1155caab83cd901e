/*
 * A battle unit for a player, built from a server fight record. Init reads the record, derives
 * properties, horses, a filtered and sorted weapon list, and the godhood and revive skills, then
 * mounts and equips the first weapon. Each frame, Update drives the automatic normal-attack loop,
 * cooldowns, the godhood and shapeshift timers, and four energy regeneration timers. Weapon
 * switching always goes through OnChangeWeapon, which swaps passive skills, talent, crit bonus and
 * the horse. All the per-weapon dictionaries share the weapon sn as their key. Skill overrides
 * gate use on energies and counts, charge costs, advance combo indices and shared cooldowns, and
 * broadcast changes through Messenger; the local player's counters are also written to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// Extends UnitObject with weapon, horse, godhood, shapeshift and energy handling; m_state,
    /// m_curSkill, m_property, m_move and the skill counters used here are inherited from the base
    /// class.
    /// </summary>
    public class PlayerObject : UnitObject
    {
        // 配置表相关
        protected ConfPlayer m_cfgPlayer;                     // 玩家配置
        /// <summary>
        /// Stays null until the first OnChangeWeapon, which is why the weapon getters and the
        /// enable helpers check it for null.
        /// </summary>
        protected ConfWeaponBasic m_cfgWeapon;                // 当前装备武器配置
        protected UnitSkill m_godSkill;                       // 神格技
        protected UnitSkill m_godInterruptSkill;              // 神格打断技
        protected UnitSkill m_godFinalSkill;                  // 神格终止技
        /// <summary>
        /// Counts down in UpdateGodhood in the same units as deltaTime; it can go below zero before
        /// the state is left, and it is zeroed on death.
        /// </summary>
        protected int m_godhoodTime;                          // 神格持续时间
        /// <summary>
        /// Reloaded from the godhood config each time godhood is entered and decremented in
        /// OnUseSkill; CanUseSkill compares it against zero.
        /// </summary>
        protected int m_godInterruptSkillLimitNum;            // 神格打断技次数限制
        /// <summary>
        /// Set to 1 in Init when a godhood config exists and decremented in OnUseSkill after each
        /// final skill.
        /// </summary>
        protected int m_godFinalSkillLimitNum;                // 神格终止技次数限制
        protected UnitSkill m_petSkill;                       // 解放技
        protected int m_petSkillLimitNum;                     // 解放技次数限制
        protected UnitSkill m_reviveSkill;                    // 复活技能

        /// <summary>
        /// Delay before the next automatic normal attack; OnSkillCastEnd sets it from the finished
        /// skill's config and Revive clears it to 0.
        /// </summary>
        protected int m_normalAttackIntervalTime;             // 普通攻击之间的间隔
        protected int m_normalAttackIndex;                    // 第几下普通攻击
        /// <summary>
        /// Set to the global cooldown after each successful ChangeWeapon, decremented in Update,
        /// and cleared by ResetDefaultWeapon so a forced fallback never blocks the next switch.
        /// </summary>
        protected int m_changeWeaponCoolTime;                 // 切换武器冷却

        /// <summary>
        /// While positive, HealthRecover refuses to heal the local player; set to the global bottle
        /// time after each heal.
        /// </summary>
        private float m_helthBottleCoolTime;                   // 生命药水冷却
        /// <summary>
        /// These regeneration timers start at their global interval in Init and count down in
        /// UpdateAutoRecoverEnergy, where each is topped up by its interval instead of being reset.
        /// </summary>
        private int m_autoRecoverEnergyTime;                   // 自动恢复武器能量
        private int m_autoRecoverAncientEnergyTime;            // 自动恢复异兽能量
        private int m_autoRecoverShiftEnergyTime;              // 自动恢复闪避能量
        private int m_autoRecoverHorseDuntEnergyTime;          // 自动恢复坐骑重击能量
        /// <summary>
        /// The handle of the buff added on leaving the zone, kept so RemoveNotRepZoneBuff removes
        /// that exact instance; null when none is active.
        /// </summary>
        protected UnitBuff m_notRepZoneBuff;                   // 非巡航区BUFF
        protected int m_mountCoolTime;                         // 上马冷却
        /// <summary>
        /// Position in the current weapon's skill chain; wraps in OnUseSkill and returns to 0 when
        /// a different kind of skill is used or a skill ends uninterrupted.
        /// </summary>
        protected int m_curWeaponSkillIndex;                   // 当前武器技能索引
        /// <summary>
        /// Remaining shapeshift time; the state itself ends only through FinishShapeshift.
        /// </summary>
        protected int m_shapeshiftTime;                        // 变身持续时间
        /// <summary>
        /// The m_horseDict entry for the equipped weapon's sn, or null when that weapon has no
        /// deploy entry.
        /// </summary>
        protected HorseInfo m_curHorse;                        // 当前坐骑

        public PlayerObject()
        {
            m_type = BattleObjectType.Player;
            CanRevive = true;
        }

        /// <summary>
        /// Expects data to be an object[] holding a long ID at index 0 and a DFightHuman at index
        /// 1. The order of the steps matters: properties are set before energies are overridden,
        /// and horses are built before the weapons, because equipping the first weapon looks up its
        /// horse.
        /// </summary>
        public override void Init(object data)
        {
            base.Init(data);

            object[] dataArray = data as object[];

            ID = (long)dataArray[0];
            humanInfo = dataArray[1] as DFightHuman;
            m_cfgPlayer = ConfPlayer.Get(humanInfo.playerSn);
            SetModelSn(m_cfgPlayer.modelSn);

            string[] propNames;
            int[] propValues;
            GetPlayerProp(humanInfo.prop, out propNames, out propValues);
            InitProp(propNames, propValues);
            // In these four fight types, weapon and shift energy start from global initial values,
            // replacing whatever InitProp produced.
            if ((BattleLogicModule.Instance.FightType == EFight.FightMainInst) ||
                (BattleLogicModule.Instance.FightType == EFight.FightExtInst) ||
                (BattleLogicModule.Instance.FightType == EFight.FightRandomRep) ||
                (BattleLogicModule.Instance.FightType == EFight.FightChallengeRep))
            {
                Prop.m_energy = GlobalParamConfig.initWeaponEnergy;
                Prop.m_shiftEnergy = GlobalParamConfig.initShiftEnergy;
            }

            m_autoRecoverEnergyTime = GlobalParamConfig.autoRecoverEnergyInterval;
            m_autoRecoverAncientEnergyTime = GlobalParamConfig.autoRecoverAncientEnergyInterval;
            m_autoRecoverShiftEnergyTime = GlobalParamConfig.autoRecoverShiftEnergyInterval;
            m_autoRecoverHorseDuntEnergyTime = GlobalParamConfig.autoRecoverHorseDuntEnergyInterval;

            // InitHorse must run before OnChangeWeapon(0), because ChangeHorse reads m_horseDict
            // by the first weapon's sn.
            InitHorse(humanInfo.deploy);
            Mount();

            // Only PVE weapons are kept, sorted by attributeType in descending order, so index 0,
            // the default weapon, is the one with the highest attribute type.
            List<DWeaponBattle> repWeaponList = GetRepWeaponList(humanInfo.weaponBattle);
            InitWeaponList(repWeaponList);
            OnChangeWeapon(0);

            // Godhood and final skills are added only when a godhood config exists for the current
            // GodhoodSn value.
            ConfGodhood cfgGodhood = ConfGodhood.Get(GodhoodSn);
            if (cfgGodhood != null)
            {
                m_godSkill = AddSkill(cfgGodhood.godSkill);
                m_godFinalSkill = AddSkill(cfgGodhood.godFinalSkill);
                m_godFinalSkillLimitNum = 1;
            }

            m_reviveSkill = AddSkill(GlobalParamConfig.reviveSkillId);

            // The deploy skill sns are passed along with m_horseSpecialSkillList, the list that
            // HorseSpecialSkill and HorseSpecialSkillIndex later index into.
            AddSkills(humanInfo.deploy.skillSn.ToArray(), m_horseSpecialSkillList);

            // Energies and counters resume from the record. Assigning HealthBottleCount goes
            // through its setter, which broadcasts the count and, for the local player, also
            // stores it under the final key.
            Prop.m_ancientEnergy = humanInfo.skillPower;
            Prop.m_horseDuntEnergy = humanInfo.mpCur;
            m_curHorseSpecialSkillIndex = humanInfo.skillTimes;
            HealthBottleCount = humanInfo.healthCount;

            // Only for the local player are the starting values written under "Init" keys; the
            // setters of HealthBottleCount and HorseSpecialSkillIndex write the matching "Final"
            // keys as the fight goes on.
            if (ID == PlayerModel.Instance.BattleID)
            {
                PlayerPrefs.SetInt("PlayerRandomRepInitRoomIdx", RepModule.Instance.randomRepIdx);
                PlayerPrefs.SetInt("PlayerAncientInitEnergy", Prop.m_ancientEnergy);
                PlayerPrefs.SetInt("PlayerHorseDuntInitEnergy", Prop.m_horseDuntEnergy);
                PlayerPrefs.SetInt("PlayerHorseSpecialSkillInitIndex", m_curHorseSpecialSkillIndex);
                PlayerPrefs.SetInt("PlayerHealthInitNum", HealthBottleCount);
            }
        }

        public ConfPlayer CfgPlayer
        {
            get
            {
                return m_cfgPlayer ;
            }
        }

        /// <summary>
        /// 切换装备
        /// </summary>
        public void ChangeWeapon(int index)
        {
            // Checks run in order: the index is past the end or already selected, the switch is on
            // cooldown, the weapon is broken (useNumLimit 0), then a running attack; each failing
            // check returns without changing anything.
            if (index >= m_weaponList.Count || m_selectedWeaponIndex == index)
            {
                return;
            }

            // 武器切换冷却中
            if (m_changeWeaponCoolTime > 0)
            {
                GameLog.Sytabex.Debug("武器切换冷却中.");
                return;
            }

            if (m_weaponList[index].useNumLimit == 0)
            {
                GameLog.Sytabex.Debug("武器已损毁.");
                return;
            }

            // A running Normal or Weapon skill is interrupted so the switch can happen; any other
            // skill type in progress blocks the switch.
            if (m_state.HasState(UnitStateKey.Attack))
            {
                // 切换武器能打断普通攻击, 但不重置切换CD
                SkillType skillType = (SkillType)m_curSkill.CfgSkill.type;
                if (skillType != SkillType.Normal && skillType != SkillType.Weapon)
                {
                    GameLog.Sytabex.Debug("技能使用中不能切换武器.");
                    return;
                }
                InterruptSkill(true);
            }
            // After the switch, the cooldown starts and listeners are told the new index. If the
            // new weapon has a change skill, it is then cast with no target, because m_cfgWeapon
            // already points at the new weapon.
            OnChangeWeapon(index);
            m_changeWeaponCoolTime = GlobalParamConfig.changeWeaponCoolTime;
            Messenger<long, int>.Broadcast(MessengerEvent.PlayerWeaponChanged, ID, index);
            UnitSkill changeWeaponSkill;
            if (m_changeWeaponSkillDict.TryGetValue(m_cfgWeapon.sn, out changeWeaponSkill))
            {
                UseSkill(changeWeaponSkill.CfgSkill.sn, null);
            }
        }

        /// <summary>
        /// Returns to weapon 0 with no cooldown and broadcasts the index; OnSkillEnd uses it when
        /// the selected weapon's uses reach 0.
        /// </summary>
        protected void ResetDefaultWeapon()
        {
            OnChangeWeapon(0);
            m_changeWeaponCoolTime = 0;
            Messenger<long, int>.Broadcast(MessengerEvent.PlayerWeaponChanged, ID, m_selectedWeaponIndex);
        }

        /// <summary>
        /// The order is required. The old weapon's passives, talent and crit are removed while
        /// m_cfgWeapon still names it, and only then is the new weapon loaded and enabled. On the
        /// first call m_cfgWeapon is null, so the removal steps return early.
        /// </summary>
        protected void OnChangeWeapon(int index)
        {
            // 取消之前武器的被动技能
            EnablePassiveSkillsAndTalent(m_cfgWeapon, false);
            EnableWeaponAdditiveProp(m_cfgWeapon, false);

            m_selectedWeaponIndex = index;
            // index must be valid for m_weaponList, since it is used without a range check here.
            m_cfgWeapon = ConfWeaponBasic.Get(m_weaponList[index].weapon.sn);
            m_normalAttackIndex = 0;

            // 激活新武器的被动技能
            EnablePassiveSkillsAndTalent(m_cfgWeapon, true);
            EnableWeaponAdditiveProp(m_cfgWeapon, true);

            ChangeHorse(m_cfgWeapon.sn);
            OnActiveWeapon();
            // Set directly, so no PlayerCurWeaponSkillChanged broadcast happens, unlike
            // SetCurWeaponSkill.
            m_curWeaponSkillIndex = 0;
        }

        /// <summary>
        /// Toggles the weapon's passive skill and talent, looked up by weapon sn. On disable it
        /// also removes the buffs those skills created. m_talent is only replaced on enable; it is
        /// not cleared on disable.
        /// </summary>
        protected void EnablePassiveSkillsAndTalent(ConfWeaponBasic cfgWeapon, bool enable)
        {
            if (cfgWeapon == null)
            {
                return;
            }

            List<UnitSkill> toRemoveSkills = new List<UnitSkill>();

            UnitSkill pasiveSkill;
            if (m_passiveSkillDict.TryGetValue(cfgWeapon.sn, out pasiveSkill))
            {
                pasiveSkill.IsEnable = enable;
                toRemoveSkills.Add(pasiveSkill);
            }

            UnitTalent talent;
            if (m_talentDict.TryGetValue(cfgWeapon.sn, out talent))
            {
                talent.IsEnable = enable;
                toRemoveSkills.AddRange(talent.GetPassiveSkillList());

                if (enable)
                {
                    m_talent = talent;
                }
            }

            // 取消BUFF
            if (!enable)
            {
                UnitBuffProxy.RemoveBuffs(this, toRemoveSkills);
            }
        }

        /// <summary>
        /// Applies the weapon's crit percent as a fixed "Crit" property; add and remove build the
        /// same dictionary, so a disable undoes the matching enable. A crit of 0 does nothing.
        /// </summary>
        protected void EnableWeaponAdditiveProp(ConfWeaponBasic cfgWeapon, bool enable)
        {
            if (cfgWeapon == null || cfgWeapon.critPct == 0)
            {
                return;
            }

            Dictionary<string, int> propDict = new Dictionary<string, int>();
            propDict.Add("Crit", cfgWeapon.critPct);
            if (enable)
            {
                m_property.AddFixedProp(propDict);
            }
            else
            {
                m_property.RemoveFixedProp(propDict);
            }
        }

        /// <summary>
        /// Strips the outgoing horse's dunt skill buffs and disables and strips its passives, then
        /// selects the horse for weaponSn. TryGetValue leaves m_curHorse null when there is no
        /// entry; in that case the model is left unchanged.
        /// </summary>
        protected void ChangeHorse(int weaponSn)
        {
            if (m_curHorse != null)
            {
                if (m_curHorse.m_duntSkill != null)
                {
                    UnitBuffProxy.RemoveBuffs(this, m_curHorse.m_duntSkill);
                }
                if (m_curHorse.m_passiveSkillList.Count > 0)
                {
                    foreach (var item in m_curHorse.m_passiveSkillList)
                    {
                        item.IsEnable = false;
                    }
                    UnitBuffProxy.RemoveBuffs(this, m_curHorse.m_passiveSkillList);
                }
            }

            m_horseDict.TryGetValue(weaponSn, out m_curHorse);

            if (m_curHorse != null)
            {
                foreach (var item in m_curHorse.m_passiveSkillList)
                {
                    item.IsEnable = true;
                }

                // The model is switched to the horse's active model, and collision is rechecked
                // after the change.
                SetModelSn(m_curHorse.m_cfgHorse.activeModelSn);
                m_move.CheckCollision();
            }
        }

        /// <summary>
        /// Clears the Normal and Weapon use and hit counters so counts from the previous weapon do
        /// not carry over. It then raises the WeaponActive passive event, after the new weapon's
        /// passives have been enabled.
        /// </summary>
        protected void OnActiveWeapon()
        {
            m_skillUseCounter.Remove(SkillType.Normal);
            m_skillUseCounter.Remove(SkillType.Weapon);
            m_skillHitTargetCounter.Remove(SkillType.Normal);
            m_skillHitTargetCounter.Remove(SkillType.Weapon);
            m_skillHitTargetPerHitCounter.Remove(SkillType.Normal);
            m_skillHitTargetPerHitCounter.Remove(SkillType.Weapon);
            CheckPassiveSkill(PassiveSkillEvent.WeaponActive);
        }

        /// <summary>
        /// Every input weapon gets a WeaponInfo, even when its configs are missing, so m_weaponList
        /// indices match the input order. If the basic or advance config is missing, useNumLimit
        /// stays 0 and ChangeWeapon treats the weapon as broken. A failed lookup skips only the
        /// skills that come after it.
        /// </summary>
        protected void InitWeaponList(List<DWeaponBattle> weaponList)
        {
            m_weaponList.Clear();
            m_weaponAttributeOfSkills.Clear();
            foreach (var item in weaponList)
            {
                var weaponInfo = new WeaponInfo()
                {
                    weapon = item
                };
                m_weaponList.Add(weaponInfo);

                var weaponSn = item.sn;
                var weaponBasic = ConfWeaponBasic.Get(weaponSn);
                if (weaponBasic == null)
                {
                    GameLog.Sytabex.Error("WeaponBasic表格找不到sn:{0}.", weaponSn);
                    continue;
                }
                var confAdvance = ConfWeaponAdvance.Get(weaponBasic.attributeType, item.advLv);
                if (confAdvance == null)
                {
                    GameLog.Sytabex.Error("WeaponAdvance表格找不到sn:{0}, advLv:{1}.", weaponBasic.attributeType, item.advLv);
                    continue;
                }
                weaponInfo.useNumLimit = weaponBasic.useNumLimit;
                var confWeaponSagecraft = ConfWeaponSagecraft.Get(weaponBasic.attributeType, item.sagecraftLv);
                if (confWeaponSagecraft == null)
                {
                    GameLog.Sytabex.Error("WeaponSagecraft表格找不到sn:{0}, level:{1}.", weaponBasic.attributeType, item.sagecraftLv);
                    continue;
                }
                // One weapon level is used for the passive, chain, power, shift and change skills
                // of this weapon.
                var weaponLevel = WeaponsModel.Instance.GetWeaponLv(item);

                // The passive skill is registered before the advance-sub checks, so it survives
                // those later failures.
                if (weaponBasic.passiveSkill > 0)
                {
                    var skill = AddSkill(weaponBasic.passiveSkill, weaponLevel, false);
                    if (skill != null)
                    {
                        m_passiveSkillDict[weaponSn] = skill;
                        m_weaponAttributeOfSkills[skill.CfgSkill.sn] = weaponBasic.attributeType;
                    }
                }

                var confAdvSub = WeaponsModel.Instance.GetAdvSub(confAdvance, weaponSn);
                if (confAdvSub == null)
                {
                    GameLog.Sytabex.Error("WeaponAdvance表格数据sn:{0}, advLv:{1} 没有配置武器sn:{2}.",
                        confAdvance.sn, confAdvance.advLv, weaponSn);
                    continue;
                }
                if (confAdvSub.skill == 0)
                {
                    GameLog.Sytabex.Error("WeaponAdvance表格数据sn:{0}, advLv:{1}, weaponBasicSn:{2}没有配置普通技能.",
                        confAdvance.sn, confAdvance.advLv, weaponSn);
                    continue;
                }
                if (confAdvSub.skillPower == 0)
                {
                    GameLog.Sytabex.Error("WeaponAdvance表格数据sn:{0}, advLv:{1}, weaponBasicSn:{2}没有配置重击技能.",
                        confAdvance.sn, confAdvance.advLv, weaponSn);
                    continue;
                }

                var confLevelUp = ConfWeaponLevelUp.Get(weaponSn, weaponLevel);
                if (confLevelUp == null)
                {
                    GameLog.Sytabex.Error("WeaponLevelUp表格找不到sn:{0}, level:{1}.", weaponSn, weaponLevel);
                    continue;
                }
                // 插入普通技能链
                var normalSkillList = new List<UnitSkill>();
                m_weaponSkillDict[weaponSn] = normalSkillList;
                int normalSkillSn = confAdvSub.skill;
                while (normalSkillSn != 0)
                {
                    var skill = AddSkill(normalSkillSn, weaponLevel, true);
                    if (skill != null)
                    {
                        normalSkillList.Add(skill);
                        m_weaponAttributeOfSkills[skill.CfgSkill.sn] = weaponBasic.attributeType;
                        // confLevelUp cannot be null here because the null case continued above;
                        // damage is set from the level-up attack values.
                        if (confLevelUp != null) skill.GetSkillData().SetTotalHurt(confLevelUp.atkProb, confLevelUp.atkFix, confLevelUp.worldAtkProb);
                        normalSkillSn = skill.CfgSkill.nextSkillSn;
                    }
                    else
                    {
                        normalSkillSn = 0;
                    }
                }
                // 异兽技能
                var ancientSkill = AddSkill(confAdvSub.skillPower, weaponLevel, true);
                if (ancientSkill != null)
                {
                    m_ancientSkillDict[weaponSn] = ancientSkill;
                    m_weaponAttributeOfSkills[ancientSkill.CfgSkill.sn] = weaponBasic.attributeType;
                    if (confLevelUp != null) ancientSkill.GetSkillData().SetTotalHurt(confLevelUp.atkProb, confLevelUp.atkFix, confLevelUp.worldAtkProb);
                }

                // 闪避技能
                if (weaponBasic.shiftSkill > 0)
                {
                    var skill = AddSkill(weaponBasic.shiftSkill, weaponLevel, true);
                    if (skill != null)
                    {
                        m_shiftSkillDict[weaponSn] = skill;
                    }
                }

                // The change skill is what ChangeWeapon casts after switching to this weapon.
                if (weaponBasic.changeSkill > 0)
                {
                    var skill = AddSkill(weaponBasic.changeSkill, weaponLevel, true);
                    if (skill != null)
                    {
                        m_changeWeaponSkillDict[weaponSn] = skill;
                    }
                }
            }
        }

        public int WeaponAttributeType
        {
            // 0 when no weapon has been equipped yet.
            get { return m_cfgWeapon == null ? 0 : m_cfgWeapon.attributeType; }
        }

        /// <summary>
        /// Returns the attribute type recorded when the skill was created, or, for skills never
        /// mapped, the attribute type of the currently equipped weapon.
        /// </summary>
        public int GetWeaponAttributeTypeBySkill(UnitSkill skill)
        {
            int weaponAttributeType;
            if (m_weaponAttributeOfSkills.TryGetValue(skill.CfgSkill.sn, out weaponAttributeType))
            {
                return weaponAttributeType;
            }
            return WeaponAttributeType;
        }

        /// <summary>
        /// A dead player only drops out of godhood: clearing m_curSkill and the timer leaves the
        /// state at once instead of waiting for a skill end. Living players run the auto attack,
        /// cooldowns, godhood, shapeshift and energy regeneration in that order.
        /// </summary>
        public override void Update(int deltaTime)
        {
            base.Update(deltaTime);

            if (IsDead)
            {
                // 死亡后解除神格状态
                if (m_state.HasState(UnitStateKey.Godhood))
                {
                    m_godhoodTime = 0;
                    m_curSkill = null;
                    LeaveGodhoodState();
                }
                return;
            }

            // 处理普通攻击
            UpdateAutoCastNormalSkill(deltaTime);

            // 处理冷却
            if (m_changeWeaponCoolTime > 0)
            {
                m_changeWeaponCoolTime -= deltaTime;
            }

            if (m_helthBottleCoolTime > 0)
            {
                m_helthBottleCoolTime -= deltaTime;
            }

            UpdateGodhood(deltaTime);
            UpdateShapeshift(deltaTime);
            UpdateAutoRecoverEnergy(deltaTime);
        }

        /// <summary>
        /// Nothing happens while casting or when auto attack is forbidden. Otherwise the interval
        /// counts down and the attack fires in the same frame it runs out. For example, 300 left
        /// with delta 200 leaves 100 and returns; the next delta of 200 reaches -100 and casts.
        /// With no target found, the cast is retried each frame.
        /// </summary>
        protected void UpdateAutoCastNormalSkill(int deltaTime)
        {
            if (m_state.HasState(UnitStateKey.SkillCasting) || ForbidAutoCastNormalSkill)
            {
                return;
            }

            if (m_normalAttackIntervalTime > 0)
            {
                m_normalAttackIntervalTime -= deltaTime;
                if (m_normalAttackIntervalTime > 0)
                {
                    return;
                }
            }

            CastNormalSkill();
        }

        /// <summary>
        /// 禁止自动施放普通攻击
        /// </summary>
        public bool ForbidAutoCastNormalSkill { get; set; }

        /// <summary>
        /// Takes the chain skill at m_curWeaponSkillIndex and looks for the nearest unit within
        /// that skill's attack range that matches its target friend type; with no such unit,
        /// nothing is cast.
        /// </summary>
        protected void CastNormalSkill()
        {
            if (m_cfgWeapon == null)
            {
                return;
            }

            List<UnitSkill> normalSkillList;
            if (!m_weaponSkillDict.TryGetValue(m_cfgWeapon.sn, out normalSkillList) || normalSkillList.Count == 0)
            {
                return;
            }
            var nextNormalSkill = normalSkillList[m_curWeaponSkillIndex];
            var data = nextNormalSkill.GetSkillData();
            // 寻找最近敌人
            UnitObject targetUnitObj = StageHelper.GetNearestUnitObject(this, data.AttackRange, (SkillFriendType)data.m_cfgSkill.targetFriend, null, nextNormalSkill);
            if (targetUnitObj == null)
            {
                return;
            }
            UseSkill(nextNormalSkill.CfgSkill.sn, targetUnitObj);
        }

        /// <summary>
        /// Base checks run first; then each skill type checks its own resource. Power, shapeshift
        /// and horse special energy are checked only for the local player, while shift and god
        /// energy are checked for everyone. Shapeshift needs the full maximum energy.
        /// </summary>
        protected override bool CanUseSkill(UnitSkill skill, UnitObject tarUnitObj, int ignoreSpasticityLevel = 0)
        {
            if (!base.CanUseSkill(skill, tarUnitObj, ignoreSpasticityLevel))
            {
                return false;
            }

            if (skill.CfgSkill.type == (int)SkillType.Ancient)
            {
                // 异兽技检查能量
                if (ID == PlayerModel.Instance.BattleID && m_property.m_ancientEnergy < GlobalParamConfig.perCostAncientEnergy)
                {
                    GameLog.Sytabex.Debug("异兽能量不足.");
                    return false;
                }
            }
            else if (skill.CfgSkill.type == (int)SkillType.ShiftSkill)
            {
                // 闪避技检查能量
                if (m_property.m_shiftEnergy < GlobalParamConfig.perCostShiftEnergy)
                {
                    GameLog.Sytabex.Debug("闪避能量不足.");
                    return false;
                }
            }
            else if (skill.CfgSkill.type == (int)SkillType.GodSkill)
            {
                // 神格技检查能量
                if (m_property.m_godEnergy < GlobalParamConfig.godSkillPowerCost)
                {
                    GameLog.Sytabex.Debug("神格能量不足.");
                    return false;
                }
            }
            else if (skill.CfgSkill.type == (int)SkillType.GodInterruptSkill)
            {
                // 神格打断技检查次数
                if (m_godInterruptSkillLimitNum < 0)
                {
                    GameLog.Sytabex.Debug("没有次数.");
                    return false;
                }
            }
            else if (skill.CfgSkill.type == (int)SkillType.GodFinalSkill)
            {
                // 神格终结技检查次数
                if (m_godFinalSkillLimitNum < 0)
                {
                    GameLog.Sytabex.Debug("没有次数.");
                    return false;
                }
            }
            else if (skill.CfgSkill.type == (int)SkillType.PetSkill)
            {
                // 解放技检查次数
                if (m_petSkillLimitNum < 0)
                {
                    GameLog.Sytabex.Debug("没有次数.");
                    return false;
                }
            }
            else if (skill.CfgSkill.type == (int)SkillType.Shapeshift)
            {
                // 变身检查能量
                if (ID == PlayerModel.Instance.BattleID &&
                    m_property.m_shapeshiftEnergy < GlobalParamConfig.maxShapeshiftEnergy)
                {
                    GameLog.Sytabex.Debug("变身能量不足.");
                    return false;
                }
            }
            else if (skill.CfgSkill.type == (int)SkillType.HorseSpecial)
            {
                // 骑乘重击技检查能量
                if (ID == PlayerModel.Instance.BattleID &&
                    m_property.m_horseDuntEnergy < GlobalParamConfig.perCostHorseDuntEnergy)
                {
                    GameLog.Sytabex.Debug("龙重击能量不足.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Charges the same amounts CanUseSkill tests, for every player, including those whose
        /// energy was not checked. Count-limited skills have no energy cost here.
        /// </summary>
        protected override void CalcSkillCost(UnitSkill skill)
        {
            base.CalcSkillCost(skill);

            if (skill.CfgSkill.type == (int)SkillType.Ancient)
            {
                // 异兽技扣能量
                UnitPropertyProxy.ReduceAncientEnergy(this, GlobalParamConfig.perCostAncientEnergy);
            }
            else if (skill.CfgSkill.type == (int)SkillType.ShiftSkill)
            {
                // 闪避技扣能量
                UnitPropertyProxy.ReduceShiftEnergy(this, GlobalParamConfig.perCostShiftEnergy);
            }
            else if (skill.CfgSkill.type == (int)SkillType.GodSkill)
            {
                // 神格扣能量
                UnitPropertyProxy.ReduceGodEnergy(this, GlobalParamConfig.godSkillPowerCost);
            }
            else if (skill.CfgSkill.type == (int)SkillType.Shapeshift)
            {
                // 变身扣能量
                UnitPropertyProxy.ReduceShapeshiftEnergy(this, GlobalParamConfig.maxShapeshiftEnergy);
            }
            else if (skill.CfgSkill.type == (int)SkillType.HorseSpecial)
            {
                // 坐骑攻击扣能量
                UnitPropertyProxy.ReduceHorseDuntEnergy(this, GlobalParamConfig.perCostHorseDuntEnergy);
            }
        }

        /// <summary>
        /// Weapon and power skills grant horse dunt and shapeshift energy once per use:
        /// hasGetEnergy is set on the first hit that counts as a valid armor hit, and later hits of
        /// the same use add nothing.
        /// </summary>
        public override void OnSkillHitTarget(UnitSkill skill, bool isFirstHitTarget)
        {
            base.OnSkillHitTarget(skill, isFirstHitTarget);
            

            // 武器技或异兽技有效命中时获得坐骑重击能量和变身能量, isCorrectArmorHit代表该次命中是有效碰撞
            SkillType skillType = (SkillType)skill.CfgSkill.type;
            if (skillType == SkillType.Weapon || skillType == SkillType.Ancient)
            {
                if (!skill.Status.hasGetEnergy && skill.Status.isCorrectArmorHit)
                {
                    skill.Status.hasGetEnergy = true;
                    if (m_cfgWeapon != null)
                    {
                        UnitPropertyProxy.AddHorseDuntEnergy(this, skill.GetSkillData().EnergyGet);
                    }
                    if (m_cfgWeapon != null)
                    {
                        UnitPropertyProxy.AddShapeshiftEnergy(this, skill.GetSkillData().EnergyGet);
                    }
                }
            }
        }

        public ConfWeaponBasic CfgWeapon
        {
            get { return m_cfgWeapon; }
        }

        public int SelectedWeaponIndex
        {
            get { return m_selectedWeaponIndex; }
        }

        public List<WeaponInfo> WeaponList
        {
            get { return m_weaponList; }
        }

        /// <summary>
        /// Pairs the server weapon record with its remaining uses; a useNumLimit of 0 marks the
        /// weapon as unusable in ChangeWeapon and triggers the fallback in OnSkillEnd.
        /// </summary>
        public class WeaponInfo
        {
            public DWeaponBattle weapon;
            public int useNumLimit;
        }

        /// <summary>
        /// Each finished cast sets the delay before the next auto attack from its own config. A
        /// shapeshift that ran out while casting, and so was deferred by UpdateShapeshift, is
        /// finished here.
        /// </summary>
        public override void OnSkillCastEnd(UnitSkill skill, bool interrupt, UnitSkill interruptSkill)
        {
            base.OnSkillCastEnd(skill, interrupt, interruptSkill);

            m_normalAttackIntervalTime = skill.CfgSkill.normalAttackIntervalTime;

            if (m_state.HasState(UnitStateKey.Shapeshift) && m_shapeshiftTime <= 0)
            {
                FinishShapeshift();
            }
        }

        /// <summary>
        /// Godhood that ran out during the skill, and so was deferred by UpdateGodhood, is left
        /// here. A skill that ends uninterrupted resets both combo indices, while an interrupted
        /// one keeps its place in the chain.
        /// </summary>
        public override void OnSkillEnd(UnitSkill skill, bool interrupt, UnitSkill interruptSkill)
        {
            base.OnSkillEnd(skill, interrupt, interruptSkill);

            if (m_state.HasState(UnitStateKey.Godhood) && m_godhoodTime <= 0)
            {
                LeaveGodhoodState();
            }

            // When a Weapon skill ends and the selected weapon has no uses left, the player falls
            // back to weapon 0.
            if (skill.CfgSkill.type == (int)SkillType.Weapon &&
                m_weaponList[m_selectedWeaponIndex].useNumLimit == 0)
            {
                ResetDefaultWeapon();
            }

            // 被中断时武器技能的进度保留
            if (!interrupt)
            {
                SetCurWeaponSkill(0);
                SetCurHorseNormalSkill(0);
            }
        }

        /// <summary>
        /// Runs per-type bookkeeping after a skill is used, then resets the weapon combo unless the
        /// skill was a Weapon skill, and the horse combo unless it was a HorseNormal skill, so a
        /// combo only continues through uses of the same kind.
        /// </summary>
        protected override void OnUseSkill(UnitSkill skill)
        {
            base.OnUseSkill(skill);

            SkillType skillType = (SkillType)skill.CfgSkill.type;
            switch (skillType)
            {
                case SkillType.Normal:
                    {
                        break;
                    }
                case SkillType.Weapon:
                    {
                        List<UnitSkill> weaponSkillList;
                        if (m_weaponSkillDict.TryGetValue(m_cfgWeapon.sn, out weaponSkillList))
                        {
                            // 同一个武器技的CD是共享的
                            foreach (var tempSkill in weaponSkillList)
                            {
                                // Every skill in the current weapon's chain gets the used skill's
                                // full cooldown, so they share one cooldown. The index then wraps:
                                // in a chain of 3 at index 2, (2 + 1) % 3 = 0.
                                tempSkill.CoolTime = skill.CoolTimeTotal;
                            }
                            SetCurWeaponSkill((m_curWeaponSkillIndex + 1) % weaponSkillList.Count);
                        }
                        break;
                    }
                case SkillType.GodSkill:
                    {
                        EnterGodhoodState();

                        // 防守模式或护送模式的神格冷却时间会缩短
                        RepModeLogic modeLogic = StageObject.Instance.GetRepModeLogic();
                        if (modeLogic != null)
                        {
                            RepMode mode = modeLogic.GetRepMode();
                            if (mode == RepMode.Defend || mode == RepMode.Guard)
                            {
                                // In Defend or Guard mode the godhood cooldown is scaled by a
                                // percent; for example, a total of 60000 at 50 gives 60000 * 50 /
                                // 100 = 30000.
                                skill.CoolTime = skill.CoolTimeTotal * GlobalParamConfig.repDefendModeGodhoodCoolTimePct / 100;
                            }
                        }
                        break;
                    }
                case SkillType.Ancient:
                    {
                        break;
                    }
                case SkillType.GodInterruptSkill:
                    {
                        m_godInterruptSkillLimitNum--;
                        break;
                    }
                case SkillType.ShiftSkill:
                    {
                        // 使用闪避技会触发CD
                        foreach (var item in m_shiftSkillDict)
                        {
                            item.Value.CoolTime = skill.CoolTimeTotal;
                        }
                        break;
                    }
                case SkillType.GodFinalSkill:
                    {
                        // 放出神格终结技后解除自身负面状态
                        RemoveAllNegativeStates();
                        m_godFinalSkillLimitNum--;
                        break;
                    }
                case SkillType.PetSkill:
                    {
                        m_petSkillLimitNum--;
                        break;
                    }
                case SkillType.Shapeshift:
                    {
                        StartShapeshift();
                        break;
                    }
                case SkillType.HorseNormal:
                    {
                        // The horse normal combo wraps the same way as the weapon chain.
                        SetCurHorseNormalSkill((m_curHorseNormalSkillIndex + 1) % m_horseNormalSkillList.Count);
                        break;
                    }
                case SkillType.HorseSpecial:
                    {
                        // Goes through the setter, which broadcasts the new special skill and
                        // stores the index for the local player; all special skills share the used
                        // skill's cooldown.
                        HorseSpecialSkillIndex += 1;
                        foreach (var item in m_horseSpecialSkillList)
                        {
                            item.CoolTime = skill.CoolTimeTotal;
                        }
                        break;
                    }
            }

            if (skillType != SkillType.Weapon)
            {
                SetCurWeaponSkill(0);
            }

            if (skillType != SkillType.HorseNormal)
            {
                SetCurHorseNormalSkill(0);
            }
        }

        /// <summary>
        /// The bottle count and cooldown are checked only for the local player. A full-health
        /// player uses nothing. The heal is HpMax times the recovery percent, truncated to int:
        /// 1000 at 0.3 gives 300.
        /// </summary>
        public void HealthRecover()
        {
            if (ID == PlayerModel.Instance.BattleID)
            {
                if (HealthBottleCount <= 0 || m_helthBottleCoolTime > 0)
                {
                    return;
                }
            }

            var curHealth = Prop.m_hpCur;
            var healthMax = Prop.GetProp("HpMax");
            if (curHealth >= healthMax)
            {
                return;
            }

            UnitPropertyProxy.AddHp(this, null, (int)(healthMax * GlobalParamConfig.healthBottleRecoverPct), false);
            HealthBottleCount--;
            m_helthBottleCoolTime = GlobalParamConfig.healthBottleTime;
        }

        public UnitSkill GodSkill
        {
            get { return m_godSkill; }
        }

        public UnitSkill GodInterruptSkill
        {
            get { return m_godInterruptSkill; }
        }

        public UnitSkill GodFinalSkill
        {
            get { return m_godFinalSkill; }
        }

        protected int m_healthBottleCount;
        /// <summary>
        /// Every assignment, including the one in Init, broadcasts the new count; for the local
        /// player it also overwrites the final PlayerPrefs value.
        /// </summary>
        public int HealthBottleCount
        {
            get { return m_healthBottleCount; }
            set
            {
                m_healthBottleCount = value;
                Messenger<long, int>.Broadcast(MessengerEvent.PlayerHealthBottleCountUpdated, ID, m_healthBottleCount);
                if (ID == PlayerModel.Instance.BattleID)
                {
                    PlayerPrefs.SetInt("PlayerHealthFinalNum", m_healthBottleCount);
                }
            }
        }

        /// <summary>
        /// Entering the zone removes the penalty buff and leaving it adds the buff again.
        /// </summary>
        public void OnRepZoneTrigger(bool start)
        {
            if (start)
            {
                RemoveNotRepZoneBuff();
            }
            else
            {
                AddNotRepZoneBuff();
            }
        }

        protected void AddNotRepZoneBuff()
        {
            // A buff sn of 0 in the global config turns the penalty buff off.
            if (GlobalParamConfig.notRepZoneBuff == 0)
            {
                return;
            }

            m_notRepZoneBuff = UnitBuffProxy.AddBuff(this, GlobalParamConfig.notRepZoneBuff);
        }

        protected void RemoveNotRepZoneBuff()
        {
            if (m_notRepZoneBuff != null)
            {
                UnitBuffProxy.RemoveBuff(this, m_notRepZoneBuff);
                m_notRepZoneBuff = null;
            }
        }

        /// <summary>
        /// 启动神格技能
        /// </summary>
        public void EnterGodhoodState()
        {
            // Clears negative states, sets the full duration and reloads the interrupt count from
            // the godhood config. It then puts every monster into the spasticity state until
            // LeaveGodhoodState reverses it. Entering again restarts the duration.
            RemoveAllNegativeStates();
            m_state.SetState(UnitStateKey.Godhood);
            m_godhoodTime = GlobalParamConfig.godSkillDuration;
            var cfgGodhood = ConfGodhood.Get(GodhoodSn);
            if (cfgGodhood != null)
            {
                m_godInterruptSkillLimitNum = cfgGodhood.godInterruptSkillLimitNum;
            }
            Messenger<long>.Broadcast(MessengerEvent.PlayerEnterGodhood, ID);
            StageObject.Instance.SetAllMonsterSpasticityState(true);
        }

        /// <summary>
        /// Undoes what EnterGodhoodState set on the player and the monsters and notifies listeners;
        /// it does not touch the remaining time.
        /// </summary>
        private void LeaveGodhoodState()
        {
            m_state.RemoveState(UnitStateKey.Godhood);
            Messenger<long>.Broadcast(MessengerEvent.PlayerLeaveGodhood, ID);
            StageObject.Instance.SetAllMonsterSpasticityState(false);
        }

        /// <summary>
        /// Once the timer runs out, the state ends here only if no skill is running; otherwise
        /// OnSkillEnd ends it. After that the timer stays at or below zero, so the early return
        /// stops further ticking.
        /// </summary>
        private void UpdateGodhood(int deltaTime)
        {
            if (m_godhoodTime <= 0)
            {
                return;
            }

            m_godhoodTime -= deltaTime;
            if (m_godhoodTime <= 0 && m_curSkill == null)
            {
                LeaveGodhoodState();
            }
        }

        /// <summary>
        /// 启动变身
        /// </summary>
        private void StartShapeshift()
        {
            // Clears negative states, sets the duration, restarts the horse dunt regeneration
            // timer, grants the maximum horse dunt energy and resets the horse normal combo.
            RemoveAllNegativeStates();
            m_state.SetState(UnitStateKey.Shapeshift);
            m_shapeshiftTime = GlobalParamConfig.shapeshiftDuration;
            m_autoRecoverHorseDuntEnergyTime = GlobalParamConfig.autoRecoverHorseDuntEnergyInterval;
            UnitPropertyProxy.AddHorseDuntEnergy(this, GlobalParamConfig.maxHorseDuntEnergy);
            SetCurHorseNormalSkill(0);
            Messenger<long, bool>.Broadcast(MessengerEvent.PlayerShapeshiftStateChanged, ID, true);
        }

        private void FinishShapeshift()
        {
            // 变身结束时在胜利后不需要消除变身状态, 避免影响胜利后硬直
            if(StageObject.Instance.Status != StageStatus.Running)
            {
                return;
            }
            m_state.RemoveState(UnitStateKey.Shapeshift);
            Messenger<long, bool>.Broadcast(MessengerEvent.PlayerShapeshiftStateChanged, ID, false);
        }

        /// <summary>
        /// An expiry that happens mid-cast is left to OnSkillCastEnd, which finishes the shapeshift
        /// once the cast ends.
        /// </summary>
        private void UpdateShapeshift(int deltaTime)
        {
            if (m_shapeshiftTime <= 0)
            {
                return;
            }

            m_shapeshiftTime -= deltaTime;
            if (m_shapeshiftTime <= 0 && !m_state.HasState(UnitStateKey.SkillCasting))
            {
                FinishShapeshift();
            }
        }

        /// <summary>
        /// Read by Init to add the godhood skills and by EnterGodhoodState to reload the interrupt
        /// count.
        /// </summary>
        public int GodhoodSn { get; set; }

        public bool IsGodhoodState
        {
            get { return m_state.HasState(UnitStateKey.Godhood); }
        }

        /// <summary>
        /// Does nothing for a living unit. It clears the god, interrupt and shift cooldowns and the
        /// auto-attack delay. With recoverAllProp it also grants god, weapon and power energy. It
        /// then revives through the base class, restores HpMax and casts the revive skill with no
        /// target.
        /// </summary>
        public void Revive(bool recoverAllProp)
        {
            if (!IsDead)
            {
                return;
            }

            if (m_godSkill != null)
            {
                m_godSkill.CoolTime = 0;
            }
            if (m_godInterruptSkill != null)
            {
                m_godInterruptSkill.CoolTime = 0;
            }
            foreach (var skill in m_shiftSkillDict)
            {
                skill.Value.CoolTime = 0;
            }
            m_normalAttackIntervalTime = 0;

            // 原地复活时不回复
            if (recoverAllProp)
            {
                UnitPropertyProxy.AddGodEnergy(this, GlobalParamConfig.reLiveAddGodEnergy);
                UnitPropertyProxy.AddEnergy(this, GlobalParamConfig.maxWeaponEnergy);
                UnitPropertyProxy.AddAncientEnergy(this, GlobalParamConfig.maxAncientEnergy);
            }

            base.Revive();
            UnitPropertyProxy.AddHp(this, null, Prop.GetProp("HpMax"), false);

            if (m_reviveSkill != null)
            {
                UseSkill(m_reviveSkill.CfgSkill.sn, null);
            }
        }

        /// <summary>
        /// Each timer is topped up by its interval rather than reset, so leftover time carries
        /// over: interval 1000, timer 50, delta 100 gives -50, then 950. Each timer grants at most
        /// once per frame, however large the delta.
        /// </summary>
        protected void UpdateAutoRecoverEnergy(int deltaTime)
        {
            m_autoRecoverEnergyTime -= deltaTime;
            if (m_autoRecoverEnergyTime <= 0)
            {
                m_autoRecoverEnergyTime += GlobalParamConfig.autoRecoverEnergyInterval;
                UnitPropertyProxy.AddEnergy(this, GlobalParamConfig.autoRecoverEnergy);
            }

            m_autoRecoverHorseDuntEnergyTime -= deltaTime;
            if (m_autoRecoverHorseDuntEnergyTime <= 0)
            {
                m_autoRecoverHorseDuntEnergyTime += GlobalParamConfig.autoRecoverHorseDuntEnergyInterval;
                UnitPropertyProxy.AddHorseDuntEnergy(this, GlobalParamConfig.autoRecoverHorseDuntEnergy);
            }

            // 天启副本结束后异兽能量停止积攒
            if ((BattleLogicModule.Instance.FightType != EFight.FightRandomRep) ||
                ((StageObject.Instance.Status == StageStatus.Running) && !RepModule.Instance.isRandomRepOver(RepModule.Instance.randomRepIdx)))
            {
                m_autoRecoverAncientEnergyTime -= deltaTime;
                if (m_autoRecoverAncientEnergyTime <= 0)
                {
                    m_autoRecoverAncientEnergyTime += GlobalParamConfig.autoRecoverAncientEnergyInterval;
                    UnitPropertyProxy.AddAncientEnergy(this, GlobalParamConfig.autoRecoverAncientEnergy);
                }
            }

            m_autoRecoverShiftEnergyTime -= deltaTime;
            if (m_autoRecoverShiftEnergyTime <= 0)
            {
                m_autoRecoverShiftEnergyTime += GlobalParamConfig.autoRecoverShiftEnergyInterval;
                UnitPropertyProxy.AddShiftEnergy(this, GlobalParamConfig.autoRecoverShiftEnergy);
            }
        }

        /// <summary>
        /// Returns null when no weapon is equipped, when the weapon has no chain, or when the index
        /// is past the chain's end.
        /// </summary>
        public UnitSkill CurWeaponSkill
        {
            get
            {
                if (m_cfgWeapon == null)
                {
                    return null;
                }
                List<UnitSkill> normalSkillList;
                m_weaponSkillDict.TryGetValue(m_cfgWeapon.sn, out normalSkillList);
                if (normalSkillList != null && m_curWeaponSkillIndex < normalSkillList.Count)
                {
                    return normalSkillList[m_curWeaponSkillIndex];
                }
                return null;
            }
        }

        public UnitSkill CurShiftSkill
        {
            get
            {
                if (m_cfgWeapon == null)
                {
                    return null;
                }
                UnitSkill skill;
                m_shiftSkillDict.TryGetValue(m_cfgWeapon.sn, out skill);
                return skill;
            }
        }

        public UnitSkill CurAncientSkill
        {
            get
            {
                if (m_cfgWeapon == null)
                {
                    return null;
                }
                UnitSkill skill;
                m_ancientSkillDict.TryGetValue(m_cfgWeapon.sn, out skill);
                return skill;
            }
        }

        /// <summary>
        /// Uses reflection to read each public property of the DProp record, skipping names
        /// containing "Specified" and unboxing the rest as int; zero values are left out. Two fixed
        /// entries are always appended: {Atk=50, Def=0} gives [Atk, WeaponSkillSpeed, MoveSpeedPct]
        /// with [50, 0, 3000]. A null record yields empty arrays.
        /// </summary>
        private void GetPlayerProp(DProp prop, out string[] names, out int[] values)
        {
            if (prop == null)
            {
                names = new string[0];
                values = new int[0];
                return;
            }

            List<string> nameList = new List<string>();
            List<int> valueList = new List<int>();
            foreach (var item in prop.GetType().GetProperties())
            {
                if (item.Name.Contains("Specified"))
                {
                    continue;
                }
                var value = (int)item.GetValue(prop, null);
                if (value != 0)
                {
                    nameList.Add(item.Name);
                    valueList.Add(value);
                }
            }

            nameList.Add("WeaponSkillSpeed");
            valueList.Add(0);

            nameList.Add("MoveSpeedPct");
            valueList.Add(3000);

            names = nameList.ToArray();
            values = valueList.ToArray();
        }

        public int GodInterruptSkillLimitNum
        {
            get
            {
                return m_godInterruptSkillLimitNum;
            }
        }
        public int GodFinalSkillLimitNum
        {
            get
            {
                return m_godFinalSkillLimitNum;
            }
        }

        /// <summary>
        /// Remaining godhood time; it can be zero or negative after expiry.
        /// </summary>
        public int GodhoodDuration
        {
            get
            {
                return m_godhoodTime;
            }
        }

        /// <summary>
        /// Used when entering godhood or shapeshift and when casting the final skill.
        /// </summary>
        private void RemoveAllNegativeStates()
        {
            RemoveSpasticityState();
            UnitBuffProxy.RemoveAllNegativeBuffs(this);
        }

        /// <summary>
        /// Maps each listed skill's sn to the given attribute for GetWeaponAttributeTypeBySkill.
        /// </summary>
        private void AddWeaponAttributeOfSkills(List<UnitSkill> skillList, int attribute)
        {
            foreach (var item in skillList)
            {
                m_weaponAttributeOfSkills[item.CfgSkill.sn] = attribute;
            }
        }

        /// <summary>
        /// Returns the first m_normalSkillDict entry whose weapon config has the given type, in
        /// dictionary enumeration order, or null.
        /// </summary>
        public List<UnitSkill> GetNormalSkillsByWeaponType(int weaponType)
        {
            ConfWeaponBasic cfgWeapon;
            foreach (var item in m_normalSkillDict)
            {
                cfgWeapon = ConfWeaponBasic.Get(item.Key);
                if (cfgWeapon.type == weaponType)
                {
                    return item.Value;
                }
            }
            return null;
        }

        public UnitSkill GetWeaponSkillByWeaponType(int weaponType)
        {
            return null;
        }

        /// <summary>
        /// Only stops movement.
        /// </summary>
        public void ResetStatus()
        {
            StopMove();
        }

        /// <summary>
        /// Builds battle weapons from zone group 1 of the current rep, each at sagecraft and
        /// advance level 1; it returns an empty list when there is no rep or no group.
        /// </summary>
        private List<DWeaponBattle> GetRepWeaponList()
        {
            var repWeaponList = new List<DWeaponBattle>();
            if (SceneModule.Instance.CfgRep == null)
            {
                return repWeaponList;
            }
            var cfgRepZoneGroup = ConfRepZoneGroup.Get(SceneModule.Instance.CfgRep.sn, 1);
            if (cfgRepZoneGroup == null)
            {
                return repWeaponList;
            }
            foreach (var sn in cfgRepZoneGroup.weaponList)
            {
                repWeaponList.Add(new DWeaponBattle() { sn = sn, sagecraftLv = 1, advLv = 1 });
            }
            return repWeaponList;
        }

        /// <summary>
        /// Weapons without a basic config are dropped before sorting, so the comparer's config
        /// lookups find an entry. The comparer subtracts to sort by attribute type in descending
        /// order: 1, 3, 2 becomes 3, 2, 1.
        /// </summary>
        private List<DWeaponBattle> GetRepWeaponList(List<DWeaponBattle> totalWeapons)
        {
            EWeaponBelong weaponType = EWeaponBelong.PVEType;

            var repWeapons = new List<DWeaponBattle>();

            // 只保留PVE武器
            foreach (var item in totalWeapons)
            {
                var weaponBasic = ConfWeaponBasic.Get(item.sn);
                if (weaponBasic == null)
                {
                    continue;
                }
                if (weaponBasic.type == (int)weaponType)
                {
                    repWeapons.Add(item);
                }
            }

            repWeapons.Sort(delegate (DWeaponBattle a, DWeaponBattle b)
            {
                // 按武器属性类型降序排列
                var aBasic = ConfWeaponBasic.Get(a.sn);
                var bBasic = ConfWeaponBasic.Get(b.sn);
                return bBasic.attributeType - aBasic.attributeType;
            });
            return repWeapons;
        }

        /// <summary>
        /// An index past the end reads as 0, the same as a broken weapon.
        /// </summary>
        public int GetWeaponUseNumLimit(int index)
        {
            if (index < m_weaponList.Count)
            {
                return m_weaponList[index].useNumLimit;
            }
            return 0;
        }

        /// <summary>
        /// Creates one HorseInfo per deploy entry, keyed by weapon sn, even when no horse config is
        /// found. With no main horse, a fixed config sn supplies only the model. The dunt skill is
        /// added only for a real horse, at a level derived from its score. Assist horses contribute
        /// passive skills that ChangeHorse enables for the matching weapon.
        /// </summary>
        protected void InitHorse(DDeploy deploy)
        {
            m_horseDict.Clear();

            foreach (var item in deploy.info)
            {
                var horseInfo = new HorseInfo();
                m_horseDict[item.weaponSn] = horseInfo;

                var cfgHorse = ConfHorse.Get(item.horse == null ? 998 : item.horse.horseSn);
                if (cfgHorse != null)
                {
                    horseInfo.m_cfgHorse = cfgHorse;
                    if (item.horse != null && cfgHorse.horseSkill != 0)
                    {
                        var skillLevel = item.horse == null ? 1 : HorseModel.Instance.GetSkillLv(item.horse.score);
                        var skill = AddSkill(cfgHorse.horseSkill, skillLevel);
                        SetHorseSkillTotalHurt(skill, skillLevel);
                        m_weaponAttributeOfSkills[cfgHorse.horseSkill] = item.weaponType;
                        horseInfo.m_duntSkill = skill;
                    }
                }

                foreach (var horseItem in item.assist)
                {
                    cfgHorse = ConfHorse.Get(horseItem.horseSn);
                    if (cfgHorse != null && cfgHorse.passiveSkill != 0)
                    {
                        var skillLevel = HorseModel.Instance.GetSkillLv(horseItem.score);
                        var skill = AddSkill(cfgHorse.passiveSkill, skillLevel, false);
                        SetHorseSkillTotalHurt(skill, skillLevel);
                        m_weaponAttributeOfSkills[cfgHorse.passiveSkill] = item.weaponType;
                        horseInfo.m_passiveSkillList.Add(skill);
                    }
                }
            }
        }

        /// <summary>
        /// Sets damage from the horse skill table row for the skill's sn and level; a null skill or
        /// a missing row leaves the damage unchanged.
        /// </summary>
        protected void SetHorseSkillTotalHurt(UnitSkill skill, int level)
        {
            if (skill == null)
            {
                return;
            }

            ConfHorseSkill confHorseSkill = ConfHorseSkill.Get(skill.CfgSkill.sn, level);
            if (confHorseSkill != null)
            {
                skill.GetSkillData().SetTotalHurt(confHorseSkill.atkProb, confHorseSkill.atkFix, confHorseSkill.worldAtkProb);
            }
        }

        public class HorseInfo
        {
            public ConfHorse m_cfgHorse;
            public UnitSkill m_duntSkill;
            public List<UnitSkill> m_passiveSkillList = new List<UnitSkill>();
        }

        /// <summary>
        /// Ignored while dead.
        /// </summary>
        public void Mount()
        {
            if (IsDead)
            {
                return;
            }

            OnMount();
        }

        public void Dismount()
        {
        }

        /// <summary>
        /// Sets the ride state and starts the mount cooldown; the model itself comes from
        /// ChangeHorse.
        /// </summary>
        protected void OnMount()
        {
            m_state.SetState(UnitStateKey.Ride);
            m_mountCoolTime = GlobalParamConfig.mountCoolTime;
            Messenger<long, bool>.Broadcast(MessengerEvent.PlayerMountStateChanged, ID, true);
        }

        /// <summary>
        /// Restores the player's own model and rechecks collision for it.
        /// </summary>
        protected void OnDismount()
        {
            m_state.RemoveState(UnitStateKey.Ride);
            SetModelSn(m_cfgPlayer.modelSn);
            m_move.CheckCollision();
            Messenger<long, bool>.Broadcast(MessengerEvent.PlayerMountStateChanged, ID, false);
        }

        public int GetMountCoolTime()
        {
            return m_mountCoolTime;
        }

        public UnitSkill PetSkill
        {
            get { return m_petSkill; }
        }

        public int PetSkillLimitNum { get { return m_petSkillLimitNum; } }

        protected UnitSkill m_shapeshiftSkill;

        protected int m_curHorseNormalSkillIndex;               // 当前坐骑普通技能索引
        protected int m_curHorseSpecialSkillIndex;              // 当前坐骑特技索引

        /// <summary>
        /// Does nothing when the index is unchanged, so no duplicate broadcast is sent. Otherwise
        /// it needs an equipped weapon and an index inside its chain to read the skill it
        /// broadcasts.
        /// </summary>
        protected void SetCurWeaponSkill(int index)
        {
            if (m_curWeaponSkillIndex == index)
            {
                return;
            }
            m_curWeaponSkillIndex = index;
            List<UnitSkill> normalSkillList;
            m_weaponSkillDict.TryGetValue(m_cfgWeapon.sn, out normalSkillList);
            Messenger<long, UnitSkill>.Broadcast(MessengerEvent.PlayerCurWeaponSkillChanged, ID, normalSkillList[index]);
        }

        /// <summary>
        /// Restores every weapon's uses from its basic config.
        /// </summary>
        public void ResetAllWeaponUseNumLimit()
        {
            foreach (var item in m_weaponList)
            {
                var confWeapon = ConfWeaponBasic.Get(item.weapon.sn);
                item.useNumLimit = confWeapon.useNumLimit;
            }
        }

        /// <summary>
        /// In a rep with no fighting, the player is moved on entry to the second configured
        /// position, split on ';' and height-corrected.
        /// </summary>
        protected override void OnEnterStage()
        {
            base.OnEnterStage();

            var repConfig = SceneModule.Instance.CfgRep;
            if (repConfig != null && !repConfig.needFight)
            {
                // 该场景无战斗时, 进场将玩家移到配置的第二个站位
                if (repConfig.playerPosition.Length > 1)
                {
                    var posParam = repConfig.playerPosition[1].Split(';');
                    var pos = StageHelper.CorrectPositionHeight(posParam);
                    Move(pos, true);
                }
            }
        }

        public UnitSkill ShapeShiftSkill
        {
            get { return m_shapeshiftSkill; }
        }

        /// <summary>
        /// Remaining shapeshift time; it can be zero or negative after expiry.
        /// </summary>
        public int ShapeshiftDuration
        {
            get { return m_shapeshiftTime; }
        }

        /// <summary>
        /// Indexes the list directly, so it needs at least one horse normal skill.
        /// </summary>
        public UnitSkill HorseNormalSkill
        {
            get { return m_horseNormalSkillList[m_curHorseNormalSkillIndex]; }
        }

        public UnitSkill HorseDuntSkill
        {
            get
            {
                if (m_curHorse != null)
                {
                    return m_curHorse.m_duntSkill;
                }

                return null;
            }
        }

        /// <summary>
        /// An index at or past the end falls back to the first skill: with 2 skills and index 2, it
        /// returns element 0, while HorseSpecialSkillLeftCount reports 0.
        /// </summary>
        public UnitSkill HorseSpecialSkill
        {
            get
            {
                if (m_horseSpecialSkillList.Count == 0)
                {
                    return null;
                }

                var index = m_curHorseSpecialSkillIndex < m_horseSpecialSkillList.Count ? m_curHorseSpecialSkillIndex : 0;
                return m_horseSpecialSkillList[index];
            }
        }

        public int HorseSpecialSkillIndex
        {
            get
            {
                return m_curHorseSpecialSkillIndex;
            }
            set
            {
                m_curHorseSpecialSkillIndex = value;
                Messenger<long, UnitSkill>.Broadcast(MessengerEvent.PlayerCurHorseSpecialSkillChanged, ID, HorseSpecialSkill);
                if (ID == PlayerModel.Instance.BattleID)
                {
                    PlayerPrefs.SetInt("PlayerHorseSpecialSkillFinalIndex", m_curHorseSpecialSkillIndex);
                }
            }
        }

        /// <summary>
        /// Skills left after the current index, never negative: 3 skills at index 1 gives 2, and at
        /// index 5 gives 0.
        /// </summary>
        public int HorseSpecialSkillLeftCount
        {
            get
            {
                return Math.Max(0, m_horseSpecialSkillList.Count - m_curHorseSpecialSkillIndex);
            }
        }

        /// <summary>
        /// Broadcasts only when the index changes, and reads the list at the new index.
        /// </summary>
        protected void SetCurHorseNormalSkill(int index)
        {
            if (m_curHorseNormalSkillIndex == index)
            {
                return;
            }
            m_curHorseNormalSkillIndex = index;
            Messenger<long, UnitSkill>.Broadcast(MessengerEvent.PlayerCurHorseNormalSkillChanged, ID, m_horseNormalSkillList[m_curHorseNormalSkillIndex]);
        }

        /// <summary>
        /// Dying ends shapeshift immediately by zeroing the timer, instead of waiting for it to run
        /// out.
        /// </summary>
        protected override void OnDie()
        {
            base.OnDie();
            if (State.HasState(UnitStateKey.Shapeshift))
            {
                m_shapeshiftTime = 0;
                FinishShapeshift();
            }
        }

        public Dictionary<int, HorseInfo> HorseDict
        {
            get { return m_horseDict; }
        }

        protected List<WeaponInfo> m_weaponList = new List<WeaponInfo>();
        /// <summary>
        /// -1 until Init equips weapon 0 through OnChangeWeapon.
        /// </summary>
        protected int m_selectedWeaponIndex = -1;                                // 当前选择武器
        protected Dictionary<int, List<UnitSkill>> m_normalSkillDict = new Dictionary<int, List<UnitSkill>>();                       // 普通技能列表(武器sn, 技能列表)
        protected Dictionary<int, List<UnitSkill>> m_weaponSkillDict = new Dictionary<int, List<UnitSkill>>();                       // 武器技能列表(武器sn, 技能列表)
        protected Dictionary<int, UnitSkill> m_ancientSkillDict = new Dictionary<int, UnitSkill>();                           // 异兽技能列表(武器sn, 技能列表)
        protected Dictionary<int, UnitSkill> m_shiftSkillDict = new Dictionary<int, UnitSkill>();                             // 闪避技列表(武器sn, 技能列表)
        protected Dictionary<int, UnitSkill> m_passiveSkillDict = new Dictionary<int, UnitSkill>();                           // 被动技能列表(武器sn, 技能)
        protected Dictionary<int, UnitTalent> m_talentDict = new Dictionary<int, UnitTalent>();                               // 天赋技能列表(武器sn, 天赋技能)
        protected Dictionary<int, UnitSkill> m_changeWeaponSkillDict = new Dictionary<int, UnitSkill>();                      // 切换武器技能列表(武器sn, 技能)
        /// <summary>
        /// Filled in InitWeaponList and InitHorse, and read by GetWeaponAttributeTypeBySkill.
        /// </summary>
        protected Dictionary<int, int> m_weaponAttributeOfSkills = new Dictionary<int, int>();                               // 技能sn和武器属性的映射
        protected List<UnitSkill> m_horseNormalSkillList = new List<UnitSkill>();                // 骑乘普通技能列表
        protected List<UnitSkill> m_horseSpecialSkillList = new List<UnitSkill>();              // 骑乘特技能列表
        protected Dictionary<int, HorseInfo> m_horseDict = new Dictionary<int, HorseInfo>();                        // 坐骑字典

        /// <summary>
        /// The fight record passed to Init, kept for later reads of deploy and weapon data.
        /// </summary>
        public DFightHuman humanInfo;
    }
}
