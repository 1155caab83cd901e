// Stand-in game server: gear area (attributes, deploys, cloak); equipment, weapons and horses in Game.Gear.*.cs.
using System;
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Game
    {
        partial void AddGearHandlers()
        {
            m_handlers.Add(MsgDef.CSHumanProp, On<CSHumanProp>(OnCSHumanProp));
            m_handlers.Add(MsgDef.CSWeaponDeploy, On<CSWeaponDeploy>(OnCSWeaponDeploy));
            m_handlers.Add(MsgDef.CSOpenWeaponDeploy, On<CSOpenWeaponDeploy>(OnCSOpenWeaponDeploy));
            m_handlers.Add(MsgDef.CSCloakPointUnlock, On<CSCloakPointUnlock>(OnCSCloakPointUnlock));
            m_handlers.Add(MsgDef.CSCloakPoints, On<CSCloakPoints>(OnCSCloakPoints));
            m_handlers.Add(MsgDef.CSCloakTransform, On<CSCloakTransform>(OnCSCloakTransform));
            AddEquipHandlers();
            AddWeaponHandlers();
            AddHorseHandlers();
        }

        partial void SendGearInit(Session session)
        {
            Role role = session.Role;
            EnsureGear(role);
            SCEquipInfo equips = new SCEquipInfo();
            equips.dItemList.AddRange(role.Equips.Values);
            foreach (KeyValuePair<int, int> item in role.HorseItems) equips.dItemList.Add(HorseItem(item.Key, item.Value));
            session.Send(equips);
            SCGetWeapon weapons = new SCGetWeapon();
            weapons.weapon.AddRange(role.Weapons.Values);
            session.Send(weapons);
            SCHorseInfo horses = new SCHorseInfo();
            horses.horse.AddRange(role.Horses.Values);
            session.Send(horses);
            if (role.RideHorseSn > 0)
            {
                SCHorseRide ride = new SCHorseRide();
                ride.horseSn = role.RideHorseSn;
                session.Send(ride);
            }
            SCCloakList cloak = new SCCloakList();
            cloak.cloakInfo = role.Cloak;
            session.Send(cloak);
            if (role.Deploys.Count > 0)
            {
                SCWeaponDeploy deploy = new SCWeaponDeploy();
                deploy.info.AddRange(role.Deploys);
                session.Send(deploy);
            }
            SCOpenWeaponDeploy open = new SCOpenWeaponDeploy();
            open.deployNum = role.DeployNum;
            session.Send(open);
        }

        /// <summary>
        /// The stats: the sum of the level's and the gear's props, and their combat.
        /// </summary>
        partial void FillGearHuman(Role role, DHuman human)
        {
            EnsureGear(role);
            SCHumanPropChange parts = HumanProps(role);
            human.prop = new DProp();
            foreach (List<DPropValue> list in new[] { parts.levelProp, parts.equipProp, parts.weaponProp, parts.horseProp, parts.cloakProp })
            {
                foreach (DPropValue v in list) AddProp(human.prop, v.type, v.value);
            }
            human.combat = Combat(role.Level, human.prop);
        }

        /// <summary>
        /// The combat of summed props: HpMax, Atk and Def each weighted as the level's combat part
        /// to the level's own prop (combatAtk / lvAtk ...), so the level's props alone give the
        /// LevelUp row's combat.
        /// </summary>
        int Combat(int level, DProp prop)
        {
            Row row = Tables.Find(m_tables.GearLevelUp, "level", level);
            if (row == null) return 0;
            return CombatPart(prop.HpMax, row.I("combatHpMax"), row.I("lvHpMax")) + CombatPart(prop.Atk, row.I("combatAtk"), row.I("lvAtk"))
                + CombatPart(prop.Def, row.I("combatDef"), row.I("lvDef"));
        }

        static int CombatPart(long value, int combat, int levelValue)
        {
            return levelValue > 0 ? (int)(value * combat / levelValue) : 0;
        }

        /// <summary>
        /// After a change of gear: the summed props and their combat (the attributes window's
        /// headline and the HUD read them).
        /// </summary>
        void SendProps(Session session)
        {
            DHuman human = Human(session.Role);
            session.Role.Combat = human.combat;
            session.Send(new SCPropInfoChange { combat = human.combat, prop = human.prop });
        }

        /// <summary>
        /// A role's first gear: one worn piece per body part and two spare pieces of each in the
        /// bag, the weapons its level opens, the role's cloak at its first section and the horses
        /// that cloak reaches (those no other horse unlocks active).
        /// </summary>
        void EnsureGear(Role role)
        {
            if (role.Equips != null) return;
            role.Equips = new Dictionary<string, DItem>();
            HashSet<int> parts = new HashSet<int>();
            foreach (Row item in m_tables.Items)
            {
                if (item.I("type") == 2 && parts.Add(item.I("equipPart")))
                {
                    NewEquip(role, item, 0);
                    NewEquip(role, item, EContainer.Bag);
                    NewEquip(role, item, EContainer.Bag);
                }
                if (item.I("type") == 6) role.HorseItems[item.I("sn")] = 3;
            }
            role.Weapons = new Dictionary<int, DWeapon>();
            foreach (Row w in m_tables.WeaponBasic)
            {
                List<object> open = w.A("openValue");
                if (w.I("openType") != (int)EModUnlock.ModUnlockHumanLevel || (open.Count > 0 && role.Level < (int)open[0])) continue;
                if (role.Weapons.ContainsKey(w.I("attributeType"))) continue;
                DWeapon weapon = new DWeapon { sn = w.I("sn"), type = w.I("attributeType"), quality = w.I("quality"), advanceLv = 1, sagecraftLv = 1 };
                for (int n = 1; n <= 3; n++) AddPropValue(weapon.allProp, w.S("propType" + n), w.I("propValue" + n));
                AddSagecraftLevelProps(weapon, weapon.sagecraftLv, 1);
                role.Weapons[weapon.type] = weapon;
            }
            role.Cloak = CloakAt(role.CloakSn > 0 ? role.CloakSn : 1, 1);
            role.Horses = new Dictionary<int, DHorse>();
            foreach (Row h in m_tables.Horses)
            {
                if (HorseReached(h, role.Cloak)) NewHorse(role, h);
            }
        }

        DItem NewEquip(Role role, Row item, EContainer container)
        {
            DItem d = new DItem { itemId = (role.NextItemId++).ToString(), itemSn = item.I("sn"), num = 1 };
            d.dEquip = new DEquip { container = container };
            for (int n = 1; n <= 3; n++) AddPropValue(d.dEquip.basicProp, item.S("basicPropType" + n), item.I("basicPropValue" + n));
            RollPlusProps(d, item);
            // A piece of a set (ConfSuitLevel.SuitEquip) comes at the set's first level.
            Row suit = m_tables.SuitLevel.Find(r => r.A("SuitEquip").Contains(item.I("sn")));
            if (suit != null)
            {
                d.dEquip.suitSn = suit.I("suitId");
                d.dEquip.suitLv = suit.I("suitLevel");
            }
            role.Equips[d.itemId] = d;
            return d;
        }

        static DItem HorseItem(int sn, int num)
        {
            return new DItem { itemId = "h" + sn, itemSn = sn, num = num, dEquip = new DEquip { container = EContainer.Bag } };
        }

        /// <summary>
        /// Level, worn equipment (basic, random and strengthen props), weapons, active horses with
        /// their worn gear, and lit cloak points (all of the earlier sections), each as its own list.
        /// </summary>
        SCHumanPropChange HumanProps(Role role)
        {
            SCHumanPropChange ret = new SCHumanPropChange();
            Row level = Tables.Find(m_tables.GearLevelUp, "level", role.Level);
            AddPropValue(ret.levelProp, "HpMax", level != null ? level.I("lvHpMax") : 0);
            AddPropValue(ret.levelProp, "Atk", level != null ? level.I("lvAtk") : 0);
            AddPropValue(ret.levelProp, "Def", level != null ? level.I("lvDef") : 0);
            foreach (DItem item in role.Equips.Values)
            {
                if (item.dEquip.container == EContainer.Bag) continue;
                foreach (DPropValue v in item.dEquip.basicProp) SumProp(ret.equipProp, v.type, v.value);
                foreach (DPropValue v in item.dEquip.plusPropList) SumProp(ret.equipProp, v.type, v.value);
                Row conf = Tables.Find(m_tables.Items, "sn", item.itemSn);
                Row intensify = Tables.Find(m_tables.EquipIntensify, "sn", item.dEquip.intensifyLv);
                if (conf != null && intensify != null && item.dEquip.basicProp.Count > 0)
                {
                    SumProp(ret.equipProp, item.dEquip.basicProp[0].type, intensify.I("intensifyValue" + conf.I("equipPart")));
                }
            }
            foreach (DWeapon weapon in role.Weapons.Values)
            {
                foreach (DPropValue v in weapon.allProp) SumProp(ret.weaponProp, v.type, v.value);
            }
            foreach (DHorse horse in role.Horses.Values)
            {
                Row conf = Tables.Find(m_tables.Horses, "sn", horse.horseSn);
                if (!horse.isActivate || conf == null) continue;
                for (int n = 1; n <= 3; n++)
                {
                    EProp type;
                    if (TryProp(conf.S("subPropType" + n), out type)) SumProp(ret.horseProp, type, conf.I("subPropValue" + n));
                }
                foreach (DHorseEquip equip in horse.equip) AddHorseEquipProps(ret.horseProp, equip);
            }
            // The sections before the current one, of this cloak and the earlier ones, stay lit
            // (the medal window shows them so, and a new cloak's props come on top: CloakGet's "+").
            foreach (Row sec in m_tables.CloakSection)
            {
                int sn = sec.I("sn"), section = sec.I("section");
                if (sn > role.Cloak.sn || (sn == role.Cloak.sn && section >= role.Cloak.section)) continue;
                foreach (DCloakPoint point in CloakAt(sn, section).dCloakPoint)
                {
                    if (point.dPropValue != null) SumProp(ret.cloakProp, point.dPropValue.type, point.dPropValue.value);
                }
            }
            foreach (DCloakPoint point in role.Cloak.dCloakPoint)
            {
                if (point.unlock && point.dPropValue != null) SumProp(ret.cloakProp, point.dPropValue.type, point.dPropValue.value);
            }
            return ret;
        }

        void OnCSHumanProp(Session session, CSHumanProp req)
        {
            if (session.Role == null) return;
            EnsureGear(session.Role);
            session.Send(HumanProps(session.Role));
        }

        /// <summary>
        /// The deploys as the client saved them.
        /// </summary>
        void OnCSWeaponDeploy(Session session, CSWeaponDeploy req)
        {
            Role role = session.Role;
            if (role == null) return;
            foreach (DDeploy d in req.info)
            {
                role.Deploys.RemoveAll(x => x.num == d.num);
                role.Deploys.Add(d);
            }
            SCWeaponDeploy ret = new SCWeaponDeploy();
            ret.info.AddRange(role.Deploys);
            session.Send(ret);
        }

        void OnCSOpenWeaponDeploy(Session session, CSOpenWeaponDeploy req)
        {
            Role role = session.Role;
            if (role == null) return;
            if (req.deployNum >= 1 && req.deployNum <= 3) role.DeployNum = req.deployNum;
            SCOpenWeaponDeploy ret = new SCOpenWeaponDeploy();
            ret.deployNum = role.DeployNum;
            session.Send(ret);
        }

        /// <summary>
        /// A cloak section with its points unlit; each point carries the cloak's props in turn.
        /// </summary>
        DCloakInfo CloakAt(int sn, int section)
        {
            DCloakInfo info = new DCloakInfo { sn = sn, section = section };
            Row sec = Tables.Find(m_tables.CloakSection, "sn", sn, "section", section);
            Row cloak = Tables.Find(m_tables.CloakTransform, "sn", sn);
            if (sec == null) return info;
            List<DPropValue> props = new List<DPropValue>();
            for (int n = 1; n <= 3 && cloak != null; n++) AddPropValue(props, cloak.S("propType" + n), cloak.I("propValue" + n));
            for (int i = 0; i < sec.A("pointDistr").Count; i++)
            {
                DCloakPoint point = new DCloakPoint { quality = 1 };
                if (props.Count > 0) point.dPropValue = props[i % props.Count];
                info.dCloakPoint.Add(point);
            }
            return info;
        }

        /// <summary>
        /// Lights the first unlit point of the current section for the section's costs; when the
        /// section is then complete
        /// and another follows, the next section begins (SCCloakSection).
        /// </summary>
        void OnCSCloakPointUnlock(Session session, CSCloakPointUnlock req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DCloakInfo info = role.Cloak;
            Row sec = Tables.Find(m_tables.CloakSection, "sn", info.sn, "section", info.section);
            SCCloakPointUnlock ret = new SCCloakPointUnlock();
            int k = info.dCloakPoint.FindIndex(p => !p.unlock);
            if (sec != null && k >= 0 && CanPay(role, sec) && Pay(session, sec.I("costItemSn1"), sec.I("costItemNum1")) && Pay(session, sec.I("costItemSn2"), sec.I("costItemNum2")))
            {
                info.dCloakPoint[k].unlock = true;
                ret.pointDistr.Add((int)sec.A("pointDistr")[k]);
            }
            ret.cloakInfo = info;
            session.Send(ret);
            if (ret.pointDistr.Count > 0) SendProps(session);
            if (info.dCloakPoint.FindIndex(p => !p.unlock) < 0 && Tables.Find(m_tables.CloakSection, "sn", info.sn, "section", info.section + 1) != null)
            {
                role.Cloak = CloakAt(info.sn, info.section + 1);
                session.Send(new SCCloakSection { cloakInfo = role.Cloak });
                GiveCloakHorses(session, role);
            }
        }

        /// <summary>
        /// Points of another section of the current cloak: all lit before the current one, none after.
        /// </summary>
        void OnCSCloakPoints(Session session, CSCloakPoints req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DCloakInfo info = req.sn == role.Cloak.sn && req.section == role.Cloak.section ? role.Cloak : CloakAt(req.sn, req.section);
            if (req.sn < role.Cloak.sn || (req.sn == role.Cloak.sn && req.section < role.Cloak.section))
            {
                foreach (DCloakPoint p in info.dCloakPoint) p.unlock = true;
            }
            session.Send(new SCCloakPoints { cloakInfo = info });
        }

        /// <summary>
        /// 升阶: with every point of the last section lit, the next cloak at its first section, for
        /// the cloak's costs.
        /// </summary>
        void OnCSCloakTransform(Session session, CSCloakTransform req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DCloakInfo info = role.Cloak;
            Row cloak = Tables.Find(m_tables.CloakTransform, "sn", info.sn);
            Row next = Tables.Find(m_tables.CloakTransform, "sn", info.sn + 1);
            bool done = cloak != null && info.section >= cloak.I("sectionMax") && info.dCloakPoint.TrueForAll(p => p.unlock);
            if (!done || next == null || !CanPay(role, cloak)) return;
            Pay(session, cloak.I("costItemSn1"), cloak.I("costItemNum1"));
            Pay(session, cloak.I("costItemSn2"), cloak.I("costItemNum2"));
            role.CloakSn = info.sn + 1;
            role.Cloak = CloakAt(role.CloakSn, 1);
            session.Send(new SCCloakTransform { cloakInfo = role.Cloak });
            GiveCloakHorses(session, role);
            SendProps(session);
        }

        /// <summary>
        /// The role holds both costs (costItemSn1/2, costItemNum1/2) of the row.
        /// </summary>
        static bool CanPay(Role role, Row row)
        {
            for (int n = 1; n <= 2; n++)
            {
                int sn = row.I("costItemSn" + n), num = row.I("costItemNum" + n);
                if (num > 0 && (sn <= 0 || sn >= role.Money.Length || role.Money[sn] < num)) return false;
            }
            return true;
        }

        static bool TryProp(string name, out EProp type)
        {
            return Enum.TryParse(name, true, out type) && type != 0;
        }

        static void AddPropValue(List<DPropValue> list, string name, int value)
        {
            EProp type;
            if (TryProp(name, out type)) list.Add(new DPropValue { type = type, value = value });
        }

        static void SumProp(List<DPropValue> list, EProp type, int value)
        {
            DPropValue v = list.Find(x => x.type == type);
            if (v == null) list.Add(new DPropValue { type = type, value = value });
            else v.value += value;
        }

        static void AddProp(DProp prop, EProp type, int value)
        {
            switch (type)
            {
                case EProp.HpMax: prop.HpMax += value; break;
                case EProp.Energy: prop.Energy += value; break;
                case EProp.Anger: prop.Anger += value; break;
                case EProp.Atk: prop.Atk += value; break;
                case EProp.Def: prop.Def += value; break;
                case EProp.Hit: prop.Hit += value; break;
                case EProp.Dodge: prop.Dodge += value; break;
                case EProp.Crit: prop.Crit += value; break;
                case EProp.AntiCrit: prop.AntiCrit += value; break;
                case EProp.AtkSpeed: prop.AtkSpeed += value; break;
                case EProp.MoveSpeed: prop.MoveSpeed += value; break;
                case EProp.WeaponSkillSpeed: prop.WeaponSkillSpeed += value; break;
            }
        }
    }
}
