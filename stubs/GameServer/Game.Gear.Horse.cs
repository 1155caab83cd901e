// Stand-in game server: horses and horse gear (activate, ride, equip, level up).
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Game
    {
        void AddHorseHandlers()
        {
            m_handlers.Add(MsgDef.CSHorseActivate, On<CSHorseActivate>(OnCSHorseActivate));
            m_handlers.Add(MsgDef.CSHorseRide, On<CSHorseRide>(OnCSHorseRide));
            m_handlers.Add(MsgDef.CSHorseEquipAdv, On<CSHorseEquipAdv>(OnCSHorseEquipAdv));
            m_handlers.Add(MsgDef.CSHorseEquipAddLv, On<CSHorseEquipAddLv>(OnCSHorseEquipAddLv));
        }

        /// <summary>
        /// A horse is held once the cloak has reached its unlockCloakSn and unlockCloakSection (0:
        /// from the start); 998 stands for no horse (the client's HorseModel.DEFAULT_HORSE).
        /// </summary>
        static bool HorseReached(Row h, DCloakInfo cloak)
        {
            int sn = h.I("unlockCloakSn");
            return h.I("sn") != 998 && (sn < cloak.sn || (sn == cloak.sn && h.I("unlockCloakSection") <= cloak.section));
        }

        DHorse NewHorse(Role role, Row h)
        {
            DHorse horse = new DHorse { horseSn = h.I("sn"), isActivate = h.I("unlockHorseSn") == 0 };
            horse.unlockPosMax = m_tables.HorseEquip.FindAll(r => r.I("sn") == horse.horseSn).Count;
            role.Horses[horse.horseSn] = horse;
            return horse;
        }

        /// <summary>
        /// After the cloak moved on: each horse it now reaches is given and announced
        /// (SCHorseUnlock; the client shows it when the cloak's popup closes).
        /// </summary>
        void GiveCloakHorses(Session session, Role role)
        {
            foreach (Row h in m_tables.Horses)
            {
                if (role.Horses.ContainsKey(h.I("sn")) || !HorseReached(h, role.Cloak)) continue;
                SendHorse(session, NewHorse(role, h));
                session.Send(new SCHorseUnlock { horseSn = h.I("sn") });
            }
        }

        void SendHorse(Session session, DHorse horse)
        {
            SCHorseInfo info = new SCHorseInfo();
            info.horse.Add(horse);
            session.Send(info);
        }

        /// <summary>
        /// Trains a locked horse by its addExp for its costCoin once the horse that unlocks it is
        /// active; at unlockExp it becomes active.
        /// </summary>
        void OnCSHorseActivate(Session session, CSHorseActivate req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DHorse horse;
            Row conf = Tables.Find(m_tables.Horses, "sn", req.horseSn);
            SCHorseActivate ret = new SCHorseActivate { horseSn = req.horseSn };
            DHorse pre;
            if (conf == null || !role.Horses.TryGetValue(req.horseSn, out horse) || horse.isActivate
                || !role.Horses.TryGetValue(conf.I("unlockHorseSn"), out pre) || !pre.isActivate
                || !Pay(session, (int)EMoney.Coin, conf.I("costCoin")))
            {
                ret.sysMsg = (int)EErrorCode.EC_SERVER_NO_VALID;
                session.Send(ret);
                return;
            }
            horse.unlockExp += conf.I("addExp");
            horse.isActivate = horse.unlockExp >= conf.I("unlockExp");
            ret.addExp = conf.I("addExp");
            // HorseInfoCtrl adds addExp to its own copy; the new state follows once active.
            session.Send(ret);
            if (!horse.isActivate) return;
            SendHorse(session, horse);
            SendProps(session);
        }

        void OnCSHorseRide(Session session, CSHorseRide req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DHorse horse;
            SCHorseRide ret = new SCHorseRide { horseSn = req.horseSn };
            if (role.Horses.TryGetValue(req.horseSn, out horse) && horse.isActivate) role.RideHorseSn = req.horseSn;
            else ret.sysMsg = (int)EErrorCode.EC_SERVER_NO_VALID;
            session.Send(ret);
        }

        /// <summary>
        /// Puts a held horse-gear item on an open slot of the horse (ConfHorseEquip sn, point).
        /// </summary>
        void OnCSHorseEquipAdv(Session session, CSHorseEquipAdv req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DHorse horse;
            int held;
            SCHorseEquipAdv ret = new SCHorseEquipAdv();
            int pos = (int)req.pos;
            if (!role.Horses.TryGetValue(req.horseSn, out horse) || !horse.isActivate || pos < 1 || pos > horse.unlockPosMax
                || !role.HorseItems.TryGetValue(req.itemSn, out held) || held <= 0)
            {
                ret.sysMsg = (int)EErrorCode.EC_SERVER_NO_VALID;
                session.Send(ret);
                return;
            }
            horse.equip.RemoveAll(e => e.pos == pos);
            horse.equip.Add(new DHorseEquip { pos = pos, itemSn = req.itemSn });
            ChangeHorseItem(session, role, req.itemSn, -1);
            SendHorse(session, horse);
            session.Send(ret);
            SendProps(session);
        }

        /// <summary>
        /// Feeds held items to a worn horse-gear piece: their devourExp raises it through the
        /// ConfHorseEquipLevelUp rows (sn = level from 0, exp to the next) up to the horse's
        /// equipLevelLimit.
        /// </summary>
        void OnCSHorseEquipAddLv(Session session, CSHorseEquipAddLv req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DHorse horse;
            if (!role.Horses.TryGetValue(req.horseSn, out horse)) return;
            DHorseEquip equip = horse.equip.Find(e => e.pos == (int)req.pos);
            if (equip == null) return;
            for (int i = 0; i < req.itemSn.Count && i < req.itemNum.Count; i++)
            {
                int held;
                int num = req.itemNum[i];
                if (num <= 0 || !role.HorseItems.TryGetValue(req.itemSn[i], out held) || held < num) continue;
                Row item = Tables.Find(m_tables.Items, "sn", req.itemSn[i]);
                equip.exp += (item != null ? item.I("devourExp") : 0) * num;
                ChangeHorseItem(session, role, req.itemSn[i], -num);
            }
            Row lv = Tables.Find(m_tables.HorseEquipLevelUp, "sn", equip.level);
            Row conf = Tables.Find(m_tables.Horses, "sn", horse.horseSn);
            while (lv != null && lv.I("exp") > 0 && conf != null && equip.level < conf.I("equipLevelLimit") && equip.exp >= lv.I("exp") && Tables.Find(m_tables.HorseEquipLevelUp, "sn", equip.level + 1) != null)
            {
                equip.exp -= lv.I("exp");
                equip.level++;
                lv = Tables.Find(m_tables.HorseEquipLevelUp, "sn", equip.level);
            }
            SendHorse(session, horse);
            session.Send(new SCHorseEquipAddLv { horseSn = horse.horseSn, equip = equip });
            SendProps(session);
        }

        /// <summary>
        /// A worn piece's props: its item's basic props raised by its level's addition (in
        /// 1/10000), cut to whole numbers as the horse-gear windows show them.
        /// </summary>
        void AddHorseEquipProps(List<DPropValue> list, DHorseEquip equip)
        {
            Row item = Tables.Find(m_tables.Items, "sn", equip.itemSn);
            Row lv = Tables.Find(m_tables.HorseEquipLevelUp, "sn", equip.level);
            float rate = 1f * ((lv != null ? lv.I("addition") : 0) + 10000) / 10000;
            for (int n = 1; n <= 3 && item != null; n++)
            {
                EProp type;
                if (TryProp(item.S("basicPropType" + n), out type)) SumProp(list, type, (int)(item.I("basicPropValue" + n) * rate));
            }
        }

        void ChangeHorseItem(Session session, Role role, int sn, int delta)
        {
            int held;
            role.HorseItems.TryGetValue(sn, out held);
            held += delta;
            SCEquipUpdate update = new SCEquipUpdate();
            if (held > 0)
            {
                role.HorseItems[sn] = held;
                update.updateList.Add(Update(HorseItem(sn, held), EOption.Mod));
            }
            else
            {
                role.HorseItems.Remove(sn);
                update.updateList.Add(Update(HorseItem(sn, 0), EOption.Del));
            }
            session.Send(update);
        }
    }
}
