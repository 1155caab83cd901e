// Stand-in game server: equipment requests (wear, strengthen, move random props, reroll, break down, lock).
using System;
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Game
    {
        static readonly Random s_gearRandom = new Random();

        void AddEquipHandlers()
        {
            m_handlers.Add(MsgDef.CSEquipIntensify, On<CSEquipIntensify>(OnCSEquipIntensify));
            m_handlers.Add(MsgDef.CSEquipTransfer, On<CSEquipTransfer>(OnCSEquipTransfer));
            m_handlers.Add(MsgDef.CSEquipRefine, On<CSEquipRefine>(OnCSEquipRefine));
            m_handlers.Add(MsgDef.CSEquipRefineRegain, On<CSEquipRefineRegain>(OnCSEquipRefineRegain));
            m_handlers.Add(MsgDef.CSEquipPutOn, On<CSEquipPutOn>(OnCSEquipPutOn));
            m_handlers.Add(MsgDef.CSEquipDecompose, On<CSEquipDecompose>(OnCSEquipDecompose));
            m_handlers.Add(MsgDef.CSEquipLock, On<CSEquipLock>(OnCSEquipLock));
        }

        /// <summary>
        /// Wears a bag piece within the role's level; the piece worn on that part goes to the bag.
        /// The client hears it as an update (the bag copy dropped, both pieces changed), then the
        /// new props.
        /// </summary>
        void OnCSEquipPutOn(Session session, CSEquipPutOn req)
        {
            Role role = session.Role;
            Row conf;
            DItem item = BagPiece(role, req.itemId, out conf);
            if (item == null || conf.I("lvNeed") > role.Level) return;
            SCEquipUpdate update = new SCEquipUpdate();
            update.updateList.Add(Update(item, EOption.Del));
            foreach (DItem worn in role.Equips.Values)
            {
                Row wornConf = Tables.Find(m_tables.Items, "sn", worn.itemSn);
                if (worn.dEquip.container == EContainer.Bag || wornConf == null || wornConf.I("equipPart") != conf.I("equipPart")) continue;
                worn.dEquip.container = EContainer.Bag;
                update.updateList.Add(Update(worn, EOption.Mod));
            }
            item.dEquip.container = 0;
            update.updateList.Insert(1, Update(item, EOption.Mod));
            session.Send(update);
            SendProps(session);
        }

        /// <summary>
        /// Breaks down an unlocked bag piece whose required level and quality have a
        /// ConfEquipDecompose row; it pays the item's sale price in its sale money.
        /// </summary>
        void OnCSEquipDecompose(Session session, CSEquipDecompose req)
        {
            Role role = session.Role;
            Row conf;
            DItem item = BagPiece(role, req.itemId, out conf);
            if (item == null || item.dEquip.isLock
                || Tables.Find(m_tables.EquipDecompose, "equipLevel", conf.I("lvNeed"), "quality", conf.I("quality")) == null) return;
            role.Equips.Remove(item.itemId);
            SCEquipUpdate update = new SCEquipUpdate();
            update.updateList.Add(Update(item, EOption.Del));
            session.Send(update);
            List<DProduce> pay = new List<DProduce>();
            if (conf.I("salePrice") > 0) pay.Add(new DProduce { sn = conf.I("saleType"), num = conf.I("salePrice") });
            GiveProduces(session, pay);
        }

        /// <summary>
        /// The role's piece of that id lying in the bag, with its item row; null if none.
        /// </summary>
        DItem BagPiece(Role role, string itemId, out Row conf)
        {
            conf = null;
            if (role == null) return null;
            EnsureGear(role);
            DItem item;
            role.Equips.TryGetValue(itemId ?? "", out item);
            conf = item != null ? Tables.Find(m_tables.Items, "sn", item.itemSn) : null;
            return conf != null && item.dEquip.container == EContainer.Bag ? item : null;
        }

        /// <summary>
        /// Locks or unlocks a bag piece (a locked one is neither broken down nor eaten).
        /// </summary>
        void OnCSEquipLock(Session session, CSEquipLock req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DItem item;
            if (!role.Equips.TryGetValue(req.itemId ?? "", out item)) return;
            item.dEquip.isLock = req.isLock;
            SCEquipUpdate update = new SCEquipUpdate();
            update.updateList.Add(Update(item, EOption.Mod));
            session.Send(update);
        }

        /// <summary>
        /// Random props by ConfEquipRandProp (part and required level): one per row, between the
        /// item quality's minimum and maximum.
        /// </summary>
        void RollPlusProps(DItem d, Row item)
        {
            string[] q = { "white", "green", "blue", "purple", "golden" };
            int quality = Math.Max(1, Math.Min(5, item.I("quality")));
            foreach (Row row in m_tables.EquipRandProp)
            {
                if (row.I("equipPart") != item.I("equipPart") || row.I("equipLevel") != item.I("lvNeed")) continue;
                int max = row.I(q[quality - 1] + "Prop");
                int min = Math.Min(max, row.I(q[quality - 1] + "PropMin"));
                AddPropValue(d.dEquip.plusPropList, row.S("propType"), s_gearRandom.Next(min, max + 1));
            }
        }

        /// <summary>
        /// The coin of a move (costMoneyTransfer) or reroll (costMoney): the ConfEquipRefine row of
        /// the higher required level of the two pieces within the role's level range; -1 if none.
        /// </summary>
        int RefineCost(Role role, DItem a, DItem b, string column)
        {
            Row ca = Tables.Find(m_tables.Items, "sn", a.itemSn), cb = Tables.Find(m_tables.Items, "sn", b.itemSn);
            int lv = Math.Max(ca != null ? ca.I("lvNeed") : 0, cb != null ? cb.I("lvNeed") : 0);
            foreach (Row row in m_tables.EquipRefine)
            {
                if (row.I("sn") == lv && role.Level >= row.I("minLevel") && role.Level <= row.I("maxLevel")) return row.I(column);
            }
            return -1;
        }

        static DItemUpdate Update(DItem item, EOption option)
        {
            return new DItemUpdate { itemId = item.itemId, itemSn = item.itemSn, option = option, dItem = item };
        }

        /// <summary>
        /// Strengthens a piece by one level, eating a bag piece that meets the next level's
        /// ConfEquipIntensify quality and required level; otherwise the level stays (a failure).
        /// </summary>
        void OnCSEquipIntensify(Session session, CSEquipIntensify req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DItem item, cost;
            role.Equips.TryGetValue(req.itemId ?? "", out item);
            role.Equips.TryGetValue(req.costItemId ?? "", out cost);
            SCEquipIntensify ret = new SCEquipIntensify { itemId = req.itemId };
            if (item == null)
            {
                session.Send(ret);
                return;
            }
            ret.intensifyLv = item.dEquip.intensifyLv;
            Row next = Tables.Find(m_tables.EquipIntensify, "sn", item.dEquip.intensifyLv + 1);
            Row costConf = cost != null ? Tables.Find(m_tables.Items, "sn", cost.itemSn) : null;
            if (next != null && costConf != null && cost != item && cost.dEquip.container == EContainer.Bag && !cost.dEquip.isLock
                && costConf.I("quality") >= next.I("costQuality") && costConf.I("lvNeed") >= next.I("costEquipLevel"))
            {
                role.Equips.Remove(cost.itemId);
                item.dEquip.intensifyLv++;
                ret.intensifyLv = item.dEquip.intensifyLv;
                SCEquipUpdate update = new SCEquipUpdate();
                update.updateList.Add(Update(cost, EOption.Del));
                update.updateList.Add(Update(item, EOption.Mod));
                session.Send(update);
                SendProps(session);
            }
            session.Send(ret);
        }

        /// <summary>
        /// Swaps the strengthen levels and random props of two pieces for the move's coin; the
        /// first (left) piece must not be locked.
        /// </summary>
        void OnCSEquipTransfer(Session session, CSEquipTransfer req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DItem a, b;
            role.Equips.TryGetValue(req.itemId1 ?? "", out a);
            role.Equips.TryGetValue(req.itemId2 ?? "", out b);
            SCEquipTransfer ret = new SCEquipTransfer();
            if (a != null && b != null && a != b && !a.dEquip.isLock && RefineCost(role, a, b, "costMoneyTransfer") >= 0
                && Pay(session, (int)EMoney.Coin, RefineCost(role, a, b, "costMoneyTransfer")))
            {
                int lv = a.dEquip.intensifyLv;
                a.dEquip.intensifyLv = b.dEquip.intensifyLv;
                b.dEquip.intensifyLv = lv;
                List<DPropValue> props = new List<DPropValue>(a.dEquip.plusPropList);
                a.dEquip.plusPropList.Clear();
                a.dEquip.plusPropList.AddRange(b.dEquip.plusPropList);
                b.dEquip.plusPropList.Clear();
                b.dEquip.plusPropList.AddRange(props);
                SCEquipUpdate update = new SCEquipUpdate();
                update.updateList.Add(Update(a, EOption.Mod));
                update.updateList.Add(Update(b, EOption.Mod));
                session.Send(update);
                SendProps(session);
                ret.ret = true;
            }
            session.Send(ret);
        }

        /// <summary>
        /// Rerolls random prop itemIdx (1-based) of a piece: it takes one of the bag piece's
        /// random props, and the bag piece is used up; it costs the reroll's coin. The new prop comes back in basicProp.
        /// </summary>
        void OnCSEquipRefine(Session session, CSEquipRefine req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DItem item, cost;
            role.Equips.TryGetValue(req.itemId ?? "", out item);
            role.Equips.TryGetValue(req.costItemId ?? "", out cost);
            SCEquipRefine ret = new SCEquipRefine();
            if (item != null && cost != null && item != cost && cost.dEquip.plusPropList.Count > 0 && !cost.dEquip.isLock && req.itemIdx >= 1
                && RefineCost(role, item, cost, "costMoney") >= 0 && Pay(session, (int)EMoney.Coin, RefineCost(role, item, cost, "costMoney")))
            {
                DPropValue src = cost.dEquip.plusPropList[s_gearRandom.Next(cost.dEquip.plusPropList.Count)];
                DPropValue prop = new DPropValue { type = src.type, value = src.value };
                role.RefineBefore[item.itemId] = new List<DPropValue>(item.dEquip.plusPropList);
                if (req.itemIdx <= item.dEquip.plusPropList.Count) item.dEquip.plusPropList[req.itemIdx - 1] = prop;
                else item.dEquip.plusPropList.Add(prop);
                role.Equips.Remove(cost.itemId);
                SCEquipUpdate update = new SCEquipUpdate();
                update.updateList.Add(Update(cost, EOption.Del));
                update.updateList.Add(Update(item, EOption.Mod));
                session.Send(update);
                SendProps(session);
                ret.basicProp.Add(prop);
                ret.ret = true;
            }
            session.Send(ret);
        }

        /// <summary>
        /// Puts back the random props a piece had before its last reroll (once).
        /// </summary>
        void OnCSEquipRefineRegain(Session session, CSEquipRefineRegain req)
        {
            Role role = session.Role;
            if (role == null) return;
            EnsureGear(role);
            DItem item;
            List<DPropValue> before;
            if (!role.Equips.TryGetValue(req.itemId ?? "", out item) || !role.RefineBefore.TryGetValue(item.itemId, out before)) return;
            role.RefineBefore.Remove(item.itemId);
            item.dEquip.plusPropList.Clear();
            item.dEquip.plusPropList.AddRange(before);
            SCEquipUpdate update = new SCEquipUpdate();
            update.updateList.Add(Update(item, EOption.Mod));
            session.Send(update);
            SendProps(session);
        }
    }
}
