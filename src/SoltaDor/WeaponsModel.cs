/*
 * Caches the player's weapons and their sagecraft options per weapon type and answers UI queries
 * from that cache. Three server messages fill it; Init registers their handlers and DeInit removes
 * them. Level and red-dot checks combine the stored records with config tables (ConfWeaponStar,
 * ConfWeaponAdvance, ConfWeaponSagecraft, ConfWeaponHole, ConfCloakSection) and the player's
 * currency and item counts. Handlers broadcast Messenger events after updating, and Clear, also
 * reached through Reset, empties both caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SoltaDor
{
    // 仙器Model
    // 主要存放 玩家|伙伴（本质上是玩家） 的仙器数据，并提供对应的获取接口

    public class WeaponsModel:BaseModel
    {
        public static WeaponsModel Instance;

        public WeaponsModel()
        {
        }

        // 当改变账号时，清理VM中的所有状态
        public void Clear()
        {
            m_mapWeapons.Clear();
            m_mapWeaponSagecraft.Clear();
        }

        //----解析部分----
        public string GetWeaponTypeName(int type)
        {
            // Type 1 maps to system message 16065; every other type falls back to 16066.
            if (type == 1)
            {
                return SysMsgManager.GetMsg(16065);
            }
            return SysMsgManager.GetMsg(16066);
        }

        /// <summary>
        /// Scans all sub entries without stopping, so with several matches the last one wins;
        /// returns null when none matches.
        /// </summary>
        public ConfWeaponAdvance.ConfWeaponAdvancesub GetAdvSub(ConfWeaponAdvance cfgAdv, int weaponSn)
        {
            ConfWeaponAdvance.ConfWeaponAdvancesub result = null;

            for (int i = 0; i < cfgAdv.confWeaponAdvancesub.Length; i++)
            {
                ConfWeaponAdvance.ConfWeaponAdvancesub confWeaponAdvancesub = cfgAdv.confWeaponAdvancesub[i];
                if (confWeaponAdvancesub.weaponBasicSn == weaponSn)
                {
                    result = confWeaponAdvancesub;
                }
            }
            return result;
        }

        /// <summary>
        /// At star 0 the level is one below the star-1 entry of the same advance; for example, if
        /// (type, adv, 1) has weaponLevel 21, star 0 reports 20. Otherwise it reads the entry for
        /// the current star directly.
        /// </summary>
        public int GetWeaponLv(msg.DWeapon weapon)
        {
            if (weapon.starLv > 0)
            {
                ConfWeaponStar confWeaponStar = ConfWeaponStar.Get(weapon.type, weapon.advanceLv, weapon.starLv);
                return confWeaponStar.weaponLevel;
            }
            ConfWeaponStar confWeaponStar2 = ConfWeaponStar.Get(weapon.type, weapon.advanceLv, 1);
            return confWeaponStar2.weaponLevel - 1;
        }

        /// <summary>
        /// Same rule as the DWeapon overload, but the config key uses the basic config's
        /// attributeType for weapon.sn, together with advLv.
        /// </summary>
        public int GetWeaponLv(msg.DWeaponBattle weapon)
        {
            ConfWeaponBasic confWeaponBasic = ConfWeaponBasic.Get(weapon.sn);
            if (weapon.starLv > 0)
            {
                ConfWeaponStar confWeaponStar = ConfWeaponStar.Get(confWeaponBasic.attributeType, weapon.advLv, weapon.starLv);
                return confWeaponStar.weaponLevel;
            }
            ConfWeaponStar confWeaponStar2 = ConfWeaponStar.Get(confWeaponBasic.attributeType, weapon.advLv, 1);
            return confWeaponStar2.weaponLevel - 1;
        }

        //------数据部分-------
        Dictionary<int, msg.DWeapon> m_mapWeapons = new Dictionary<int, msg.DWeapon>();
        /// <summary>
        /// Sagecraft option lists keyed by weapon type; a full replace stores the message's own
        /// list object.
        /// </summary>
        Dictionary<int, List<msg.DWeaponSagecraft>> m_mapWeaponSagecraft = new Dictionary<int, List<msg.DWeaponSagecraft>>();

        #region Init
        public override void Init()
        {
            base.Init();
            Instance = this;

            MsgHandler.Reg(msg.MsgDef.SCGetWeapon, OnSCGetWeapon);
            MsgHandler.Reg(msg.MsgDef.SCWeaponAdvLv, OnSCWeaponAdvLv);
            MsgHandler.Reg(msg.MsgDef.SCGetWeaponSagecraft, OnSCGetWeaponSagecraft);
        }

        public override void DeInit()
        {
            base.DeInit();

            MsgHandler.UnReg(msg.MsgDef.SCGetWeapon, OnSCGetWeapon);
            MsgHandler.UnReg(msg.MsgDef.SCWeaponAdvLv, OnSCWeaponAdvLv);
            MsgHandler.UnReg(msg.MsgDef.SCGetWeaponSagecraft, OnSCGetWeaponSagecraft);
        }

        #endregion
        private void OnSCGetWeaponSagecraft(object data)
        {
            msg.SCGetWeaponSagecraft scGetWeaponSagecraft = data as msg.SCGetWeaponSagecraft;
            // 打造选项，全部更新，（只会触发1次
            List<msg.DWeaponSagecraft> list = null;
            this.m_mapWeaponSagecraft.TryGetValue(scGetWeaponSagecraft.type, out list);
            // A type seen for the first time, or a message carrying more than one entry, replaces
            // the whole list. Otherwise each incoming entry overwrites the stored one with the
            // same level, and entries with an unknown level are dropped. For example, stored
            // levels [1,2,3] plus one incoming level-2 entry replaces only the second element.
            if (list == null || scGetWeaponSagecraft.info.Count > 1)
            {
                this.m_mapWeaponSagecraft[scGetWeaponSagecraft.type] = scGetWeaponSagecraft.info;
            }
            else
            {
                for (int i = 0; i < scGetWeaponSagecraft.info.Count; i++)
                {
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (scGetWeaponSagecraft.info[i].level == list[j].level)
                        {
                            list[j] = scGetWeaponSagecraft.info[i];
                            break;
                        }
                    }
                }
            }
        }

        private void OnSCWeaponAdvLv(object data)
        {
            msg.SCWeaponAdvLv scWeaponAdvLv = data as msg.SCWeaponAdvLv;
            // A failed result, or a type with no cached weapon, changes nothing and broadcasts
            // nothing; otherwise the cached record is updated in place.
            if (scWeaponAdvLv.result)
            {
                msg.DWeapon dWeapon = null;
                if (this.m_mapWeapons.TryGetValue(scWeaponAdvLv.type, out dWeapon))
                {
                    dWeapon.advanceLv = scWeaponAdvLv.adv;
                    dWeapon.starLv = scWeaponAdvLv.star;
                    Messenger<int>.Broadcast(MessengerEventDef.ShowWeaponResult, scWeaponAdvLv.type);
                }
            }
        }

        /// <summary>
        /// Returns null for a type with no cached weapon.
        /// </summary>
        public msg.DWeapon GetWeapon(int type)
        {
            msg.DWeapon result;
            this.m_mapWeapons.TryGetValue(type, out result);
            return result;
        }

        private void OnSCGetWeapon(object data)
        {
            msg.SCGetWeapon scGetWeapon = data as msg.SCGetWeapon;
            for (int i = 0; i < scGetWeapon.weapon.Count; i++)
            {
                msg.DWeapon dWeapon = scGetWeapon.weapon[i];
                this.m_mapWeapons[dWeapon.type] = dWeapon;
                // WeaponChange fires per weapon only for single-weapon messages, while WeaponList
                // fires after every message, even an empty one.
                if (scGetWeapon.weapon.Count == 1)
                {
                    Messenger<int>.Broadcast(MessengerEventDef.WeaponChange, dWeapon.type);
                }
            }
            Messenger.Broadcast(MessengerEventDef.WeaponList);
        }

        /// <summary>
        /// Returns a new list sorted by type in descending order; for example, types 1, 3, 2 come
        /// back as 3, 2, 1.
        /// </summary>
        public List<msg.DWeapon> AllWeapons()
        {
            List<msg.DWeapon> list = m_mapWeapons.Values.ToList<msg.DWeapon>();
            list.Sort((msg.DWeapon a, msg.DWeapon b) =>
            {
                return b.type - a.type;
            });
            return list;
        }

        /// <summary>
        /// Looks the argument up among the type keys of m_mapWeapons.
        /// </summary>
        public bool IsExist(int weaponSn)
        {
            return this.m_mapWeapons.ContainsKey(weaponSn);
        }

        public override void Reset()
        {
            base.Reset();
            Clear();
        }

        //----------仙器红点列表------------
        public bool IsWeaponRed(int type)
        {
            return this.IsWeaponCanUpStar(type) || this.IsWeaponCanSagecraft(type);
        }

        /// <summary>
        /// Reports whether the next step is affordable. When the weapon sits exactly at this
        /// advance's star limit, that step is moving to the next advance level; otherwise it is
        /// raising one star.
        /// </summary>
        public bool IsWeaponCanUpStar(int type)
        {
            msg.DWeapon weapon = this.GetWeapon(type);
            if (weapon == null)
            {
                return false;
            }
            if (!PlayerModel.Instance.HasFun(msg.EMod.ModWeaponStar))
            {
                return false;
            }
            msg.DCloakInfo cloakInfo = MedalModel.Instance.CloakInfo;
            // A positive cloak sn caps progress at that section's weaponAdv and weaponStar. For
            // example, with a cap of adv 3 star 5, adv 3 star 5 or any adv 4 returns false, while
            // adv 3 star 4 or adv 2 continues.
            if (cloakInfo.sn > 0)
            {
                ConfCloakSection confCloakSection = ConfCloakSection.Get(cloakInfo.sn, cloakInfo.section);
                if (confCloakSection == null)
                {
                    GameLog.ElviVo.Error("找不到披风进阶表：{0},{1}", new object[]
					{
						cloakInfo.sn,
						cloakInfo.section
					});
                    return false;
                }
                if (weapon.advanceLv > confCloakSection.weaponAdv || (weapon.advanceLv == confCloakSection.weaponAdv && weapon.starLv >= confCloakSection.weaponStar))
                {
                    return false;
                }
            }
            ConfWeaponAdvance confWeaponAdvance = ConfWeaponAdvance.Get(weapon.type, weapon.advanceLv);
            if (confWeaponAdvance == null)
            {
                return false;
            }
            var bEnough = true;
            // Only the first advCost entry is checked, parsed as "moneyType;amount"; with no
            // entries the advance counts as affordable.
            if (confWeaponAdvance.advCost.Length > 0)
            {
                var advCostStr = confWeaponAdvance.advCost[0];
                string[] strAdvCost = advCostStr.Split(';');
                var moneyType = int.Parse(strAdvCost[0]);
                var value = int.Parse(strAdvCost[1]);
                var money = CommonUtils.GetMoney((msg.EMoney)moneyType);
                bEnough = money >= value;
            }
            ConfWeaponAdvance confWeaponAdvance2 = ConfWeaponAdvance.Get(weapon.type, weapon.advanceLv + 1);
            // At the star limit, a missing next-advance config or too little currency skips the
            // star branch below, and the method returns false.
            if (weapon.starLv == confWeaponAdvance.starLimit && confWeaponAdvance2 != null)
            {
                if (bEnough)
                {
                    return true;
                }
            }

            if (weapon.starLv != confWeaponAdvance.starLimit)
            {
                ConfWeaponStar confWeaponStar = ConfWeaponStar.Get(weapon.type, weapon.advanceLv, weapon.starLv + 1);
                if (confWeaponStar == null)
                {
                    return false;
                }
                // Item counts come from CommonUtils.GetMoney, keyed by the item sn.
                var itemCount = CommonUtils.GetMoney(confWeaponStar.costItemSn);
                if (itemCount >= confWeaponStar.costItemNum)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        public bool IsWeaponCanSagecraft(int type)
        {
            if (!PlayerModel.Instance.HasFun(msg.EMod.ModWeaponSagecraft))
            {
                return false;
            }
            List<int> list = PlayerModel.Instance.ModHasRed(msg.EMod.ModWeapon);
            // A server-side red flag for this type returns true before the weapon or cache is
            // checked.
            if (list != null && list.Contains(type))
            {
                return true;
            }
            msg.DWeapon weapon = this.GetWeapon(type);
            if (weapon == null)
            {
                return false;
            }
            if (this.IsWeaponSagecraftFull(type))
            {
                return false;
            }
            ConfWeaponSagecraft confWeaponSagecraft = ConfWeaponSagecraft.Get(weapon.type, weapon.sagecraftLv);
            if (confWeaponSagecraft == null)
            {
                return false;
            }
            var itemCount = CommonUtils.GetMoney(confWeaponSagecraft.costItemSn);
            // Needs ten times the per-craft cost in items; for example, costItemNum 3 requires at
            // least 30.
            return itemCount >= (confWeaponSagecraft.costItemNum * 10);
        }

        /// <summary>
        /// Full means a non-empty option list in which every option has holes and every hole's prop
        /// value reaches the configured propValue for (type, level, holeType). A missing list, an
        /// empty list, an option without holes or any hole below its target makes it false.
        /// </summary>
        private bool IsWeaponSagecraftFull(int type)
        {
            List<msg.DWeaponSagecraft> list = null;
            if (this.m_mapWeaponSagecraft.TryGetValue(type, out list))
            {
                if (list.Count == 0)
                {
                    return false;
                }
                for (int i = 0; i < list.Count; i++)
                {
                    msg.DWeaponSagecraft dWeaponSagecraft = list[i];
                    if (dWeaponSagecraft.hole.Count == 0)
                    {
                        return false;
                    }
                    for (int j = 0; j < dWeaponSagecraft.hole.Count; j++)
                    {
                        msg.DWeaponHole dWeaponHole = dWeaponSagecraft.hole[j];
                        ConfWeaponHole confWeaponHole = ConfWeaponHole.Get(type, dWeaponSagecraft.level, dWeaponHole.holeType);
                        if (dWeaponHole.prop.value < confWeaponHole.propValue)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Walks advance configs upward from the level after the weapon's current one until Get
        /// returns null, and reports whether any of those levels lists weaponSn as a sub weapon.
        /// Expects a cached weapon for the type, since GetWeapon's result is used directly.
        /// </summary>
        public bool IsLaterWeapons(int type, int weaponSn)
        {
            msg.DWeapon weapon = this.GetWeapon(type);
            int num = weapon.advanceLv + 1;
            ConfWeaponAdvance confWeaponAdvance = ConfWeaponAdvance.Get(weapon.type, num);
            while (confWeaponAdvance != null)
            {
                for (int i = 0; i < confWeaponAdvance.confWeaponAdvancesub.Length; i++)
                {
                    if (confWeaponAdvance.confWeaponAdvancesub[i].weaponBasicSn == weaponSn)
                    {
                        return true;
                    }
                }
                num++;
                confWeaponAdvance = ConfWeaponAdvance.Get(weapon.type, num);
            }
            return false;
        }
    }
}
