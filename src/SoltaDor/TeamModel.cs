using System;
using System.Collections.Generic;
using UnityEngine;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// 组队数据. Holds the team list, the player's own team and its members, the matched
    /// battlefield opponents and the random-rep settings. TeamModule sends the requests and
    /// handles most replies; the team list and team update pushes are handled here.
    /// </summary>
    public class TeamModel : BaseModel
    {
        public static TeamModel Instance;

        /// <summary>
        /// Repact sns used by the team panels: 2 is the battlefield, 3 the random rep.
        /// </summary>
        private const int REP_ACT_BATTLEFIELD = 2;
        private const int REP_ACT_RANDOM_REP = 3;

        // 队伍列表(按页累积)
        public List<DTeamInfo> lstTeaminfo = new List<DTeamInfo>();
        // 自己的队伍, null when not in a team
        public DTeamInfo MyTeamInfo;
        // 自己队伍的成员, null when not in a team
        public List<DMemberInfo> MyMenberInfo;
        // 战场对手
        public List<DFightHuman> BattlefieldOpponents;
        // 随机副本战斗校验数据
        public DCombatVerify CombatVerifyInfo;
        // 聊天里点的入队邀请, used on the next public scene enter
        public ReadyJoin ReadJoin = new ReadyJoin();

        /// <summary>
        /// Slot of the local player in MyMenberInfo.
        /// </summary>
        public int MyID;
        /// <summary>
        /// The team id MyTeamCtrl last showed.
        /// </summary>
        public long TeamID;
        public long ClickTeamId;
        public int CurRepActSn;
        public int RepSn;
        public int NowPage = 1;
        // 自己选的倍数
        public int AddDouble = 1;
        public int StrongCost;
        public int YuBiCost;
        public string TeamPassword = string.Empty;
        public bool AutoDismissTeam;

        public bool hasTeam
        {
            get { return MyTeamInfo != null; }
        }

        public bool isRandomRep
        {
            get { return CurRepActSn == REP_ACT_RANDOM_REP; }
        }

        public bool isBattlefield
        {
            get { return CurRepActSn == REP_ACT_BATTLEFIELD; }
        }

        public override void Init()
        {
            base.Init();
            Instance = this;
            MsgHandler.Reg(MsgDef.SCTeamList, OnSCTeamList); //队伍列表
            MsgHandler.Reg(MsgDef.SCTeamInfo, OnSCTeamInfo); //队伍信息更新
            MsgHandler.Reg(MsgDef.SCTeamLeaderChange, OnSCTeamLeaderChange); //更换队长
            MsgHandler.Reg(MsgDef.SCTeamInfoChange, OnSCTeamInfoChange); //修改队伍信息
            MsgHandler.Reg(MsgDef.SCTeamMemberStatusChange, OnSCTeamMemberStatusChange); //成员状态
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(MsgDef.SCTeamList, OnSCTeamList);
            MsgHandler.UnReg(MsgDef.SCTeamInfo, OnSCTeamInfo);
            MsgHandler.UnReg(MsgDef.SCTeamLeaderChange, OnSCTeamLeaderChange);
            MsgHandler.UnReg(MsgDef.SCTeamInfoChange, OnSCTeamInfoChange);
            MsgHandler.UnReg(MsgDef.SCTeamMemberStatusChange, OnSCTeamMemberStatusChange);
        }

        public override void Reset()
        {
            base.Reset();
            Clear();
        }

        /// <summary>
        /// Leaves the team: the team, its members and the per-team settings are dropped.
        /// CurRepActSn and RepSn stay, they belong to the place the player stands in.
        /// </summary>
        public void Clear()
        {
            MyTeamInfo = null;
            MyMenberInfo = null;
            BattlefieldOpponents = null;
            MyID = 0;
            TeamID = 0;
            AddDouble = 1;
            TeamPassword = string.Empty;
        }

        public bool isTeamLeader()
        {
            DMemberInfo me = GetMember(PlayerModel.Instance.humanInfo.id);
            return me != null && me.isLeader;
        }

        public DMemberInfo GetMember(long humanId)
        {
            if (MyMenberInfo == null)
                return null;
            for (int i = 0; i < MyMenberInfo.Count; i++)
            {
                if (MyMenberInfo[i].fightHuman.id == humanId)
                    return MyMenberInfo[i];
            }
            return null;
        }

        public List<long> GetAllMemberId()
        {
            List<long> ids = new List<long>();
            if (MyMenberInfo != null)
            {
                for (int i = 0; i < MyMenberInfo.Count; i++)
                    ids.Add(MyMenberInfo[i].fightHuman.id);
            }
            return ids;
        }

        public List<long> GetAllOpponentIds()
        {
            List<long> ids = new List<long>();
            if (BattlefieldOpponents != null)
            {
                for (int i = 0; i < BattlefieldOpponents.Count; i++)
                    ids.Add(BattlefieldOpponents[i].id);
            }
            return ids;
        }

        /// <summary>
        /// The leader needs every other member ready; members that left do not count.
        /// </summary>
        public bool IsMemberAllReady()
        {
            for (int i = 0; i < MyMenberInfo.Count; i++)
            {
                DMemberInfo member = MyMenberInfo[i];
                if (member.isLeader || member.status == EMemberStatus.EMemberStatus_Leave)
                    continue;
                if (member.status != EMemberStatus.EMemberStatus_Ready)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Stamina the team run costs, the same value MyTeamPanel shows: ttlTimes × cosumption.
        /// A battlefield costs none.
        /// </summary>
        public int MyStrongCost()
        {
            ConfRandomRep conf = ConfRandomRep.Get(RepSn);
            if (!isRandomRep || MyTeamInfo == null || conf == null)
                return 0;
            return MyTeamInfo.ttlTimes * conf.cosumption;
        }

        /// <summary>
        /// Orders the members by human id, so every client gives the same battle ids.
        /// </summary>
        public void SortMember()
        {
            if (MyMenberInfo == null)
                return;
            MyMenberInfo.Sort((a, b) => a.fightHuman.id.CompareTo(b.fightHuman.id));
            UpdateMyID();
        }

        /// <summary>
        /// Takes a full team state (create, join, or a team update push) and tells the panels.
        /// </summary>
        public void UpdateTeamInfo(DTeamInfo teamInfo, List<DMemberInfo> memberInfo)
        {
            MyTeamInfo = teamInfo;
            MyMenberInfo = new List<DMemberInfo>(memberInfo);
            UpdateMyID();
            DMemberInfo me = GetMember(PlayerModel.Instance.humanInfo.id);
            if (me != null)
                AddDouble = me.times;
            Messenger.Broadcast((int)MyTeam.ReFreshMyTeam);
            Messenger.Broadcast(MessengerEvent.JOINED_TEAM);
            Messenger.Broadcast(MessengerEvent.MATCHCREATE);
        }

        /// <summary>
        /// A search result replaces the shown list.
        /// </summary>
        public void ShowTeamList(List<DTeamInfo> teamInfoList)
        {
            lstTeaminfo.Clear();
            lstTeaminfo.AddRange(teamInfoList);
            Messenger.Broadcast(MessengerEvent.REFRESH_TEAMLIST);
        }

        /// <summary>
        /// A member's multiplier changed. The team total is 1 plus every member's times.
        /// </summary>
        public void ChangeTimes(long id, int times)
        {
            DMemberInfo member = GetMember(id);
            if (member == null)
                return;
            member.times = times;
            if (id == PlayerModel.Instance.humanInfo.id)
                AddDouble = times;
            int total = 1;
            for (int i = 0; i < MyMenberInfo.Count; i++)
                total += MyMenberInfo[i].times;
            MyTeamInfo.ttlTimes = total;
            Messenger.Broadcast((int)MyTeam.ReFreshMyTeam);
        }

        /// <summary>
        /// Another member left (isLeave) or was kicked. Inside a rep the seat stays, marked as left,
        /// so battle ids keep their order; elsewhere the member is removed.
        /// </summary>
        public void MemberLeave(long id, bool isLeave)
        {
            DMemberInfo member = GetMember(id);
            if (member == null)
                return;
            if (isLeave && SceneModule.Instance.IsInRepMap)
            {
                member.status = EMemberStatus.EMemberStatus_Leave;
            }
            else
            {
                MyMenberInfo.Remove(member);
                MyTeamInfo.teamNum = MyMenberInfo.Count;
                UpdateMyID();
            }
            Messenger.Broadcast((int)MyTeam.ReFreshMyTeam);
        }

        /// <summary>
        /// After a random rep ends: members that left are dropped and the rest stand again.
        /// </summary>
        public void ResetStatus()
        {
            if (MyMenberInfo == null)
                return;
            MyMenberInfo.RemoveAll(m => m.status == EMemberStatus.EMemberStatus_Leave);
            for (int i = 0; i < MyMenberInfo.Count; i++)
                MyMenberInfo[i].status = EMemberStatus.EMemberStatus_Stand;
            MyTeamInfo.teamNum = MyMenberInfo.Count;
            UpdateMyID();
            Messenger.Broadcast((int)MyTeam.ReFreshMyTeam);
        }

        private void UpdateMyID()
        {
            MyID = 0;
            if (MyMenberInfo == null)
                return;
            for (int i = 0; i < MyMenberInfo.Count; i++)
            {
                if (MyMenberInfo[i].fightHuman.id == PlayerModel.Instance.humanInfo.id)
                {
                    MyID = i;
                    return;
                }
            }
        }

        //队伍列表: pages add up; a team already listed is replaced
        private void OnSCTeamList(object data)
        {
            SCTeamList sc = data as SCTeamList;
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            for (int i = 0; i < sc.teamInfoList.Count; i++)
            {
                DTeamInfo team = sc.teamInfoList[i];
                int idx = lstTeaminfo.FindIndex(t => t.teamID == team.teamID);
                if (idx >= 0)
                    lstTeaminfo[idx] = team;
                else
                    lstTeaminfo.Add(team);
            }
            Messenger.Broadcast(MessengerEvent.REFRESH_TEAMLIST);
        }

        //队伍信息更新(新成员加入, 快速加入成功)
        private void OnSCTeamInfo(object data)
        {
            SCTeamInfo sc = data as SCTeamInfo;
            UpdateTeamInfo(sc.teamInfo, sc.memberInfo);
        }

        private void OnSCTeamLeaderChange(object data)
        {
            SCTeamLeaderChange sc = data as SCTeamLeaderChange;
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            if (MyMenberInfo == null)
                return;
            for (int i = 0; i < MyMenberInfo.Count; i++)
                MyMenberInfo[i].isLeader = MyMenberInfo[i].fightHuman.id == sc.id;
            DMemberInfo leader = GetMember(sc.id);
            if (leader != null)
                MyTeamInfo.leaderName = leader.fightHuman.name;
            Messenger.Broadcast((int)MyTeam.ReFreshMyTeam);
        }

        private void OnSCTeamInfoChange(object data)
        {
            SCTeamInfoChange sc = data as SCTeamInfoChange;
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            if (MyTeamInfo == null)
                return;
            MyTeamInfo = sc.teamInfo;
            Messenger.Broadcast((int)MyTeam.ReFreshMyTeam);
        }

        private void OnSCTeamMemberStatusChange(object data)
        {
            SCTeamMemberStatusChange sc = data as SCTeamMemberStatusChange;
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            DMemberInfo member = GetMember(sc.id);
            if (member == null)
                return;
            member.status = sc.status;
            Messenger.Broadcast((int)MyTeam.ReFreshMyTeam);
        }
    }
}
