// Stand-in game server: weapon requests (star and advance, sagecraft sockets).
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Game
    {
        void AddWeaponHandlers()
        {
            m_handlers.Add(MsgDef.CSWeaponAdvLv, On<CSWeaponAdvLv>(OnCSWeaponAdvLv));
            m_handlers.Add(MsgDef.CSGetWeaponSagecraft, On<CSGetWeaponSagecraft>(OnCSGetWeaponSagecraft));
            m_handlers.Add(MsgDef.CSWeaponSagecraft, On<CSWeaponSagecraft>(OnCSWeaponSagecraft));
            m_handlers.Add(MsgDef.CSWeaponSagecraftProp, On<CSWeaponSagecraftProp>(OnCSWeaponSagecraftProp));
            m_handlers.Add(MsgDef.CSWeaponSagecraftAddLv, On<CSWeaponSagecraftAddLv>(OnCSWeaponSagecraftAddLv));
        }

        /// <summary>
        /// The next star of the weapon's advance level (ConfWeaponStar, sn = weapon type), paid
        /// with its cost in money, its props joining the weapon's; at the level's star limit, the
        /// next advance level at star 0, paid with the level's advCost ("money;count").
        /// </summary>
        void OnCSWeaponAdvLv(Session session, CSWeaponAdvLv req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DWeapon weapon;
            SCWeaponAdvLv ret = new SCWeaponAdvLv { type = req.type };
            if (role.Weapons.TryGetValue(req.type, out weapon))
            {
                Row star = Tables.Find(m_tables.WeaponStar, "sn", weapon.type, "advLv", weapon.advanceLv, "star", weapon.starLv + 1);
                Row adv = Tables.Find(m_tables.WeaponAdvance, "sn", weapon.type, "advLv", weapon.advanceLv);
                Row next = Tables.Find(m_tables.WeaponAdvance, "sn", weapon.type, "advLv", weapon.advanceLv + 1);
                if (star != null && Pay(session, star.I("costItemSn"), star.I("costItemNum")))
                {
                    weapon.starLv = star.I("star");
                    for (int n = 1; n <= 3; n++)
                    {
                        EProp type;
                        if (TryProp(star.S("propType" + n), out type)) SumProp(weapon.allProp, type, star.I("propValue" + n));
                    }
                    ret.result = true;
                }
                else if (star == null && adv != null && next != null && weapon.starLv >= adv.I("starLimit"))
                {
                    string[] cost = adv.A("advCost").Count > 0 ? ((string)adv.A("advCost")[0]).Split(';') : new string[0];
                    if (cost.Length == 2 && Pay(session, int.Parse(cost[0]), int.Parse(cost[1])))
                    {
                        weapon.advanceLv++;
                        weapon.starLv = 0;
                        ret.result = true;
                    }
                }
                if (ret.result)
                {
                    // The new props; the reply then sets the star.
                    SCGetWeapon changed = new SCGetWeapon();
                    changed.weapon.Add(weapon);
                    session.Send(changed);
                    SendProps(session);
                }
                ret.adv = weapon.advanceLv;
                ret.star = weapon.starLv;
            }
            session.Send(ret);
        }

        /// <summary>
        /// Takes num of the money whose EMoney is itemSn (the client reads money items so), and
        /// tells the client; false when the role has too little.
        /// </summary>
        bool Pay(Session session, int itemSn, int num)
        {
            Role role = session.Role;
            if (num <= 0) return true;
            if (itemSn <= 0 || itemSn >= role.Money.Length || role.Money[itemSn] < num) return false;
            role.Money[itemSn] -= num;
            session.Send(new SCMoneyInfoChange { money = Human(role).money });
            return true;
        }

        /// <summary>
        /// The sagecraft levels a weapon type has opened (level 1 at first), with their sockets.
        /// </summary>
        void OnCSGetWeaponSagecraft(Session session, CSGetWeaponSagecraft req)
        {
            if (session.Role == null) return;
            SCGetWeaponSagecraft ret = new SCGetWeaponSagecraft { type = req.type };
            ret.info.AddRange(Sagecrafts(session.Role, req.type));
            session.Send(ret);
        }

        List<DWeaponSagecraft> Sagecrafts(Role role, int type)
        {
            List<DWeaponSagecraft> list;
            if (!role.Sagecrafts.TryGetValue(type, out list))
            {
                list = new List<DWeaponSagecraft>();
                if (Tables.Find(m_tables.WeaponSagecraft, "sn", type, "level", 1) != null) list.Add(NewSagecraft(type, 1));
                role.Sagecrafts[type] = list;
            }
            return list;
        }

        /// <summary>
        /// A sagecraft level with its ConfWeaponHole sockets, each of the socket's prop at 0 (not yet filled).
        /// </summary>
        DWeaponSagecraft NewSagecraft(int type, int level)
        {
            DWeaponSagecraft s = new DWeaponSagecraft { level = level };
            foreach (Row hole in m_tables.WeaponHole)
            {
                EProp prop;
                if (hole.I("sn") != type || hole.I("level") != level || !TryProp(hole.S("propType"), out prop)) continue;
                s.hole.Add(new DWeaponHole { holeType = hole.I("hole"), prop = new DPropValue { type = prop } });
            }
            return s;
        }

        /// <summary>
        /// Rolls a new value (1 to the socket's cap) for a socket with no roll pending, for the
        /// level's cost; the value waits in valueNew until kept or dropped.
        /// </summary>
        void OnCSWeaponSagecraft(Session session, CSWeaponSagecraft req)
        {
            Role role = session.Role;
            if (role == null) return;
            DWeaponHole hole = FindHole(role, req.type, req.level, req.hole);
            Row conf = Tables.Find(m_tables.WeaponSagecraft, "sn", req.type, "level", req.level);
            Row cap = Tables.Find(m_tables.WeaponHole, "sn", req.type, "level", req.level, "hole", req.hole);
            SCWeaponSagecraft ret = new SCWeaponSagecraft { hole = hole };
            if (hole != null && conf != null && cap != null && hole.valueNew == 0 && hole.prop.value < cap.I("propValue")
                && Pay(session, conf.I("costItemSn"), conf.I("costItemNum")))
            {
                hole.valueNew = s_gearRandom.Next(1, cap.I("propValue") + 1);
                ret.result = true;
            }
            session.Send(ret);
        }

        /// <summary>
        /// Keeps the rolled value (isNew) or the old one; the level's exp is counted again, and a
        /// changed value reaches the weapon's props and the role's stats.
        /// </summary>
        void OnCSWeaponSagecraftProp(Session session, CSWeaponSagecraftProp req)
        {
            Role role = session.Role;
            if (role == null) return;
            DWeaponHole hole = FindHole(role, req.type, req.level, req.hole);
            if (hole == null || hole.valueNew == 0) return;
            EnsureGear(role);
            DWeapon weapon = null;
            bool kept = req.isNew && hole.valueNew != hole.prop.value && role.Weapons.TryGetValue(req.type, out weapon);
            // A kept value joins the weapon's props in place of the socket's old one.
            if (kept) SumProp(weapon.allProp, hole.prop.type, hole.valueNew - hole.prop.value);
            if (req.isNew) hole.prop.value = hole.valueNew;
            hole.valueNew = 0;
            DWeaponSagecraft level = Sagecrafts(role, req.type).Find(x => x.level == req.level);
            level.sagecraftExp = SagecraftExp(level);
            session.Send(new SCWeaponSagecraft { hole = hole, result = true });
            SCGetWeaponSagecraft changed = new SCGetWeaponSagecraft { type = req.type };
            changed.info.Add(level);
            session.Send(changed);
            if (kept) SendWeapon(session, weapon);
        }

        /// <summary>
        /// The weapon's new props, then the role's summed props and combat.
        /// </summary>
        void SendWeapon(Session session, DWeapon weapon)
        {
            SCGetWeapon changed = new SCGetWeapon();
            changed.weapon.Add(weapon);
            session.Send(changed);
            SendProps(session);
        }

        /// <summary>
        /// A sagecraft level's props (ConfWeaponSagecraft propType/propValue), taken from the
        /// weapon's (sign -1) or given to it (sign 1): the level's values stand in for the last
        /// level's, as the level-up popup counts them.
        /// </summary>
        void AddSagecraftLevelProps(DWeapon weapon, int level, int sign)
        {
            Row conf = Tables.Find(m_tables.WeaponSagecraft, "sn", weapon.type, "level", level);
            for (int n = 1; n <= 3 && conf != null; n++)
            {
                EProp type;
                if (TryProp(conf.S("propType" + n), out type)) SumProp(weapon.allProp, type, sign * conf.I("propValue" + n));
            }
        }

        /// <summary>
        /// The next level opens once the last one holds its ConfWeaponSagecraft exp; the weapon
        /// takes the new level and its props, then all levels follow.
        /// </summary>
        void OnCSWeaponSagecraftAddLv(Session session, CSWeaponSagecraftAddLv req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            List<DWeaponSagecraft> list = Sagecrafts(role, req.type);
            Row conf = Tables.Find(m_tables.WeaponSagecraft, "sn", req.type, "level", req.level);
            Row next = Tables.Find(m_tables.WeaponSagecraft, "sn", req.type, "level", req.level + 1);
            DWeapon weapon;
            SCWeaponSagecraftAddLv ret = new SCWeaponSagecraftAddLv { type = req.type, level = req.level };
            if (list.Count > 0 && list[list.Count - 1].level == req.level && conf != null && next != null
                && list[list.Count - 1].sagecraftExp >= conf.I("exp") && role.Weapons.TryGetValue(req.type, out weapon))
            {
                list.Add(NewSagecraft(req.type, req.level + 1));
                AddSagecraftLevelProps(weapon, weapon.sagecraftLv, -1);
                weapon.sagecraftLv = req.level + 1;
                AddSagecraftLevelProps(weapon, weapon.sagecraftLv, 1);
                ret.level = weapon.sagecraftLv;
                ret.result = true;
                SendWeapon(session, weapon);
            }
            session.Send(ret);
            if (ret.result)
            {
                // The levels again, now with the new one (the panel waits for this refresh).
                SCGetWeaponSagecraft levels = new SCGetWeaponSagecraft { type = req.type };
                levels.info.AddRange(list);
                session.Send(levels);
            }
        }

        DWeaponHole FindHole(Role role, int type, int level, int holeType)
        {
            DWeaponSagecraft s = Sagecrafts(role, type).Find(x => x.level == level);
            return s != null ? s.hole.Find(h => h.holeType == holeType) : null;
        }

        /// <summary>
        /// The sockets' values weighed by weaponExpParam (HpMax, Atk, Def; in 1/10000).
        /// </summary>
        int SagecraftExp(DWeaponSagecraft level)
        {
            string param;
            string[] weights = m_tables.Params.TryGetValue("weaponExpParam", out param) ? param.Split('|') : new string[0];
            EProp[] order = { EProp.HpMax, EProp.Atk, EProp.Def };
            int exp = 0;
            foreach (DWeaponHole hole in level.hole)
            {
                int k = System.Array.IndexOf(order, hole.prop.type);
                if (k >= 0 && k < weights.Length) exp += hole.prop.value * int.Parse(weights[k]) / 10000;
            }
            return exp;
        }
    }
}
