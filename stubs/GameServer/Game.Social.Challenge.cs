// Stand-in game server, Social area: the weekly challenge dungeons, their star boxes and rankings.
using System;
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Game
    {
        // Stars a challenge map can give.
        private const int CHALL_MAX_STAR = 3;

        private void AddChallengeHandlers()
        {
            m_handlers.Add(MsgDef.CSChallengeRepTime, On<CSChallengeRepTime>(OnCSChallengeRepTime));
            m_handlers.Add(MsgDef.CSChallengeRep, On<CSChallengeRep>(OnCSChallengeRep));
            m_handlers.Add(MsgDef.CSChallengeRepEnter, On<CSChallengeRepEnter>(OnCSChallengeRepEnter));
            m_handlers.Add(MsgDef.CSChallengeRepEnd, On<CSChallengeRepEnd>(OnCSChallengeRepEnd));
            m_handlers.Add(MsgDef.CSChallengeRepLeave, On<CSChallengeRepLeave>(OnCSChallengeRepLeave));
            m_handlers.Add(MsgDef.CSChallengeRepRevive, On<CSChallengeRepRevive>(OnCSChallengeRepRevive));
            m_handlers.Add(MsgDef.CSChallengeRepRefight, On<CSChallengeRepRefight>(OnCSChallengeRepRefight));
            m_handlers.Add(MsgDef.CSChallengeRepBoxOpen, On<CSChallengeRepBoxOpen>(OnCSChallengeRepBoxOpen));
            m_handlers.Add(MsgDef.CSRankChallengeRep, On<CSRankChallengeRep>(OnCSRankChallengeRep));
            m_handlers.Add(MsgDef.CSRankChallengeRepSelf, On<CSRankChallengeRepSelf>(OnCSRankChallengeRepSelf));
        }

        /// <summary>
        /// The challenge round: Monday 00:00 (UTC) of this week to the next, in ms.
        /// </summary>
        public static void ChallengeRound(long now, out long start, out long end)
        {
            long weekendStart, weekEnd;
            WeekendRound(now, out weekendStart, out weekEnd);
            end = weekEnd;
            start = weekEnd - (long)TimeSpan.FromDays(7).TotalMilliseconds;
        }

        /// <summary>
        /// The role's challenge row (by level); a new round clears the role's stars, times and boxes.
        /// </summary>
        private Dictionary<string, object> ChallRow(Role role)
        {
            long start, end;
            ChallengeRound(Now(), out start, out end);
            if (role.ChallRound != start)
            {
                role.ChallRound = start;
                role.ChallModes.Clear();
                role.ChallBestTime.Clear();
                role.ChallBoxes.Clear();
            }
            return Tables.RowForLevel(m_tables.ChallengeReps, 0, role.Level);
        }

        private static int[] ChallMode(Role role, Dictionary<string, object> row)
        {
            int sn = (int)row["sn"];
            int[] mode;
            if (!role.ChallModes.TryGetValue(sn, out mode))
            {
                mode = new int[((int[])row["mapSn"]).Length];
                role.ChallModes[sn] = mode;
            }
            return mode;
        }

        private static int Sum(int[] values)
        {
            int sum = 0;
            foreach (int v in values) sum += v;
            return sum;
        }

        private void OnCSChallengeRepTime(Session session, CSChallengeRepTime req)
        {
            SCChallengeRepTime sc = new SCChallengeRepTime();
            long start, end;
            ChallengeRound(Now(), out start, out end);
            sc.startTime = start;
            sc.endTime = end;
            session.Send(sc);
        }

        private void OnCSChallengeRep(Session session, CSChallengeRep req)
        {
            if (session.Role == null) return;
            Dictionary<string, object> row = ChallRow(session.Role);
            if (row == null) return;
            SendChallengeRep(session, row);
        }

        private void SendChallengeRep(Session session, Dictionary<string, object> row)
        {
            int[] mode = ChallMode(session.Role, row);
            SCChallengeRep sc = new SCChallengeRep();
            sc.info = new DChallengeRep();
            sc.info.sn = (int)row["sn"];
            sc.info.star = Sum(mode);
            sc.info.mode.AddRange(mode);
            sc.info.boxList.AddRange(session.Role.ChallBoxes);
            session.Send(sc);
        }

        /// <summary>
        /// A map of the role's row opens when it is the first or the one before has stars; the
        /// fight then loads as an instance of that rep (SCInstEnterEnd).
        /// </summary>
        private void OnCSChallengeRepEnter(Session session, CSChallengeRepEnter req)
        {
            Role role = session.Role;
            if (role == null) return;
            SCChallengeRepEnter sc = new SCChallengeRepEnter();
            sc.repSn = req.repSn;
            Dictionary<string, object> row = ChallRow(role);
            int index = row == null || (int)row["sn"] != req.sn ? -1 : Array.IndexOf((int[])row["mapSn"], req.repSn);
            if (index < 0 || (index > 0 && ChallMode(role, row)[index - 1] <= 0))
            {
                sc.resultCode = (int)EErrorCode.EC_SERVER_NO_VALID;
                session.Send(sc);
                return;
            }
            role.ChallRepSn = req.repSn;
            sc.level = (int)row["repLevel" + (index + 1)];
            sc.combatVerify = new DCombatVerify();
            session.Send(sc);
            SendChallengeInst(session);
        }

        private void SendChallengeInst(Session session)
        {
            SCInstEnterEnd enter = new SCInstEnterEnd();
            enter.repSn = session.Role.ChallRepSn;
            enter.dCombatVerify = new DCombatVerify();
            session.Send(enter);
        }

        /// <summary>
        /// The fight's stars (at most 3) and time: the best of each is kept; the first clear of a
        /// map gives its first rewards.
        /// </summary>
        private void OnCSChallengeRepEnd(Session session, CSChallengeRepEnd req)
        {
            Role role = session.Role;
            if (role == null) return;
            SCChallengeRepEnd sc = new SCChallengeRepEnd();
            sc.sn = req.sn;
            sc.repSn = req.repSn;
            Dictionary<string, object> row = ChallRow(role);
            int index = row == null || (int)row["sn"] != req.sn ? -1 : Array.IndexOf((int[])row["mapSn"], req.repSn);
            if (index < 0 || role.ChallRepSn != req.repSn)
            {
                sc.resultCode = (int)EErrorCode.EC_SERVER_NO_VALID;
                session.Send(sc);
                return;
            }
            int star = Math.Max(0, Math.Min(CHALL_MAX_STAR, req.star));
            int[] mode = ChallMode(role, row);
            sc.isFirst = mode[index] == 0 && star > 0;
            if (star > mode[index]) mode[index] = star;
            long best;
            if (star > 0 && (!role.ChallBestTime.TryGetValue(req.repSn, out best) || req.tmUse < best)) role.ChallBestTime[req.repSn] = req.tmUse;
            sc.star = star;
            sc.tmUse = req.tmUse;
            if (sc.isFirst) GiveProduces(session, Produces((string[])row["firstReward" + (index + 1)]));
            session.Send(sc);
        }

        /// <summary>
        /// Rewards written "itemSn;num".
        /// </summary>
        private static List<DProduce> Produces(string[] rewards)
        {
            List<DProduce> list = new List<DProduce>();
            foreach (string reward in rewards)
            {
                string[] pair = reward.Split(';');
                list.Add(new DProduce { sn = int.Parse(pair[0]), num = pair.Length > 1 ? int.Parse(pair[1]) : 1 });
            }
            return list;
        }

        /// <summary>
        /// Out of the challenge, back to the role's stage.
        /// </summary>
        private void OnCSChallengeRepLeave(Session session, CSChallengeRepLeave req)
        {
            if (session.Role == null) return;
            session.Role.ChallRepSn = 0;
            SCStageSwitch stage = new SCStageSwitch();
            stage.stageSn = session.Role.StageSn;
            session.Send(stage);
        }

        private void OnCSChallengeRepRevive(Session session, CSChallengeRepRevive req)
        {
            if (session.Role == null) return;
            SCChallengeRepRevive sc = new SCChallengeRepRevive();
            if (session.Role.ChallRepSn == 0) sc.resultCode = (int)EErrorCode.EC_SERVER_NO_VALID;
            session.Send(sc);
        }

        /// <summary>
        /// The same map once more.
        /// </summary>
        private void OnCSChallengeRepRefight(Session session, CSChallengeRepRefight req)
        {
            if (session.Role == null) return;
            SCChallengeRepRefight sc = new SCChallengeRepRefight();
            if (session.Role.ChallRepSn == 0) sc.resultCode = (int)EErrorCode.EC_SERVER_NO_VALID;
            session.Send(sc);
            if (sc.resultCode == 0) SendChallengeInst(session);
        }

        /// <summary>
        /// A star box of the row's box set opens once the round's stars reach its star count.
        /// </summary>
        private void OnCSChallengeRepBoxOpen(Session session, CSChallengeRepBoxOpen req)
        {
            Role role = session.Role;
            if (role == null) return;
            SCChallengeRepBoxOpen sc = new SCChallengeRepBoxOpen();
            sc.index = req.index;
            Dictionary<string, object> row = ChallRow(role);
            Dictionary<string, object> box = row == null ? null : m_tables.ChallengeRepBoxes.Find(b => (int)b["sn"] == (int)row["challengeRepBoxSn"] && (int)b["index"] == req.index);
            if (box == null || role.ChallBoxes.Contains(req.index) || Sum(ChallMode(role, row)) < (int)box["star"])
            {
                sc.resultCode = (int)EErrorCode.EC_SERVER_NO_VALID;
                session.Send(sc);
                return;
            }
            role.ChallBoxes.Add(req.index);
            sc.produces.AddRange(Produces((string[])box["rewards"]));
            GiveProduces(session, sc.produces);
            session.Send(sc);
        }

        /// <summary>
        /// Roles with stars in challenge sn (on map repSn, or in all its maps with repSn 0), by
        /// stars, then best time; each entry is { role, stars, time }.
        /// </summary>
        private List<object[]> ChallRanking(int sn, int repSn)
        {
            List<object[]> list = new List<object[]>();
            foreach (Role role in m_players.AllRoles())
            {
                Dictionary<string, object> row = ChallRow(role);
                int[] mode;
                if (row == null || (int)row["sn"] != sn || !role.ChallModes.TryGetValue(sn, out mode)) continue;
                int[] maps = (int[])row["mapSn"];
                int index = Array.IndexOf(maps, repSn);
                int star = repSn == 0 ? Sum(mode) : index < 0 ? 0 : mode[index];
                long time = 0, t;
                for (int i = 0; i < maps.Length; ++i)
                {
                    if ((repSn == 0 || maps[i] == repSn) && role.ChallBestTime.TryGetValue(maps[i], out t)) time += t;
                }
                if (star > 0) list.Add(new object[] { role, star, time });
            }
            list.Sort((a, b) => (int)a[1] != (int)b[1] ? ((int)b[1]).CompareTo((int)a[1]) : (long)a[2] != (long)b[2] ? ((long)a[2]).CompareTo((long)b[2]) : ((Role)a[0]).Id.CompareTo(((Role)b[0]).Id));
            return list;
        }

        private void OnCSRankChallengeRep(Session session, CSRankChallengeRep req)
        {
            if (session.Role == null) return;
            SCRankChallengeRep sc = new SCRankChallengeRep();
            List<object[]> list = ChallRanking(req.sn, req.repSn);
            for (int i = 0; i < list.Count; ++i)
            {
                Role role = (Role)list[i][0];
                DRankChallengeRep row = new DRankChallengeRep();
                row.dRank = new DRank { humanId = role.Id, name = role.Name, rank = i + 1 };
                row.star = (int)list[i][1];
                row.tmUse = (long)list[i][2];
                sc.dRankChallengeRep.Add(row);
                if (role == session.Role)
                {
                    sc.rankSelf = i + 1;
                    sc.starSelf = row.star;
                    sc.tmUseSelf = (int)row.tmUse;
                }
            }
            session.Send(sc);
        }

        private void OnCSRankChallengeRepSelf(Session session, CSRankChallengeRepSelf req)
        {
            Role role = session.Role;
            if (role == null) return;
            SCRankChallengeRepSelf sc = new SCRankChallengeRepSelf();
            Dictionary<string, object> row = ChallRow(role);
            if (row != null)
            {
                List<object[]> list = ChallRanking((int)row["sn"], 0);
                sc.rankSelf = list.FindIndex(e => e[0] == role) + 1;
                sc.starSelf = Sum(ChallMode(role, row));
            }
            session.Send(sc);
        }
    }
}
