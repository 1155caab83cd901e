// Stand-in game server, Social area: the daily and weekend horse lotteries and the weekend ranking.
using System;
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Game
    {
        // Results prepared at a time for one daily section.
        private const int DAILY_BATCH = 20;
        private readonly Random m_lotteryRandom = new Random();

        private void AddLotteryHandlers()
        {
            m_handlers.Add(MsgDef.CSLotteryDailyResult, On<CSLotteryDailyResult>(OnCSLotteryDailyResult));
            m_handlers.Add(MsgDef.CSLotteryDailyDraw, On<CSLotteryDailyDraw>(OnCSLotteryDailyDraw));
            m_handlers.Add(MsgDef.CSLotteryDailyPick, On<CSLotteryDailyPick>(OnCSLotteryDailyPick));
            m_handlers.Add(MsgDef.CSLotteryWeekendTime, On<CSLotteryWeekendTime>(OnCSLotteryWeekendTime));
            m_handlers.Add(MsgDef.CSLotteryWeekendPrizes, On<CSLotteryWeekendPrizes>(OnCSLotteryWeekendPrizes));
            m_handlers.Add(MsgDef.CSLotteryWeekendDraw, On<CSLotteryWeekendDraw>(OnCSLotteryWeekendDraw));
            m_handlers.Add(MsgDef.CSLotteryWeekendRead, On<CSLotteryWeekendRead>(OnCSLotteryWeekendRead));
            m_handlers.Add(MsgDef.CSLotteryWeekendBoxOpen, On<CSLotteryWeekendBoxOpen>(OnCSLotteryWeekendBoxOpen));
            m_handlers.Add(MsgDef.CSRankLotteryWeekend, On<CSRankLotteryWeekend>(OnCSRankLotteryWeekend));
            m_handlers.Add(MsgDef.CSRankLotteryWeekendSelf, On<CSRankLotteryWeekendSelf>(OnCSRankLotteryWeekendSelf));
        }

        /// <summary>
        /// The orbs a daily draw can give: the materials of sections 2 to 5 for the role's level
        /// and the other items (recycled).
        /// </summary>
        private List<int> DailyPool(Role role)
        {
            List<int> pool = new List<int>(m_tables.ItemSns);
            foreach (Dictionary<string, object> row in m_tables.DailyLotteries)
            {
                int item = (int)row["costItemSn"];
                if ((int)row["sn"] >= 2 && role.Level >= (int)row["minLevel"] && role.Level <= (int)row["maxLevel"] && !pool.Contains(item)) pool.Add(item);
            }
            return pool;
        }

        private Queue<int> DailyResults(Role role, EDrawSection section)
        {
            Queue<int> results;
            if (!role.DailyResults.TryGetValue(section, out results) || results.Count == 0)
            {
                results = new Queue<int>();
                List<int> pool = DailyPool(role);
                for (int i = 0; i < DAILY_BATCH && pool.Count > 0; ++i) results.Enqueue(pool[m_lotteryRandom.Next(pool.Count)]);
                role.DailyResults[section] = results;
            }
            return results;
        }

        private void SendDailyRecord(Session session)
        {
            SCLotteryDailyRecord record = new SCLotteryDailyRecord();
            record.section = session.Role.DailyRecordSection;
            record.itemSnList.AddRange(session.Role.DailyRecord);
            session.Send(record);
        }

        /// <summary>
        /// The results the next draws of a section will give (the client plays them out before
        /// reporting the draws), then the orbs waiting to be picked up.
        /// </summary>
        private void OnCSLotteryDailyResult(Session session, CSLotteryDailyResult req)
        {
            if (session.Role == null) return;
            SCLotteryDailyResult sc = new SCLotteryDailyResult();
            sc.section = req.section;
            sc.itemSnList.AddRange(DailyResults(session.Role, req.section));
            session.Send(sc);
            SendDailyRecord(session);
        }

        /// <summary>
        /// count draws of the section's row for the role's level: each costs costItemNum of
        /// costItemSn and moves the next prepared result to the orbs waiting for pick-up.
        /// </summary>
        private void OnCSLotteryDailyDraw(Session session, CSLotteryDailyDraw req)
        {
            Role role = session.Role;
            if (role == null || req.count <= 0) return;
            Dictionary<string, object> row = Tables.RowForLevel(m_tables.DailyLotteries, (int)req.section + 1, role.Level);
            if (row == null) return;
            if (!PayItem(session, (int)row["costItemSn"], (long)(int)row["costItemNum"] * req.count)) return;
            if (role.DailyRecord.Count > 0 && role.DailyRecordSection != req.section) role.DailyRecord.Clear();
            role.DailyRecordSection = req.section;
            Queue<int> results = DailyResults(role, req.section);
            for (int i = 0; i < req.count; ++i)
            {
                if (results.Count == 0) results = DailyResults(role, req.section);
                role.DailyRecord.Add(results.Dequeue());
            }
            SendDailyRecord(session);
        }

        /// <summary>
        /// The waiting orbs become the role's items; nothing waiting answers EC_SERVER_NO_VALID.
        /// </summary>
        private void OnCSLotteryDailyPick(Session session, CSLotteryDailyPick req)
        {
            Role role = session.Role;
            if (role == null) return;
            SCLotteryDailyPick sc = new SCLotteryDailyPick();
            if (role.DailyRecord.Count == 0)
            {
                sc.resultCode = (int)EErrorCode.EC_SERVER_NO_VALID;
                session.Send(sc);
                return;
            }
            List<DProduce> produces = new List<DProduce>();
            foreach (int sn in role.DailyRecord)
            {
                DProduce p = produces.Find(x => x.sn == sn);
                if (p == null) produces.Add(new DProduce { sn = sn, num = 1 });
                else p.num++;
            }
            role.DailyRecord.Clear();
            GiveProduces(session, produces);
            session.Send(sc);
            SendDailyRecord(session);
        }

        /// <summary>
        /// The weekend round: Saturday 00:00 to Monday 00:00 (UTC) of the current week, in ms.
        /// </summary>
        public static void WeekendRound(long now, out long start, out long end)
        {
            DateTime day = DateTimeOffset.FromUnixTimeMilliseconds(now).UtcDateTime.Date;
            DateTime monday = day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
            start = new DateTimeOffset(monday.AddDays(5), TimeSpan.Zero).ToUnixTimeMilliseconds();
            end = new DateTimeOffset(monday.AddDays(7), TimeSpan.Zero).ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// Added to the servers' clock (ms), so a test can play the weekend or a weekday.
        /// </summary>
        public static long ClockShift;

        /// <summary>
        /// The server's time in ms; the role gets it at login.
        /// </summary>
        public static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ClockShift;
        }

        private void OnCSLotteryWeekendTime(Session session, CSLotteryWeekendTime req)
        {
            SCLotteryWeekendTime sc = new SCLotteryWeekendTime();
            long start, end;
            WeekendRound(Now(), out start, out end);
            sc.startTime = start;
            sc.endTime = end;
            session.Send(sc);
        }

        private void OnCSLotteryWeekendPrizes(Session session, CSLotteryWeekendPrizes req)
        {
            if (session.Role == null) return;
            SendWeekendPrizes(session);
        }

        private void SendWeekendPrizes(Session session)
        {
            SCLotteryWeekendPrizes sc = new SCLotteryWeekendPrizes();
            Dictionary<string, object> row = Tables.RowForLevel(m_tables.WeekendLotteries, 0, session.Role.Level);
            sc.sn = row == null ? 0 : (int)row["sn"];
            sc.prizes.AddRange(session.Role.WeekendPrizes);
            session.Send(sc);
        }

        /// <summary>
        /// Box grade ranges of the horseBoxGradeRange param ("min;max|min;max").
        /// </summary>
        private List<int[]> GradeRanges()
        {
            List<int[]> ranges = new List<int[]>();
            string value;
            if (!m_tables.Params.TryGetValue("horseBoxGradeRange", out value)) value = "1;1";
            foreach (string range in value.Split('|'))
            {
                string[] pair = range.Split(';');
                ranges.Add(new int[] { int.Parse(pair[0]), int.Parse(pair[pair.Length - 1]) });
            }
            return ranges;
        }

        /// <summary>
        /// During the round, count draws (paid in gold or in the row's ticket) as one draw of count
        /// boxes, each of a random grade within the grade ranges: the top grade is a big crit, any
        /// grade above the lowest a small one (up); a draw with a big crit shows it. The boxes and
        /// crit counts follow. Outside the round EC_SERVER_NO_VALID.
        /// </summary>
        private void OnCSLotteryWeekendDraw(Session session, CSLotteryWeekendDraw req)
        {
            Role role = session.Role;
            if (role == null) return;
            SCLotteryWeekendDraw sc = new SCLotteryWeekendDraw();
            long start, end, now = Now();
            WeekendRound(now, out start, out end);
            Dictionary<string, object> row = Tables.RowForLevel(m_tables.WeekendLotteries, 0, role.Level);
            bool ok = row != null && now >= start && now < end && req.count > 0;
            if (ok)
            {
                if (req.isGold) ok = PayItem(session, (int)EMoney.Gold, (long)(int)row["costGoldNum"] * req.count);
                else ok = PayItem(session, (int)row["costItemSn"], (long)(int)row["costItemNum"] * req.count);
            }
            if (!ok)
            {
                sc.resultCode = (int)EErrorCode.EC_SERVER_NO_VALID;
                session.Send(sc);
                return;
            }
            List<int[]> ranges = GradeRanges();
            int min = ranges[0][0], max = ranges[ranges.Count - 1][1];
            DWeekendDraw draw = new DWeekendDraw();
            draw.crit = EDrawCrit.CritNone;
            for (int i = 0; i < req.count; ++i)
            {
                int grade = m_lotteryRandom.Next(min, max + 1);
                if (grade == max)
                {
                    role.CritBig++;
                    draw.crit = EDrawCrit.CritBig;
                }
                else if (grade > min) role.CritSmall++;
                draw.gradeList.Add(grade);
                draw.upList.Add(grade > min);
                role.WeekendPrizes.Add(new DWeekendPrize { grade = grade, index = role.NextPrizeIndex++, isNew = true });
            }
            sc.draws.Add(draw);
            session.Send(sc);
            SendWeekendPrizes(session);
            SendWeekendRankSelf(session);
        }

        /// <summary>
        /// Marks one box seen, or all with index -1.
        /// </summary>
        private void OnCSLotteryWeekendRead(Session session, CSLotteryWeekendRead req)
        {
            if (session.Role == null) return;
            foreach (DWeekendPrize prize in session.Role.WeekendPrizes)
            {
                if (req.index == -1 || prize.index == req.index) prize.isNew = false;
            }
            SCLotteryWeekendRead sc = new SCLotteryWeekendRead();
            sc.index = req.index;
            session.Send(sc);
        }

        /// <summary>
        /// Outside the round a held box opens: it gives what the client's box description lists,
        /// the horseBoxGradeRatio item ("sn|ratio"), ratio / 10000 per grade (at least 1). An
        /// unknown box, or the round still running, answers EC_SERVER_NO_VALID.
        /// </summary>
        private void OnCSLotteryWeekendBoxOpen(Session session, CSLotteryWeekendBoxOpen req)
        {
            Role role = session.Role;
            if (role == null) return;
            SCLotteryWeekendBoxOpen sc = new SCLotteryWeekendBoxOpen();
            sc.index = req.index;
            long start, end, now = Now();
            WeekendRound(now, out start, out end);
            DWeekendPrize prize = role.WeekendPrizes.Find(p => p.index == req.index);
            string ratio;
            if (prize == null || (now >= start && now < end) || !m_tables.Params.TryGetValue("horseBoxGradeRatio", out ratio))
            {
                sc.resultCode = (int)EErrorCode.EC_SERVER_NO_VALID;
                session.Send(sc);
                return;
            }
            role.WeekendPrizes.Remove(prize);
            string[] pair = ratio.Split('|');
            int num = (int)Math.Floor(int.Parse(pair[1]) / 10000f * prize.grade);
            sc.produces.Add(new DProduce { sn = int.Parse(pair[0]), num = Math.Max(1, num) });
            GiveProduces(session, sc.produces);
            session.Send(sc);
        }

        /// <summary>
        /// Roles with crits this round, by big then small crits; rank 0 for a role without any.
        /// </summary>
        private List<Role> WeekendRanking()
        {
            List<Role> list = new List<Role>();
            foreach (Role role in m_players.AllRoles())
            {
                if (role.CritBig + role.CritSmall > 0) list.Add(role);
            }
            list.Sort((a, b) => a.CritBig != b.CritBig ? b.CritBig.CompareTo(a.CritBig) : a.CritSmall != b.CritSmall ? b.CritSmall.CompareTo(a.CritSmall) : a.Id.CompareTo(b.Id));
            return list;
        }

        private void OnCSRankLotteryWeekend(Session session, CSRankLotteryWeekend req)
        {
            Role self = session.Role;
            if (self == null) return;
            List<Role> list = WeekendRanking();
            SCRankLotteryWeekend sc = new SCRankLotteryWeekend();
            for (int i = 0; i < list.Count; ++i)
            {
                DRankLotteryWeekend row = new DRankLotteryWeekend();
                row.dRank = new DRank { humanId = list[i].Id, name = list[i].Name, rank = i + 1 };
                row.critBig = list[i].CritBig;
                row.critSmall = list[i].CritSmall;
                sc.dRankLotteryWeekend.Add(row);
            }
            sc.rankSelf = list.IndexOf(self) + 1;
            sc.critBigSelf = self.CritBig;
            sc.critSmallSelf = self.CritSmall;
            session.Send(sc);
        }

        private void OnCSRankLotteryWeekendSelf(Session session, CSRankLotteryWeekendSelf req)
        {
            if (session.Role == null) return;
            SendWeekendRankSelf(session);
        }

        private void SendWeekendRankSelf(Session session)
        {
            Role self = session.Role;
            SCRankLotteryWeekendSelf sc = new SCRankLotteryWeekendSelf();
            sc.rankSelf = WeekendRanking().IndexOf(self) + 1;
            sc.critBigSelf = self.CritBig;
            sc.critSmallSelf = self.CritSmall;
            session.Send(sc);
        }
    }
}
