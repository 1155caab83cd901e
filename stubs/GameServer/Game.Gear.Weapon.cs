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
        }

        /// <summary>
        /// The next star of the weapon's advance level (ConfWeaponStar, sn = weapon type), else
        /// star 1 of the next level, paid with its cost in money; its props join the weapon's.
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
                Row star = Tables.Find(m_tables.WeaponStar, "sn", weapon.type, "advLv", weapon.advanceLv, "star", weapon.starLv + 1)
                    ?? Tables.Find(m_tables.WeaponStar, "sn", weapon.type, "advLv", weapon.advanceLv + 1, "star", 1);
                if (star != null && Pay(session, star.I("costItemSn"), star.I("costItemNum")))
                {
                    weapon.advanceLv = star.I("advLv");
                    weapon.starLv = star.I("star");
                    for (int n = 1; n <= 3; n++)
                    {
                        EProp type;
                        if (TryProp(star.S("propType" + n), out type)) SumProp(weapon.allProp, type, star.I("propValue" + n));
                    }
                    ret.result = true;
                    // The new props; the reply then sets the star.
                    SCGetWeapon changed = new SCGetWeapon();
                    changed.weapon.Add(weapon);
                    session.Send(changed);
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
        /// The sagecraft levels of a weapon type (ConfWeaponSagecraft rows of that sn), each with
        /// the sockets ConfWeaponHole gives it.
        /// </summary>
        void OnCSGetWeaponSagecraft(Session session, CSGetWeaponSagecraft req)
        {
            Role role = session.Role;
            if (role == null) return;
            List<DWeaponSagecraft> list;
            if (!role.Sagecrafts.TryGetValue(req.type, out list))
            {
                list = new List<DWeaponSagecraft>();
                foreach (Row row in m_tables.WeaponSagecraft)
                {
                    if (row.I("sn") != req.type) continue;
                    DWeaponSagecraft s = new DWeaponSagecraft { level = row.I("level") };
                    foreach (Row hole in m_tables.WeaponHole)
                    {
                        if (hole.I("sn") != req.type || hole.I("level") != s.level) continue;
                        DWeaponHole h = new DWeaponHole { holeType = hole.I("hole") };
                        List<DPropValue> props = new List<DPropValue>();
                        AddPropValue(props, hole.S("propType"), hole.I("propValue"));
                        if (props.Count > 0) h.prop = props[0];
                        s.hole.Add(h);
                    }
                    list.Add(s);
                }
                role.Sagecrafts[req.type] = list;
            }
            SCGetWeaponSagecraft ret = new SCGetWeaponSagecraft { type = req.type };
            ret.info.AddRange(list);
            session.Send(ret);
        }
    }
}
