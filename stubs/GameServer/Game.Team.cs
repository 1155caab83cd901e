// Stand-in for the game server's teams, random rep runs and battlefield matching.
using System;
using System.Collections.Generic;
using msg;
using Utils;

namespace GameServer
{
    public partial class Game
    {
        // Result codes are SysMsg sns the client shows as tips.
        private const int EC_TEAM_NOT_FOUND = 15501;
        private const int EC_TEAM_PASSWORD = 15502;     // the client asks for the password again
        private const int EC_NOT_LEADER = 15503;
        private const int EC_NO_QUICK_TEAM = 15504;
        private const int EC_NOT_ALL_READY = 15506;
        private const int EC_NOT_IN_TEAM = 15510;
        private const int EC_RUN_OVER = 15511;
        private const int EC_PASSWORD_QUICK_JOIN = 15016;
        private const int EC_ALREADY_IN_TEAM = 15019;
        private const int EC_TEAM_FULL = 15031;
        private const int EC_TEAM_FIGHTING = 15033;
        private const int EC_TIMES_MAX = 15035;
        private const int EC_GOLD_SHORT = 5002;
        private const int EC_ACT_SHORT = 5003;
        // Teams a list page holds.
        private const int TEAM_PAGE_SIZE = 6;

        // The fight server's UDP part; Server starts it.
        public Fight Fight;
        private readonly List<Team> m_teams = new List<Team>();
        private long m_nextTeamId = 1;
        private int m_nextRoomKey = 1;
        // Players searching for a single battlefield, waiting to be matched.
        private readonly List<Role> m_singleSearching = new List<Role>();

        partial void AddTeamHandlers()
        {
            m_handlers.Add(MsgDef.CSTeamList, On<CSTeamList>(OnCSTeamList));
            m_handlers.Add(MsgDef.CSTeamFind, On<CSTeamFind>(OnCSTeamFind));
            m_handlers.Add(MsgDef.CSTeamCreate, On<CSTeamCreate>(OnCSTeamCreate));
            m_handlers.Add(MsgDef.CSTeamApplyJoin, On<CSTeamApplyJoin>(OnCSTeamApplyJoin));
            m_handlers.Add(MsgDef.CSTeamJoin, On<CSTeamJoin>(OnCSTeamJoin));
            m_handlers.Add(MsgDef.CSTeamLeave, On<CSTeamLeave>(OnCSTeamLeave));
            m_handlers.Add(MsgDef.CSTeamKickOut, On<CSTeamKickOut>(OnCSTeamKickOut));
            m_handlers.Add(MsgDef.CSTeamDismiss, On<CSTeamDismiss>(OnCSTeamDismiss));
            m_handlers.Add(MsgDef.CSTeamLeaderChange, On<CSTeamLeaderChange>(OnCSTeamLeaderChange));
            m_handlers.Add(MsgDef.CSTeamInfoChange, On<CSTeamInfoChange>(OnCSTeamInfoChange));
            m_handlers.Add(MsgDef.CSTeamMemberStatusChange, On<CSTeamMemberStatusChange>(OnCSTeamMemberStatusChange));
            m_handlers.Add(MsgDef.CSTeamTimesChange, On<CSTeamTimesChange>(OnCSTeamTimesChange));
            m_handlers.Add(MsgDef.CSRandomRepCountdown, On<CSRandomRepCountdown>(OnCSRandomRepCountdown));
            m_handlers.Add(MsgDef.CSTeamMemberUpdateData, On<CSTeamMemberUpdateData>(OnCSTeamMemberUpdateData));
            m_handlers.Add(MsgDef.CSRandomRepEnter, On<CSRandomRepEnter>(OnCSRandomRepEnter));
            m_handlers.Add(MsgDef.CSRandomRepSingleEnter, On<CSRandomRepSingleEnter>(OnCSRandomRepSingleEnter));
            m_handlers.Add(MsgDef.CSRandomRepChangeRoom, On<CSRandomRepChangeRoom>(OnCSRandomRepChangeRoom));
            m_handlers.Add(MsgDef.CSRandomRepLeave, On<CSRandomRepLeave>(OnCSRandomRepLeave));
            m_handlers.Add(MsgDef.CSRandomRepEnd, On<CSRandomRepEnd>(OnCSRandomRepEnd));
            m_handlers.Add(MsgDef.CSEnterBattlefield, On<CSEnterBattlefield>(OnCSEnterBattlefield));
            m_handlers.Add(MsgDef.CSEnterSingleBattlefield, On<CSEnterSingleBattlefield>(OnCSEnterSingleBattlefield));
        }

        /// <summary>
        /// A role back in the game while its team still stands: the team is sent again.
        /// </summary>
        partial void SendTeamInit(Session session)
        {
            Team team = session.Role.Team;
            if (team == null) return;
            SCTeamInfo info = new SCTeamInfo();
            info.teamInfo = TeamInfo(team);
            info.memberInfo.AddRange(MemberInfos(team));
            session.Send(info);
        }

        private void OnCSTeamList(Session session, CSTeamList req)
        {
            if (session.Role == null) return;
            SCTeamList list = new SCTeamList();
            list.teamInfoList.AddRange(Page(m_teams.FindAll(t => t.RepActSn == req.repActSn), req.page));
            session.Send(list);
        }

        /// <summary>
        /// Teams whose name holds the key or whose number is the key.
        /// </summary>
        private void OnCSTeamFind(Session session, CSTeamFind req)
        {
            if (session.Role == null) return;
            string key = (req.strKey ?? string.Empty).Trim();
            SCTeamFind find = new SCTeamFind();
            find.teamInfoList.AddRange(Page(m_teams.FindAll(t => t.RepActSn == req.repActSn && (t.Name.Contains(key) || t.Sn.ToString() == key)), req.page));
            session.Send(find);
        }

        private List<DTeamInfo> Page(List<Team> teams, int page)
        {
            List<DTeamInfo> infos = new List<DTeamInfo>();
            for (int i = (page - 1) * TEAM_PAGE_SIZE; i >= 0 && i < teams.Count && i < page * TEAM_PAGE_SIZE; ++i)
            {
                infos.Add(TeamInfo(teams[i]));
            }
            return infos;
        }

        /// <summary>
        /// A role in a team leaves it first (the client asked the player to confirm).
        /// </summary>
        private void OnCSTeamCreate(Session session, CSTeamCreate req)
        {
            Role role = session.Role;
            if (role == null) return;
            LeaveTeam(role);
            Team team = new Team();
            team.Id = m_nextTeamId++;
            team.Sn = (int)(1000 + team.Id);
            team.Name = req.teamName;
            team.Password = req.password ?? string.Empty;
            team.IsQuickJoin = team.Password.Length == 0;
            team.RepActSn = req.repActSn;
            // The world invite and the chat line that shows it name the team's random rep.
            RandomRepRow rep = RandomRepOf(req.repActSn);
            team.RandomRepSn = rep == null ? 0 : rep.Sn;
            // The members' clients name the fight room by it (TeamModule.GenRoomKey).
            team.RoomKey = (m_nextRoomKey++).ToString();
            team.Leader = role;
            m_teams.Add(team);
            AddMember(team, role);
            SCTeamCreate create = new SCTeamCreate();
            create.teamInfo = TeamInfo(team);
            create.memberInfo.AddRange(MemberInfos(team));
            session.Send(create);
        }

        private void OnCSTeamApplyJoin(Session session, CSTeamApplyJoin req)
        {
            Role role = session.Role;
            if (role == null) return;
            Team team = m_teams.Find(t => t.Id == req.teamID);
            SCTeamApplyJoin reply = new SCTeamApplyJoin();
            reply.resultCode = JoinError(role, team, req.password ?? string.Empty, true);
            if (reply.resultCode != 0)
            {
                session.Send(reply);
                return;
            }
            LeaveTeam(role);
            AddMember(team, role);
            reply.teamInfo = TeamInfo(team);
            reply.memberInfo.AddRange(MemberInfos(team));
            session.Send(reply);
            SendTeamInfo(team, role);
        }

        /// <summary>
        /// Quick join: the first open team of that activity without a password with room left.
        /// </summary>
        private void OnCSTeamJoin(Session session, CSTeamJoin req)
        {
            Role role = session.Role;
            if (role == null) return;
            Team team = m_teams.Find(t => t.RepActSn == req.repActSn && t.IsQuickJoin && t.Password.Length == 0 && JoinError(role, t, string.Empty, false) == 0);
            SCTeamJoin reply = new SCTeamJoin();
            if (team == null)
            {
                reply.resultCode = EC_NO_QUICK_TEAM;
                session.Send(reply);
                return;
            }
            LeaveTeam(role);
            AddMember(team, role);
            session.Send(reply);
            SendTeamInfo(team, null);
        }

        private int JoinError(Role role, Team team, string password, bool checkPassword)
        {
            if (team == null) return EC_TEAM_NOT_FOUND;
            if (role.Team == team) return EC_ALREADY_IN_TEAM;
            if (team.Members.Count >= Team.MAX_MEMBERS) return EC_TEAM_FULL;
            if (team.Status == ETeamStatus.ETeamStatus_Fighting) return EC_TEAM_FIGHTING;
            if (checkPassword && team.Password != password) return EC_TEAM_PASSWORD;
            return 0;
        }

        private void OnCSTeamLeave(Session session, CSTeamLeave req)
        {
            Role role = session.Role;
            if (role == null) return;
            if (role.Team == null)
            {
                SCTeamLeave reply = new SCTeamLeave();
                reply.resultCode = EC_NOT_IN_TEAM;
                session.Send(reply);
                return;
            }
            LeaveTeam(role);
        }

        private void OnCSTeamKickOut(Session session, CSTeamKickOut req)
        {
            Role role = session.Role;
            if (role == null) return;
            Team team = role.Team;
            Role kicked = team == null ? null : team.Members.Find(m => m.Id == req.id);
            SCTeamKickOut reply = new SCTeamKickOut();
            reply.id = req.id;
            reply.resultCode = team == null ? EC_NOT_IN_TEAM : team.Leader != role ? EC_NOT_LEADER : kicked == null || kicked == role ? EC_TEAM_NOT_FOUND : 0;
            if (reply.resultCode != 0)
            {
                session.Send(reply);
                return;
            }
            SendToTeam(team, reply);
            RemoveMember(team, kicked);
        }

        private void OnCSTeamDismiss(Session session, CSTeamDismiss req)
        {
            Role role = session.Role;
            if (role == null) return;
            Team team = role.Team;
            SCTeamDismiss reply = new SCTeamDismiss();
            reply.resultCode = team == null ? EC_NOT_IN_TEAM : team.Leader != role ? EC_NOT_LEADER : 0;
            if (reply.resultCode != 0)
            {
                session.Send(reply);
                return;
            }
            SendToTeam(team, reply);
            foreach (Role member in team.Members.ToArray()) RemoveMember(team, member);
        }

        private void OnCSTeamLeaderChange(Session session, CSTeamLeaderChange req)
        {
            Role role = session.Role;
            if (role == null) return;
            Team team = role.Team;
            Role leader = team == null ? null : team.Members.Find(m => m.Id == req.id);
            SCTeamLeaderChange reply = new SCTeamLeaderChange();
            reply.id = req.id;
            reply.resultCode = team == null ? EC_NOT_IN_TEAM : team.Leader != role ? EC_NOT_LEADER : leader == null ? EC_TEAM_NOT_FOUND : 0;
            if (reply.resultCode != 0)
            {
                session.Send(reply);
                return;
            }
            team.Leader = leader;
            SendToTeam(team, reply);
        }

        /// <summary>
        /// The leader renames the team, sets or clears its password and opens it to quick join; a
        /// team with a password can't be open to quick join.
        /// </summary>
        private void OnCSTeamInfoChange(Session session, CSTeamInfoChange req)
        {
            Role role = session.Role;
            if (role == null) return;
            Team team = role.Team;
            string password = req.password ?? string.Empty;
            SCTeamInfoChange reply = new SCTeamInfoChange();
            reply.resultCode = team == null ? EC_NOT_IN_TEAM : team.Leader != role ? EC_NOT_LEADER : password.Length > 0 && req.isQuickJoin ? EC_PASSWORD_QUICK_JOIN : 0;
            if (reply.resultCode != 0)
            {
                session.Send(reply);
                return;
            }
            if (!string.IsNullOrEmpty(req.teamName)) team.Name = req.teamName;
            team.Password = password;
            team.IsQuickJoin = req.isQuickJoin;
            reply.teamInfo = TeamInfo(team);
            SendToTeam(team, reply);
        }

        private void OnCSTeamMemberStatusChange(Session session, CSTeamMemberStatusChange req)
        {
            Role role = session.Role;
            if (role == null) return;
            SCTeamMemberStatusChange reply = new SCTeamMemberStatusChange();
            reply.id = role.Id;
            reply.status = req.status;
            if (role.Team == null)
            {
                reply.resultCode = EC_NOT_IN_TEAM;
                session.Send(reply);
                return;
            }
            role.TeamStatus = req.status;
            SendToTeam(role.Team, reply);
        }

        /// <summary>
        /// A member's multiplier: the team total (1 plus every member's) stays within the rep's
        /// maxMultiple + 1, and the member pays RandomRepTimesCostGold a step.
        /// </summary>
        private void OnCSTeamTimesChange(Session session, CSTeamTimesChange req)
        {
            Role role = session.Role;
            if (role == null) return;
            Team team = role.Team;
            SCTeamTimesChange reply = new SCTeamTimesChange();
            reply.id = role.Id;
            reply.times = req.times;
            RandomRepRow rep = team == null ? null : RandomRepOf(team.RepActSn);
            if (team == null) reply.resultCode = EC_NOT_IN_TEAM;
            else if (req.times < 0 || rep != null && team.TtlTimes - role.TeamTimes + req.times > rep.MaxMultiple + 1) reply.resultCode = EC_TIMES_MAX;
            else if ((long)req.times * m_tables.RandomRepTimesCostGold > role.Money[(int)EMoney.Gold]) reply.resultCode = EC_GOLD_SHORT;
            if (reply.resultCode != 0)
            {
                session.Send(reply);
                return;
            }
            role.TeamTimes = req.times;
            SendToTeam(team, reply);
        }

        /// <summary>
        /// The leader starts (or a member cancels) the random rep countdown. On start each member
        /// gets the fight server's address.
        /// </summary>
        private void OnCSRandomRepCountdown(Session session, CSRandomRepCountdown req)
        {
            Role role = session.Role;
            if (role == null) return;
            Team team = role.Team;
            SCRandomRepCountdown reply = new SCRandomRepCountdown();
            reply.isStart = req.isStart;
            reply.humanIdCancel = req.isStart ? 0 : role.Id;
            reply.resultCode = StartError(role, team, req.isStart, true);
            if (reply.resultCode != 0)
            {
                session.Send(reply);
                return;
            }
            if (req.isStart)
            {
                team.Status = ETeamStatus.ETeamStatus_Fighting;
                foreach (Role member in team.Members) member.TeamUpdated = member == team.Leader;
                // The last run's fight room (named by the team's key) stops: the members meet in a
                // new one that waits for all of them.
                Fight.CloseRoom("PVE_" + team.RoomKey);
                reply.connIP = Fight.IP;
                reply.connPort = Fight.Port;
            }
            else
            {
                team.Status = ETeamStatus.ETeamStatus_Stand;
            }
            SendToTeam(team, reply);
            if (req.isStart) CheckMembersUpdated(team);
        }

        /// <summary>Why the leader can't start; a random rep's run (paid) also needs each member's stamina.</summary>
        private int StartError(Role role, Team team, bool isStart, bool paid)
        {
            if (team == null) return EC_NOT_IN_TEAM;
            if (!isStart) return 0;
            if (team.Leader != role) return EC_NOT_LEADER;
            foreach (Role member in team.Members)
            {
                if (member != team.Leader && member.TeamStatus != EMemberStatus.EMemberStatus_Ready) return EC_NOT_ALL_READY;
            }
            RandomRepRow rep = paid ? RandomRepOf(team.RepActSn) : null;
            if (rep != null)
            {
                foreach (Role member in team.Members)
                {
                    if (member.Money[(int)EMoney.Act] < (long)team.TtlTimes * rep.Cosumption) return EC_ACT_SHORT;
                    if (member.Money[(int)EMoney.Gold] < (long)member.TeamTimes * m_tables.RandomRepTimesCostGold) return EC_GOLD_SHORT;
                }
            }
            return 0;
        }

        /// <summary>
        /// Each member but the leader sends its data once the countdown runs; when all have, the
        /// team may enter.
        /// </summary>
        private void OnCSTeamMemberUpdateData(Session session, CSTeamMemberUpdateData req)
        {
            Role role = session.Role;
            if (role == null || role.Team == null) return;
            role.TeamUpdated = true;
            CheckMembersUpdated(role.Team);
        }

        private void CheckMembersUpdated(Team team)
        {
            foreach (Role member in team.Members)
            {
                if (!member.TeamUpdated) return;
            }
            SendToTeam(team, new SCTeamMemberUpdateFinish());
        }

        /// <summary>
        /// A member whose client is in the fight room enters the team's run; the first one rolls it.
        /// Entering pays the member's stamina and its multiplier's gold (RandomRepTimesCostGold a
        /// step, the cost the multiplier window shows); a member already in the run pays nothing again.
        /// </summary>
        private void OnCSRandomRepEnter(Session session, CSRandomRepEnter req)
        {
            Role role = session.Role;
            if (role == null) return;
            Team team = role.Team;
            RandomRepRow rep = team == null ? null : RandomRepOf(team.RepActSn);
            SCRandomRepEnter reply = new SCRandomRepEnter();
            reply.resultCode = team == null ? EC_NOT_IN_TEAM : rep == null ? EC_TEAM_NOT_FOUND : 0;
            if (reply.resultCode != 0)
            {
                session.Send(reply);
                return;
            }
            if (team.Rooms == null) team.Rooms = RollRooms(rep);
            if (role.Run != team.Rooms)
            {
                role.Run = team.Rooms;
                role.RunRoom = 0;
                role.Money[(int)EMoney.Act] -= (1 + role.TeamTimes) * rep.Cosumption;
                role.Money[(int)EMoney.Gold] -= (long)role.TeamTimes * m_tables.RandomRepTimesCostGold;
            }
            session.Send(new SCMoneyInfoChange { money = Human(role).money });
            session.Send(reply);
            session.Send(RandomRepInfo(rep.Sn, team.Rooms));
            role.RunRep = rep;
            role.RunTimes = 1 + role.TeamTimes;
        }

        private void OnCSRandomRepSingleEnter(Session session, CSRandomRepSingleEnter req)
        {
            Role role = session.Role;
            if (role == null) return;
            RandomRepRow rep = RandomRepOf(req.repActSn);
            SCRandomRepSingleEnter reply = new SCRandomRepSingleEnter();
            // A solo player's first run costs no gold, each further one RandomRepTimesCostGold.
            long gold = (long)Math.Max(0, req.times - 1) * m_tables.RandomRepTimesCostGold;
            reply.resultCode = rep == null ? EC_TEAM_NOT_FOUND : role.Team != null ? EC_ALREADY_IN_TEAM : role.Money[(int)EMoney.Act] < (long)req.times * rep.Cosumption ? EC_ACT_SHORT : role.Money[(int)EMoney.Gold] < gold ? EC_GOLD_SHORT : 0;
            if (reply.resultCode != 0)
            {
                session.Send(reply);
                return;
            }
            role.Money[(int)EMoney.Act] -= (long)req.times * rep.Cosumption;
            role.Money[(int)EMoney.Gold] -= gold;
            session.Send(new SCMoneyInfoChange { money = Human(role).money });
            role.Run = RollRooms(rep);
            role.RunRoom = 0;
            role.RunRep = rep;
            role.RunTimes = req.times;
            session.Send(reply);
            session.Send(RandomRepInfo(rep.Sn, role.Run));
        }

        /// <summary>
        /// The team (or a solo player) walks through a portal to the room beside the one it
        /// stands in; the team's fight room starts that room's stage anew.
        /// </summary>
        private void OnCSRandomRepChangeRoom(Session session, CSRandomRepChangeRoom req)
        {
            Role role = session.Role;
            if (role == null || role.Run == null || req.roomIdx < 0 || req.roomIdx >= role.Run.Count) return;
            DRandomRoom from = role.Run[role.RunRoom];
            DRandomRoom to = role.Run[req.roomIdx];
            if (Math.Abs(from.posX - to.posX) + Math.Abs(from.posY - to.posY) != 1) return;
            SCRandomRepChangeRoom reply = new SCRandomRepChangeRoom();
            reply.roomIdx = req.roomIdx;
            if (req.isSingle || role.Team == null)
            {
                role.RunRoom = req.roomIdx;
                session.Send(reply);
                return;
            }
            foreach (Role member in role.Team.Members)
            {
                if (member.Run != null) member.RunRoom = req.roomIdx;
            }
            // The members' clients name the room as TeamModule.GenRoomKey does for a PVE fight.
            Fight.NewStage("PVE_" + role.Team.RoomKey);
            SendToTeam(role.Team, reply);
        }

        private void OnCSRandomRepLeave(Session session, CSRandomRepLeave req)
        {
            Role role = session.Role;
            if (role == null) return;
            role.Run = null;
            Team team = role.Team;
            if (team != null)
            {
                if (!req.isSingle) LeaveTeam(role);
                else if (team.Members.TrueForAll(m => m.Run == null)) EndRun(team);
            }
            session.Send(new SCRandomRepLeave());
            // Out of the run, back to the role's stage (the client waits for the switch).
            session.Send(new SCStageSwitch { stageSn = role.StageSn });
        }

        /// <summary>
        /// Every room of the role's run cleared: the rep's rewards, times the multiplier the role
        /// paid stamina for, are paid and listed in the run's produce (RepOverCtrl shows coins
        /// from decomposeList, the rest by item type from valuableList).
        /// </summary>
        private void OnCSRandomRepEnd(Session session, CSRandomRepEnd req)
        {
            Role role = session.Role;
            if (role == null) return;
            if (role.Run == null)
            {
                session.Send(new SCRandomRepEnd { resultCode = EC_RUN_OVER });
                return;
            }
            DRandomRepProduce produce = new DRandomRepProduce();
            foreach (string reward in role.RunRep.Reward)
            {
                string[] parts = reward.Split(';');
                int sn, num;
                // Money rewards only, paid as Pay takes them (the item sn is the EMoney).
                if (parts.Length < 2 || !int.TryParse(parts[0], out sn) || !int.TryParse(parts[1], out num) || sn <= 0 || sn >= role.Money.Length) continue;
                DProduce item = new DProduce { sn = sn, num = num * role.RunTimes };
                if (sn == (int)EMoney.Coin) produce.decomposeList.Add(item);
                else produce.valuableList.Add(item);
                role.Money[sn] += item.num;
            }
            foreach (DRandomRoom room in role.Run) room.isOver = true;
            SCRandomRepInfo info = RandomRepInfo(role.RunRep.Sn, role.Run);
            info.randomRepProduce = produce;
            // The role's run is over; the team stands again once every member's is.
            role.Run = null;
            if (role.Team != null && role.Team.Members.TrueForAll(m => m.Run == null)) EndRun(role.Team);
            session.Send(info);
            session.Send(new SCMoneyInfoChange { money = Human(role).money });
            session.Send(new SCRandomRepEnd());
        }

        /// <summary>
        /// The role leaves its run for the camp (the pause's leave, CSInstLeave); the team stays
        /// and stands again once every member's run is over.
        /// </summary>
        public void LeaveRun(Role role)
        {
            role.Run = null;
            if (role.Team != null && role.Team.Members.TrueForAll(m => m.Run == null)) EndRun(role.Team);
        }

        private void EndRun(Team team)
        {
            team.Rooms = null;
            team.Status = ETeamStatus.ETeamStatus_Stand;
            foreach (Role member in team.Members) member.TeamStatus = EMemberStatus.EMemberStatus_Stand;
        }

        /// <summary>
        /// Rooms in a row: room i is on the rep's maps in turn with the repSn of its mode's rows.
        /// </summary>
        private List<DRandomRoom> RollRooms(RandomRepRow rep)
        {
            List<DRandomRoom> rooms = new List<DRandomRoom>();
            for (int i = 0; i < Math.Max(1, rep.RoomNumbers); ++i)
            {
                DRandomRoom room = new DRandomRoom();
                room.mapSn = rep.MapSn.Length == 0 ? 0 : rep.MapSn[i % rep.MapSn.Length];
                room.repSn = m_tables.RepSnOfMap(room.mapSn);
                room.posX = i;
                room.posY = 0;
                rooms.Add(room);
            }
            return rooms;
        }

        private SCRandomRepInfo RandomRepInfo(int randomRepSn, List<DRandomRoom> rooms)
        {
            SCRandomRepInfo info = new SCRandomRepInfo();
            info.randomRepSn = randomRepSn;
            info.rooms.AddRange(rooms);
            Random random = new Random();
            foreach (DRandomRoom room in rooms)
            {
                info.seed.Add(random.Next());
                info.drops.Add(new DDropProduce());
            }
            return info;
        }

        /// <summary>
        /// The team battlefield: the leader starts (a member cancels) the search; a team waits
        /// until another team of that battlefield waits too, and both are matched into one room.
        /// </summary>
        private void OnCSEnterBattlefield(Session session, CSEnterBattlefield req)
        {
            Role role = session.Role;
            if (role == null) return;
            Team team = role.Team;
            SCEnterBattlefield reply = new SCEnterBattlefield();
            reply.isStart = req.isStart;
            reply.humanIdCancel = req.isStart ? 0 : role.Id;
            reply.resultCode = StartError(role, team, req.isStart, false);
            if (reply.resultCode != 0)
            {
                session.Send(reply);
                return;
            }
            team.Status = req.isStart ? ETeamStatus.ETeamStatus_Fighting : ETeamStatus.ETeamStatus_Stand;
            team.Matching = req.isStart;
            SendToTeam(team, reply);
            Team other = req.isStart ? m_teams.Find(t => t != team && t.Matching && t.RepActSn == team.RepActSn) : null;
            if (other == null) return;
            team.Matching = other.Matching = false;
            // Each side hears of the other team; both name the same room and seed.
            SCMatchedInfo matched = Matched((int)other.Id, MemberInfos(other));
            SCMatchedInfo otherMatched = Matched((int)team.Id, MemberInfos(team));
            otherMatched.roomKey = matched.roomKey;
            otherMatched.seed = matched.seed;
            SendToTeam(team, matched);
            SendToTeam(other, otherMatched);
            foreach (Role member in team.Members) member.StageSn = 0;
            foreach (Role member in other.Members) member.StageSn = 0;
        }

        /// <summary>
        /// The single battlefield: a player searches (or calls the search off) and waits until
        /// another player searches too; both are matched into one room.
        /// </summary>
        private void OnCSEnterSingleBattlefield(Session session, CSEnterSingleBattlefield req)
        {
            Role role = session.Role;
            if (role == null) return;
            SCEnterSingleBattlefield reply = new SCEnterSingleBattlefield();
            reply.isStart = req.isStart;
            reply.resultCode = role.Team != null ? EC_ALREADY_IN_TEAM : 0;
            session.Send(reply);
            m_singleSearching.Remove(role);
            if (reply.resultCode != 0 || !req.isStart) return;
            // A searcher who left the game no longer waits.
            Role other = m_singleSearching.Find(r => m_sessions.Exists(s => s.Role == r));
            m_singleSearching.Clear();
            if (other == null)
            {
                m_singleSearching.Add(role);
                return;
            }
            // The single battlefield's room holds everyone matched, the player included; each
            // hears the same room and seed.
            List<DMemberInfo> members = new List<DMemberInfo>();
            members.Add(MemberInfo(other, true));
            members.Add(MemberInfo(role, false));
            SCMatchedInfo matched = Matched(0, members);
            SendTo(other, matched);
            session.Send(matched);
            other.StageSn = 0;
            role.StageSn = 0;
        }

        // A matched role leaves its public stage for the fight (StageSn 0), so the switch back
        // to that stage when the fight ends is answered.
        private SCMatchedInfo Matched(int teamId, List<DMemberInfo> opponents)
        {
            SCMatchedInfo matched = new SCMatchedInfo();
            matched.connIP = Fight.IP;
            matched.connPort = Fight.Port;
            matched.roomKey = (m_nextRoomKey++).ToString();
            matched.seed = new Random().Next();
            matched.teamId = teamId;
            matched.memberInfo.AddRange(opponents);
            return matched;
        }

        private RandomRepRow RandomRepOf(int repActSn)
        {
            RepActRow act;
            RandomRepRow rep;
            if (!m_tables.RepActs.TryGetValue(repActSn, out act)) return null;
            m_tables.RandomReps.TryGetValue(act.RepSn, out rep);
            return rep;
        }

        private void AddMember(Team team, Role role)
        {
            role.Team = team;
            role.TeamStatus = EMemberStatus.EMemberStatus_Stand;
            role.TeamTimes = 0;
            team.Members.Add(role);
        }

        /// <summary>
        /// The role leaves its team: every member hears it; a leader hands the team to the next
        /// member, and the last one out closes it.
        /// </summary>
        private void LeaveTeam(Role role)
        {
            Team team = role.Team;
            if (team == null) return;
            SCTeamLeave leave = new SCTeamLeave();
            leave.id = role.Id;
            SendToTeam(team, leave);
            RemoveMember(team, role);
            if (team.Members.Count > 0 && team.Leader == role)
            {
                team.Leader = team.Members[0];
                SCTeamLeaderChange change = new SCTeamLeaderChange();
                change.id = team.Leader.Id;
                SendToTeam(team, change);
            }
        }

        private void RemoveMember(Team team, Role role)
        {
            team.Members.Remove(role);
            role.Team = null;
            role.TeamTimes = 0;
            if (team.Members.Count == 0) m_teams.Remove(team);
        }

        private void SendTeamInfo(Team team, Role except)
        {
            SCTeamInfo info = new SCTeamInfo();
            info.teamInfo = TeamInfo(team);
            info.memberInfo.AddRange(MemberInfos(team));
            foreach (Role member in team.Members)
            {
                if (member != except) SendTo(member, info);
            }
        }

        private void SendToTeam(Team team, msg_base msg)
        {
            foreach (Role member in team.Members) SendTo(member, msg);
        }

        private void SendTo(Role role, msg_base msg)
        {
            foreach (Session session in m_sessions)
            {
                if (session.Role == role) session.Send(msg);
            }
        }

        private DTeamInfo TeamInfo(Team team)
        {
            DTeamInfo info = new DTeamInfo();
            info.teamID = team.Id;
            info.teamSN = team.Sn;
            info.teamName = team.Name;
            info.leaderName = team.Leader.Name;
            info.isPassword = team.Password.Length > 0;
            info.isQuickJoin = team.IsQuickJoin;
            info.status = team.Status;
            info.teamNum = team.Members.Count;
            info.ttlTimes = team.TtlTimes;
            info.roomKey = team.RoomKey;
            info.repActSn = team.RepActSn;
            info.randomRepSn = team.RandomRepSn;
            return info;
        }

        private List<DMemberInfo> MemberInfos(Team team)
        {
            List<DMemberInfo> infos = new List<DMemberInfo>();
            foreach (Role member in team.Members) infos.Add(MemberInfo(member, member == team.Leader));
            return infos;
        }

        private DMemberInfo MemberInfo(Role role, bool isLeader)
        {
            DMemberInfo info = new DMemberInfo();
            info.isLeader = isLeader;
            info.status = role.TeamStatus;
            info.times = role.TeamTimes;
            info.fightHuman = FightHuman(role);
            return info;
        }

        /// <summary>
        /// What a fight needs of a member, as BattleLogicModule.TransToFightHuman makes it of the
        /// player: props, the chosen deploy (or one of every weapon) and the weapons.
        /// </summary>
        private DFightHuman FightHuman(Role role)
        {
            DHuman human = Human(role);
            DFightHuman fight = new DFightHuman();
            fight.id = role.Id;
            fight.name = role.Name;
            fight.level = role.Level;
            fight.playerSn = role.PlayerSn;
            fight.combat = human.combat;
            fight.prop = human.prop;
            fight.cloakSn = role.CloakSn == 0 ? 1 : role.CloakSn;
            fight.deploy = role.Deploys.Find(d => d.num == role.DeployNum);
            if (fight.deploy == null)
            {
                fight.deploy = new DDeploy();
                fight.deploy.num = role.DeployNum;
                foreach (DWeapon weapon in role.Weapons.Values)
                {
                    fight.deploy.info.Add(new DWeaponDeploy { weaponSn = weapon.sn, weaponType = weapon.type });
                }
            }
            foreach (DWeapon weapon in role.Weapons.Values)
            {
                fight.weaponBattle.Add(new DWeaponBattle { sn = weapon.sn, advLv = weapon.advanceLv, starLv = weapon.starLv, sagecraftLv = weapon.sagecraftLv });
            }
            return fight;
        }
    }
}
