// Stand-in game server: stamina (EMoney.Act), regained over time and bought with gold.
using System;
using msg;

namespace GameServer
{
    public partial class Game
    {
        void AddActHandlers()
        {
            m_handlers.Add(MsgDef.CSDailyActBuy, On<CSDailyActBuy>(OnCSDailyActBuy));
        }

        /// <summary>A LevelUp row's value for the role's level (lvActMax, lvActAdd).</summary>
        int LevelValue(Role role, string column)
        {
            Row row = Tables.Find(m_tables.GearLevelUp, "level", role.Level);
            return row != null ? row.I(column) : 0;
        }

        /// <summary>
        /// Brings the role's stamina up to date whenever its money is read (so each money the
        /// client is sent holds it): below its level's lvActMax it regains lvActAdd every
        /// RandomRepActRecover seconds, counted from its last other change, up to lvActMax.
        /// </summary>
        void RegainAct(Role role)
        {
            int seconds = ParamInt("RandomRepActRecover");
            long max = LevelValue(role, "lvActMax"), act = role.Money[(int)EMoney.Act];
            DateTime now = DateTime.UtcNow;
            if (seconds <= 0) return;
            if (act != role.ActSeen || act >= max) role.ActRegainAt = now.AddSeconds(seconds);
            while (act < max && now >= role.ActRegainAt)
            {
                act = Math.Min(max, act + LevelValue(role, "lvActAdd"));
                role.ActRegainAt = role.ActRegainAt.AddSeconds(seconds);
            }
            role.Money[(int)EMoney.Act] = role.ActSeen = act;
        }

        /// <summary>
        /// Buys RandomRepActBuyValue stamina for gold: the price of RandomRepActBuyCostGold's first
        /// count above the purchases of the day (then the day's last), at most RandomRepActDayBuyMax
        /// a day (reset at dailyHourReset).
        /// </summary>
        void OnCSDailyActBuy(Session session, CSDailyActBuy req)
        {
            Role role = session.Role;
            if (role == null) return;
            string day = DateTime.UtcNow.AddHours(-ParamInt("dailyHourReset")).ToString("yyyyMMdd");
            if (role.ActBuyDay != day)
            {
                role.ActBuyDay = day;
                role.ActBuyNum = 0;
            }
            int max = ParamInt("RandomRepActDayBuyMax"), cost = -1, last = -1;
            string costs;
            m_tables.Params.TryGetValue("RandomRepActBuyCostGold", out costs);
            foreach (string pair in (costs ?? "").Split('|'))
            {
                string[] kv = pair.Split(';');
                if (kv.Length != 2) continue;
                if (int.Parse(kv[0]) == max) last = int.Parse(kv[1]);
                if (cost < 0 && role.ActBuyNum < int.Parse(kv[0])) cost = int.Parse(kv[1]);
            }
            if (cost < 0) cost = last;
            if (role.ActBuyNum >= max || cost < 0 || !PayItem(session, (int)EMoney.Gold, cost)) return;
            role.ActBuyNum++;
            int gain = ParamInt("RandomRepActBuyValue");
            role.Money[(int)EMoney.Act] += gain;
            session.Send(new SCMoneyInfoChange { money = Human(role).money });
            session.Send(new SCDailyActBuy { goldCost = cost, actGain = gain, numBuyed = role.ActBuyNum });
        }

        int ParamInt(string sn)
        {
            string value;
            int n;
            return m_tables.Params.TryGetValue(sn, out value) && int.TryParse(value.Split('|')[0], out n) ? n : 0;
        }
    }
}
