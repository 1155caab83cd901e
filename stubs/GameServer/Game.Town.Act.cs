// Stand-in game server: stamina (EMoney.Act), regained over time and bought with gold.
using System;
using System.Threading;
using msg;

namespace GameServer
{
    public partial class Game
    {
        private Timer m_actTimer;

        void AddActHandlers()
        {
            m_handlers.Add(MsgDef.CSDailyActBuy, On<CSDailyActBuy>(OnCSDailyActBuy));
            m_actTimer = new Timer(_ => { lock (m_players.Lock) RegainAct(); }, null, 1000, 1000);
        }

        /// <summary>A LevelUp row's value for the role's level (lvActMax, lvActAdd).</summary>
        int LevelValue(Role role, string column)
        {
            Row row = Tables.Find(m_tables.GearLevelUp, "level", role.Level);
            return row != null ? row.I(column) : 0;
        }

        /// <summary>
        /// Every RandomRepActRecover seconds an online role below its level's lvActMax regains
        /// lvActAdd (up to lvActMax), and is told.
        /// </summary>
        void RegainAct()
        {
            string recover;
            int seconds;
            if (!m_tables.Params.TryGetValue("RandomRepActRecover", out recover) || !int.TryParse(recover, out seconds) || seconds <= 0) return;
            DateTime now = DateTime.UtcNow;
            foreach (Session session in m_sessions)
            {
                Role role = session.Role;
                if (role == null || !role.Online) continue;
                long max = LevelValue(role, "lvActMax");
                if (role.Money[(int)EMoney.Act] >= max)
                {
                    role.ActRegainAt = now.AddSeconds(seconds);
                    continue;
                }
                if (now < role.ActRegainAt) continue;
                role.ActRegainAt = now.AddSeconds(seconds);
                role.Money[(int)EMoney.Act] = Math.Min(max, role.Money[(int)EMoney.Act] + LevelValue(role, "lvActAdd"));
                try { session.Send(new SCMoneyInfoChange { money = Human(role).money }); } catch (Exception) { }
            }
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
