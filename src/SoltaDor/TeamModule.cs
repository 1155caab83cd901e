/*
 * Manages the player's team and the hand-off from team to fight server. Init registers UI
 * messenger listeners and server message handlers, and DeInit removes the same pairs. Team actions
 * (create, join, search, page, leave, dismiss, kick, leader change, times change) are queued as
 * packets through ConnectAPI. The matching replies update TeamModel and open or close panels. For
 * fights, a countdown reply or match info sets the fight type and calls ConnectFightServer; the
 * all-login reply then sends the random-rep enter request or loads the battlefield scene. Update
 * raises a reconnect dialog when fight pings stop, and the double methods bound the multiplier by
 * Gold and Act.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace SoltaDor
{

    /// <summary>
    /// Keeps fight-handshake flags and ping timing in fields; team data itself is read from and
    /// written to TeamModel.
    /// </summary>
    public class TeamModule : BaseModule
    {
        /// <summary>
        /// Assigned in Init; GenRoomKey, GetPassword and GetTeamListPage reach their own object
        /// through it.
        /// </summary>
        public static TeamModule Instance;
        /// <summary>
        /// Cleared by ConnectFightServer and set by the first SCFightAllLogin after it, so later
        /// duplicates of that message are ignored. EnterRep reads it to decide whether the enter
        /// request can go out at once.
        /// </summary>
        public bool isAllLoginedFightServer = false; // 是否所有玩家联上战斗服务器
        /// <summary>
        /// Pairs with isEnterRepAnimationComplete's counterpart above: EnterRep sets it when UDP is
        /// up but all-login has not arrived, and OnSCFightAllLogin then sends the enter request
        /// itself. Either order of the two events therefore sends exactly one request.
        /// </summary>
        public bool isEnterRepAnimationComplete = false; // 是否跑马入场动画播放完成
        public msg.SCRandomRepChangeRoom lastRandomRepChangeRoom = null;
        /// <summary>
        /// Stored by OnSCMatchedInfo just before it connects; GenRoomKey reads its roomKey for
        /// battlefield and single-battlefield fights.
        /// </summary>
        public msg.SCMatchedInfo MatchedInfo;

        /// <summary>
        /// Time.realtimeSinceStartup in seconds at the last fight ping; 0 means "not measuring",
        /// and Update then skips the watchdog. It is reset on pause and on each new UDP connection.
        /// </summary>
        private float m_preRecvFightPing = 0;
        /// <summary>
        /// True while the reconnect dialog is up, so Update does not open it again on every frame;
        /// only the dialog callback clears it.
        /// </summary>
        private bool m_isShowReconnect = false;

        public override void Init()
        {
            // Sets the default CurRepActSn to 3 on every initialisation, before base.Init runs.
            TeamModel.Instance.CurRepActSn = 3;
            m_preRecvFightPing = 0;
            base.Init();
            Instance = this;
            // Every listener and handler added here has a matching removal in DeInit with the same
            // method; a new registration must be added to both lists. SCTeamCreate is not here:
            // CreateTeam registers it per request.
            Messenger<Int64>.AddListener((int)MessengerEnum.ADD_FRIEND, WatchPlayerInfo); //查看队友属性
            Messenger<Int64>.AddListener((int)MessengerEnum.GIVE_LEADER, GiveLeader); //更换队长
            Messenger.AddListener((int)MessengerEnum.BRO_INVITE, BroInvite); //结义邀请
            Messenger.AddListener((int)MessengerEnum.FRIEND_INVITE, FriendInvite); //好友邀请
            Messenger.AddListener((int)MessengerEnum.REFRESH_TEAMINFO, OnRefreshTeamInfo); //刷新队伍数据
            Messenger<bool>.AddListener((int)MessengerEnum.Game_Pause_Message, OnGamePause); //游戏暂停
            Messenger<string>.AddListener((int)MessengerEnum.World_Invite, WorldInvite); //世界邀请

            MsgHandler.Reg(msg.MsgDef.SCTeamApplyJoin, JoinCallBackInfo);//申请加入队伍
            MsgHandler.Reg(msg.MsgDef.SCTeamFind, OnSCFindTeamResult);//搜索
            MsgHandler.Reg(msg.MsgDef.SCTeamTimesChange, OnSCChangeTimes);//倍数变化
            MsgHandler.Reg(msg.MsgDef.SCTeamKickOut, OnSCMemberKickOut);//成员踢出
            MsgHandler.Reg(msg.MsgDef.SCTeamDismiss, CallBackBreakTeam);//解散队伍
            MsgHandler.Reg(msg.MsgDef.SCRandomRepEnter, OnSCTeamEnterRep); //队伍进入副本
            MsgHandler.Reg(msg.MsgDef.SCRandomRepCountdown, OnSCTeamStartEnterRep); //队伍进入副本倒计时
            MsgHandler.Reg(msg.MsgDef.SCRandomRepChangeRoom, OnSCTeamChangeRoom); //队伍在副本移动
            MsgHandler.Reg(msg.MsgDef.SCTeamLeave, CallBackExitTeam);//退出队伍
            MsgHandler.Reg(msg.MsgDef.SCRandomRepSingleEnter, OnSCRandomRepSingleEnter);//单人进入副本

            MsgHandler.Reg(msg.MsgDef.SCFightLogin, OnSCFightLogin); //战斗服务回应，联通了
            MsgHandler.Reg(msg.MsgDef.SCFightAllLogin, OnSCFightAllLogin); //战斗服务回应，所有人联通了
            MsgHandler.Reg(msg.MsgDef.SCEnterBattlefield, OnSCEnterBattlefield); //进入战场强制匹配回应
            MsgHandler.Reg(msg.MsgDef.SCEnterSingleBattlefield, OnSCEnterSingleBattlefield); //单人进入战场回应
            MsgHandler.Reg(msg.MsgDef.SCMatchedInfo, OnSCMatchedInfo); //匹配信息
            MsgHandler.Reg(msg.MsgDef.SCFightPing, OnSCFightPing); //连通性检查
            lastRandomRepChangeRoom = null;
            // Enabled only after all registrations are in place.
            Enable = true;
        }

        public override void DeInit()
        {
            // Mirrors Init one for one; removal matches by the same method, so renaming a handler
            // means changing both places.
            base.DeInit();
            Messenger<Int64>.RemoveListener((int)MessengerEnum.ADD_FRIEND, WatchPlayerInfo); //查看队友属性
            Messenger<Int64>.RemoveListener((int)MessengerEnum.GIVE_LEADER, GiveLeader); //更换队长
            Messenger.RemoveListener((int)MessengerEnum.BRO_INVITE, BroInvite); //结义邀请
            Messenger.RemoveListener((int)MessengerEnum.FRIEND_INVITE, FriendInvite); //好友邀请
            Messenger.RemoveListener((int)MessengerEnum.REFRESH_TEAMINFO, OnRefreshTeamInfo); //刷新队伍数据
            Messenger<bool>.RemoveListener((int)MessengerEnum.Game_Pause_Message, OnGamePause); //游戏暂停
            Messenger<string>.RemoveListener((int)MessengerEnum.World_Invite, WorldInvite); //世界邀请

            MsgHandler.UnReg(msg.MsgDef.SCTeamApplyJoin, JoinCallBackInfo);//申请加入队伍
            MsgHandler.UnReg(msg.MsgDef.SCTeamFind, OnSCFindTeamResult);//搜索
            MsgHandler.UnReg(msg.MsgDef.SCTeamTimesChange, OnSCChangeTimes);//倍数变化
            MsgHandler.UnReg(msg.MsgDef.SCTeamKickOut, OnSCMemberKickOut);//成员踢出
            MsgHandler.UnReg(msg.MsgDef.SCTeamDismiss, CallBackBreakTeam);//解散队伍
            MsgHandler.UnReg(msg.MsgDef.SCRandomRepEnter, OnSCTeamEnterRep); //队伍进入副本
            MsgHandler.UnReg(msg.MsgDef.SCRandomRepCountdown, OnSCTeamStartEnterRep); //队伍进入副本倒计时
            MsgHandler.UnReg(msg.MsgDef.SCRandomRepChangeRoom, OnSCTeamChangeRoom); //队伍在副本移动
            MsgHandler.UnReg(msg.MsgDef.SCTeamLeave, CallBackExitTeam);//退出队伍
            MsgHandler.UnReg(msg.MsgDef.SCRandomRepSingleEnter, OnSCRandomRepSingleEnter);//单人进入副本

            MsgHandler.UnReg(msg.MsgDef.SCFightLogin, OnSCFightLogin); //战斗服务回应，联通了
            MsgHandler.UnReg(msg.MsgDef.SCFightAllLogin, OnSCFightAllLogin); //战斗服务回应，所有人联通了
            MsgHandler.UnReg(msg.MsgDef.SCEnterBattlefield, OnSCEnterBattlefield); //进入战场强制匹配回应
            MsgHandler.UnReg(msg.MsgDef.SCEnterSingleBattlefield, OnSCEnterSingleBattlefield); //单人进入战场回应
            MsgHandler.UnReg(msg.MsgDef.SCMatchedInfo, OnSCMatchedInfo); //匹配信息
            MsgHandler.UnReg(msg.MsgDef.SCFightPing, OnSCFightPing); //连通性检查
        }

        private void OnGamePause(bool arg1)
        {
            // Runs on both pause and resume, whatever the argument; zeroing the timestamp stops
            // Update from counting paused time until the next ping arrives.
            m_preRecvFightPing = 0;
        }

        void OnSCFightPing(object data)
        {
            msg.SCFightPing scdata = data as msg.SCFightPing;
            // Treats scdata.timestamp as milliseconds on the same clock as
            // Time.realtimeSinceStartup. Example: now 12.5 s gives 12500 ms; timestamp 12100 gives
            // delayTime 400.
            var delayTime = (int)(Time.realtimeSinceStartup * 1000 - scdata.timestamp);
            // The measured delay is reported back to the fight server on every ping.
            msg.CSFightPlayerDelay playerDelay = new msg.CSFightPlayerDelay();
            playerDelay.time = delayTime;
            ConnectAPI.QueuePacket(playerDelay);

            // Below 320 ms the status panel is closed; otherwise it opens with the delay value.
            // For example, 400 ms opens it.
            if (delayTime < 320)
            {
                PanelManager.Instance.Close<NetWorkStatusPanel>();
            }
            else
            {
                PanelManager.Instance.Open<NetWorkStatusPanel>(delayTime);
            }

            // Stored in seconds, the same unit that Update compares against its 2-second limit.
            m_preRecvFightPing = Time.realtimeSinceStartup;
            GameLog.ElviVo.Warning("m_preRecvFightPing:" + m_preRecvFightPing);
        }

        public override void Update()
        {
            base.Update();

            // Each guard returns early: no dialog while one is shown, before the first ping,
            // without a team, outside a rep map, or while paused or reconnecting.
            if (m_isShowReconnect)
            {
                return;
            }

            if (m_preRecvFightPing == 0)
            {
                return;
            }

            if (!TeamModel.Instance.hasTeam)
            {
                return;
            }

            if (!SceneModule.Instance.IsInRepMap)
            {
                return;
            }

            if (GameCenterModule.Instance.isApplicationPaused || GameCenterModule.Instance.isInReconnecting)
            {
                return;
            }

            GameLog.ElviVo.Warning("Time.realtimeSinceStartup - m_preRecvFightPing:" + (Time.realtimeSinceStartup - m_preRecvFightPing));

            // Example: last ping at 100.0 s, now 102.1 s, gap 2.1 ≥ 2, so dialog 15048 opens once.
            if (Time.realtimeSinceStartup - m_preRecvFightPing >= 2)
            {
                // Set before the dialog opens so the following frames return at the first guard.
                m_isShowReconnect = true;
                PopupManager.ShowDialog(15048, () =>
                {
                    // On confirm, GameCenterModule is told the application paused and then
                    // resumed, in that order, and only then is the flag cleared.
                    GameCenterModule.Instance.onApplicationPaused(true);
                    GameCenterModule.Instance.onApplicationPaused(false);
                    m_isShowReconnect = false;
                });
            }
        }

        private void OnRefreshTeamInfo()
        {
            // Opens TeamInfosPanel when member info exists and closes it when it is null.
            if (TeamModel.Instance.MyMenberInfo != null)
                PanelManager.Instance.Open<TeamInfosPanel>();
            else
                PanelManager.Instance.Close<TeamInfosPanel>();
        }

        public bool HasFourNum(string value)
        {
            // Accepts 1 to 4 characters that Convert.ToInt32 parses: "0123" and "-12" pass, "12a"
            // and "" fail. value must not be null, because the length check runs before the try.
            if (value.Length > 4 || value.Length <= 0)
                return false;
            try
            {
                Convert.ToInt32(value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void WatchPlayerInfo(Int64 sn)
        {
            // The sn argument is not used; a fixed tip from message 23 is shown.
            PopupManager.ShowTips(SysMsgManager.GetMsg(23));
            GameLog.LandaVel.Debug("查看队友属性");
        }

        private void GiveLeader(Int64 id)
        {
            // Only sends the request; no reply handler for leader change is registered in Init.
            msg.CSTeamLeaderChange cs = new msg.CSTeamLeaderChange();
            cs.id = id;
            ConnectAPI.QueuePacket(cs);
            GameLog.LandaVel.Debug("更换队长" + id);
        }

        public void KickOut(Int64 id)
        {
            // The server's SCTeamKickOut reply is handled by OnSCMemberKickOut.
            msg.CSTeamKickOut cs = new msg.CSTeamKickOut();
            cs.id = id;
            ConnectAPI.QueuePacket(cs);
            GameLog.LandaVel.Debug("踢出队友" + id);
        }

        private void BroInvite()
        {
            GameLog.LandaVel.Debug("结义邀请,暂无");
        }

        private void FriendInvite()
        {
            GameLog.LandaVel.Debug("好友邀请,暂无");
        }

        private void WorldInvite(string info)
        {
            // For repActSn 2 a not-open tip is shown and nothing is sent.
            if (TeamModel.Instance.MyTeamInfo.repActSn == 2)
            {
                PopupManager.ShowTips("战场邀请未开放,敬请期待!");
                GameLog.LandaVel.Debug("战场邀请未开放,敬请期待!");
                return;
            }
            // 让前端可以插入物品连接
            var strInfo = "&|";  // 特殊标记
            strInfo += "15509" + "|"; // 临时物品的sn
            strInfo += PublicSceneModule.Instance.CurScene.sn + "|"; // 组队战场拼接地图id
            strInfo += TeamModel.Instance.MyTeamInfo.randomRepSn + "|"; // 副本房间号
            strInfo += TeamModel.Instance.MyTeamInfo.teamID + "|"; //队伍id信息
            strInfo += TeamModel.Instance.CurRepActSn; // 组队战场类型,
            var Cha = ChatModel.Instance;
            // Sent on the recruit channel, whose name comes from the enum's ToString.
            Cha.SendMessage(msg.EChannel.ChannelRecruit.ToString(), strInfo, false);
            GameLog.LandaVel.Debug("世界邀请");
        }

        //副本进入
        void OnSCTeamEnterRep(object data)
        {
            var netData = data as msg.SCRandomRepEnter;
            // On failure, the wait indicator is hidden and the error text is looked up from
            // resultCode. When humanIdError is set, the member's name is prefixed, which relies on
            // GetMember finding that id. On success, stored per-run data is cleared.
            if (netData.resultCode != 0)
            {
                PopupManager.ShowWait(false);
                string err = SysMsgManager.GetMsg(netData.resultCode);
                if (netData.humanIdError != 0)
                {
                    msg.DMemberInfo Errmenber = TeamModel.Instance.GetMember(netData.humanIdError);
                    err = Errmenber.fightHuman.name + " " + err;
                }
                PopupManager.ShowTips(err);
            }
            else
            {
                ClearPlayerTempData();
            }
        }

        void OnConnected()
        {
            // Unsubscribes itself, so it fires once per ConnectFightServer call; that method
            // subscribes it again.
            ConnectAPI.OnUdpConnect -= OnConnected;
            // A new fight link: the last fight's ping time must not count against it.
            m_preRecvFightPing = 0;
            GameLog.ElviVo.Info("连接上战斗服务器");
        }

        void OnSCFightLogin(object data)
        {
            // Only logs; the data is not used further.
            var sc_data = data as msg.SCFightLogin;
            GameLog.ElviVo.Info("战斗服务器登录成功!");
        }

        //FightServer连接成功
        void OnSCFightAllLogin(object data)
        {
            // Only the first all-login after ConnectFightServer is handled. For random reps, the
            // enter request goes out here only if EnterRep already ran; otherwise EnterRep sends
            // it later because this flag is now true.
            if (isAllLoginedFightServer)
            {
                return;
            }

            // BeginSample must be matched by the EndSample below; an early return added between
            // them would leave the sample open.
            UnityEngine.Profiling.Profiler.BeginSample("OnSCFightAllLogin(object data)");
            var sc_data = data as msg.SCFightAllLogin;
            isAllLoginedFightServer = true;
            GameLog.ElviVo.Info("所有人战斗服务器登录成功!");
            // 副本进入
            if (TeamModel.Instance.isRandomRep)
            {
                if (isEnterRepAnimationComplete)
                {
                    SendEnterRep();
                }
            }
            else if (TeamModel.Instance.isBattlefield)
            {
                // A team battlefield uses the ConfBattlefield entry named by the act config's
                // repSn; any other fight type uses the fixed entry 4002.
                var MapConfig = ConfRepAct.Get(TeamModel.Instance.CurRepActSn);
                ConfBattlefield mapSn = null;
                if (BattleLogicModule.Instance.FightType == msg.EFight.FightBattlefield)
                {
                    mapSn = ConfBattlefield.Get(MapConfig.repSn);
                }
                else
                {
                    mapSn = ConfBattlefield.Get(4002);
                }
                // Loads the battlefield scene by the entry's map sn and its own sn, with false as
                // the third argument.
                SceneModule.Instance.LoadScene(mapSn.mapSn, mapSn.sn, false);
            }
            UnityEngine.Profiling.Profiler.EndSample();
        }

        public string GenRoomKey(msg.EFightType fightType)
        {
            // Key is fight type name plus "_" plus a room key chosen by the current fight type.
            // Example: PVE with team roomKey "abc" gives "PVE_abc". Any other fight type leaves
            // just "PVE_", so setFightType must run before ConnectFightServer.
            var roomKey = fightType.ToString() + "_";
            if (BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep)
            {
                roomKey += TeamModel.Instance.MyTeamInfo.roomKey;
            }
            else if (BattleLogicModule.Instance.FightType == msg.EFight.FightBattlefield || BattleLogicModule.Instance.FightType == msg.EFight.FightSingleBattlefield)
            {
                roomKey += Instance.MatchedInfo.roomKey;
            }
            return roomKey;
        }

        // 连接战斗服务器
        public void ConnectFightServer(string connIP, int port, msg.EFightType fightType, List<long> humanIds, 
            bool isReconnect = false)
        {
            // Both handshake flags restart for every connection, including reconnects.
            isAllLoginedFightServer = false; //要有等待标志，
            isEnterRepAnimationComplete = false;
            // Removing before adding keeps exactly one OnConnected subscription even if this is
            // called twice before the link comes up.
            ConnectAPI.OnUdpConnect -= OnConnected;
            ConnectAPI.OnUdpConnect += OnConnected;

            var roomKey = GenRoomKey(fightType);
            // The reconnect flag is stored on ConnectAPI before ConnectUdp runs.
            ConnectAPI.isUdpReconnecting = isReconnect;
            ConnectAPI.ConnectUdp(connIP, port, fightType, roomKey, humanIds, isReconnect);
        }

        ///战场服务///
        void OnSCEnterBattlefield(object data)
        {
            PopupManager.ShowWait(false);
            msg.SCEnterBattlefield sc_data = data as msg.SCEnterBattlefield;
            // On a nonzero resultCode the code is shown as a tip. On start, the fight type becomes
            // FightBattlefield and the countdown opens. On cancel, the fight type is cleared and
            // the countdown closes.
            if (sc_data.resultCode != 0)
            {
                PopupManager.ShowTips(sc_data.resultCode);
            }
            else
            {
                if (sc_data.isStart)
                {
                    BattleLogicModule.Instance.setFightType(msg.EFight.FightBattlefield);
                    PanelManager.Instance.Open<TeamCountDownPanel>();
                }
                else
                {
                    BattleLogicModule.Instance.setFightType(msg.EFight.FightNone);
                    // Shows tip 15014 with the name of each member whose id equals humanIdCancel.
                    for (int i = 0; i < TeamModel.Instance.MyMenberInfo.Count; i++)
                    {
                        msg.DMemberInfo _member = TeamModel.Instance.MyMenberInfo[i];
                        if (_member.fightHuman.id == sc_data.humanIdCancel)
                        {
                            PopupManager.ShowTips(string.Format(SysMsgManager.GetMsg(15014), _member.fightHuman.name));
                        }
                    }
                    PanelManager.Instance.Close<TeamCountDownPanel>();
                }
            }
        }

        //单人进入战场
        void OnSCEnterSingleBattlefield(object data)
        {
            PopupManager.ShowWait(false);
            msg.SCEnterSingleBattlefield sc_data = data as msg.SCEnterSingleBattlefield;
            // Same flow as the team battlefield reply, but sets FightSingleBattlefield and names
            // no canceling player.
            if (sc_data.resultCode != 0)
            {
                PopupManager.ShowTips(sc_data.resultCode);
            }
            else
            {
                if (sc_data.isStart)
                {
                    BattleLogicModule.Instance.setFightType(msg.EFight.FightSingleBattlefield);
                    PanelManager.Instance.Open<TeamCountDownPanel>();
                }
                else
                {
                    BattleLogicModule.Instance.setFightType(msg.EFight.FightNone);
                    PanelManager.Instance.Close<TeamCountDownPanel>();
                }
            }
        }

        void OnSCMatchedInfo(object data)
        {
            MatchedInfo = data as msg.SCMatchedInfo;
            // The opponents' fight data is copied into TeamModel before the id lists are built
            // from it.
            TeamModel.Instance.BattlefieldOpponents = MatchedInfo.memberInfo.ConvertAll(m => m.fightHuman);

            var allHumanIds = new List<Int64>();
            // 战场模式，保证信道先手顺序，队伍较小的先发送UDP, 战斗服务器会先收到数据包
            if (BattleLogicModule.Instance.FightType == msg.EFight.FightBattlefield)
            {
                if (MatchedInfo.teamId < TeamModel.Instance.MyTeamInfo.teamID)
                {
                    allHumanIds.AddRange(TeamModel.Instance.GetAllMemberId());
                    allHumanIds.AddRange(TeamModel.Instance.GetAllOpponentIds());
                }
                else
                {
                    allHumanIds.AddRange(TeamModel.Instance.GetAllOpponentIds());
                    allHumanIds.AddRange(TeamModel.Instance.GetAllMemberId());
                }
            }
            else
            {
                // For any other fight type only opponent ids are passed.
                allHumanIds.AddRange(TeamModel.Instance.GetAllOpponentIds());
            }

            // Connects as PVP right after MatchedInfo is stored, so GenRoomKey sees this match's
            // roomKey.
            ConnectFightServer((MatchedInfo).connIP, (MatchedInfo).connPort, msg.EFightType.PVP, allHumanIds);
        }
        //副本进入倒计时
        void OnSCTeamStartEnterRep(object data)
        {
            PopupManager.ShowWait(false);
            msg.SCRandomRepCountdown sc_data = data as msg.SCRandomRepCountdown;
            // On start, the fight type is set to FightRandomRep before ConnectFightServer, so
            // GenRoomKey uses the team's roomKey, and all member ids are passed as PVE.
            if (sc_data.resultCode != 0)
            {
                PopupManager.ShowTips(sc_data.resultCode);
            }
            else
            {
                if (sc_data.isStart)
                {
                    PanelManager.Instance.Open<TeamCountDownPanel>();
                    BattleLogicModule.Instance.setFightType(msg.EFight.FightRandomRep);
                    List<long> ids = TeamModel.Instance.GetAllMemberId();
                    ConnectFightServer(sc_data.connIP, sc_data.connPort, msg.EFightType.PVE, ids);
                }
                else
                {
                    // On cancel, the fight type is cleared only when in a public scene; the
                    // canceling member is named, and the countdown closes.
                    if (SceneModule.Instance.IsInPublicScene)
                    {
                        BattleLogicModule.Instance.setFightType(msg.EFight.FightNone);
                    }
                    for (int i = 0; i < TeamModel.Instance.MyMenberInfo.Count; i++)
                    {
                        msg.DMemberInfo _member = TeamModel.Instance.MyMenberInfo[i];
                        if (_member.fightHuman.id == sc_data.humanIdCancel)
                        {
                            PopupManager.ShowTips(string.Format(SysMsgManager.GetMsg(15014), _member.fightHuman.name));
                        }
                    }
                    PanelManager.Instance.Close<TeamCountDownPanel>();
                }
            }
        }

        //队伍换房间
        void OnSCTeamChangeRoom(object data)
        {
            msg.SCRandomRepChangeRoom sc_data = data as msg.SCRandomRepChangeRoom;
            // Room moves from the server are skipped while reconnecting.
            if (!GameCenterModule.Instance.isInReconnecting)
            {
                RepModule.Instance.GoToRoom(sc_data.roomIdx);
            }
        }
        public bool IsMine(int id)
        {
            if (id == TeamModel.Instance.MyID)
                return true;
            return false;
        }

        public bool AddDouble(bool single)
        {
            // Tries to raise AddDouble by one and returns whether it did; RepSn 0 always fails.
            // PBC is the new multiplier, minus one when single.
            if (TeamModel.Instance.RepSn == 0)
                return false;
            int PBC = TeamModel.Instance.AddDouble + 1;
            if (single)
                PBC -= 1;
            // Example: single with AddDouble 2 gives PBC 2, so Gold must cover 2 ×
            // RandomRepTimesCostGold and Act must cover 3 × cosumption. Team with AddDouble 2
            // gives PBC 3 and checks Gold only.
            int goldICount = PBC * GlobalParamConfig.RandomRepTimesCostGold;
            if (goldICount > PlayerModel.Instance.humanInfo.money.Gold)
            {
                PopupManager.ShowTips(5002);
                return false;
            }
            if (single)
            {
                int ACTICount = (PBC + 1) * ConfRandomRep.Get(TeamModel.Instance.RepSn).cosumption;
                if (ACTICount > PlayerModel.Instance.humanInfo.money.Act)
                {
                    PopupManager.ShowTips(5003);
                    return false;
                }
            }
            // Already at MaxTimes shows tip 15035; otherwise the value is incremented and clamped
            // to 0..MaxTimes.
            if (TeamModel.Instance.AddDouble == MaxTimes(single))
            {
                PopupManager.ShowTips(15035);
                return false;
            }
            TeamModel.Instance.AddDouble += 1;
            TeamModel.Instance.AddDouble = Mathf.Clamp(TeamModel.Instance.AddDouble, 0, MaxTimes(single));

            return true;
        }

        //减倍
        public void ReduceDouble(bool single)
        {
            // Lowers by one with a floor of 1 for single and 0 for team. For example, single at 1
            // stays 1. There is no upper check.
            int reduced = TeamModel.Instance.AddDouble - 1;
            TeamModel.Instance.AddDouble = Math.Max(reduced, single ? 1 : 0);
        }

        public void MaxDouble(bool single)
        {
            // Jumps straight to MaxTimes, or shows tip 15035 when already there.
            if (TeamModel.Instance.AddDouble == MaxTimes(single))
            {
                PopupManager.ShowTips(15035);
            }
            else
            {
                TeamModel.Instance.AddDouble = MaxTimes(single);
            }
        }

        private int MaxTimes(bool single)
        {
            // Counts times up from 1 to getMaxDouble and stops at the first value that cannot be
            // afforded, stepping back one. Single checks Act from times 2 and charges Gold for
            // times − 1.
            int MaxTimesPBC = getMaxDouble(single);
            int times = 0;
            //从1向上增加
            times = 1;
            for (; times <= MaxTimesPBC; times++)
            {
                if (single && times > 1)
                {
                    // Example: single, limit 5, Act 30, cosumption 10. Times 2 and 3 pass (20 and
                    // 30), 4 needs 40 and stops, so 3 is returned if Gold also covers it.
                    int ACTIcount = times * ConfRandomRep.Get(TeamModel.Instance.RepSn).cosumption;
                    if (ACTIcount > PlayerModel.Instance.humanInfo.money.Act)
                    {
                        times--;
                        break;
                    }
                }
                int pbc = times;
                if (single)
                {
                    pbc -= 1;
                }
                int goldcount = pbc * GlobalParamConfig.RandomRepTimesCostGold;
                if (goldcount > PlayerModel.Instance.humanInfo.money.Gold)
                {
                    times--;
                    break;
                }
            }
            // A full loop leaves times one past the limit, so it is pulled back. If the limit is
            // below 1, the loop never runs and the limit itself is returned.
            if (times > MaxTimesPBC)
            {
                times = MaxTimesPBC;
            }
            return times;
        }

        private int getMaxDouble(bool single)
        {
            // The limit is maxMultiple + 1. For a team, the team's ttlTimes is removed and this
            // player's own times added back. Example: maxMultiple 5, ttlTimes 4 and own times 2
            // give 6 − 4 + 2 = 4.
            int max = ConfRandomRep.Get(TeamModel.Instance.RepSn).maxMultiple + 1;
            if (!single)
            {
                max -= TeamModel.Instance.MyTeamInfo.ttlTimes;
                max += TeamModel.Instance.MyMenberInfo[TeamModel.Instance.MyID].times;
            }
            return max;
        }

        public void ResetDouble()
        {
            // Back to a multiplier of 1.
            TeamModel.Instance.AddDouble = 1;
        }

        public void ShowInPutPassword()
        {
            // Integer-only input; the entered text goes to GetPassword. JoinCallBackInfo reopens
            // this dialog on result 15502.
            PopupManager.ShowInputDialog("队伍口令", "口令输入", "加    入",
                GetPassword, InputField.ContentType.IntegerNumber
                );
        }

        private void GetPassword(string pw)
        {
            // Joins the team last clicked, for the current act, with the entered password.
            Instance.StartJoinTeam(TeamModel.Instance.ClickTeamId, TeamModel.Instance.CurRepActSn, pw);
        }

        public void DoYouJoinTeam()
        {
            // Dialog 15000: first callback opens the team list, second opens team creation.
            PopupManager.ShowDialog(15000, OpenTeamList, OpenCreateTeam);
        }

        public void ChoiceSingleOrTeam()
        {
            // While already in a team, tip 15020 is shown instead of the choice dialog.
            if (TeamModel.Instance.MyTeamInfo != null)
            {
                PopupManager.ShowTips(15020);
                return;
            }

            PopupManager.ShowDialog(15001, OpenTeamList, SingleChall);
        }

        public void DoYouQuitTeam()
        {
            // Each of these confirmation dialogs runs its action only through the dialog's
            // callback.
            PopupManager.ShowDialog(15002, QuitTeam);
        }

        public void DoYouBreakTeam()
        {
            PopupManager.ShowDialog(15003, BreakTeam);
        }

        public void CreateNewTeam()
        {
            // Both create variants differ only in dialog id and open the parameterless CreateTeam.
            PopupManager.ShowDialog(15007, CreateTeam);
        }

        public void LeaderCreateNewTeam()
        {
            PopupManager.ShowDialog(15008, CreateTeam);
        }

        public void OpenTeamList()
        {
            // With a team, the player's own team panel opens instead of the list.
            if (TeamModel.Instance.hasTeam)
                PanelManager.Instance.Open<MyTeamPanel>();
            else
                PanelManager.Instance.Open<TeamListPanel>();
        }

        public void OpenCreateTeam()
        {
            // The same panel serves team creation ("Team") and solo entry ("Single"), chosen by
            // this argument.
            PanelManager.Instance.Open<CreateTeamPanel>("Team");
        }

        private void SingleChall()
        {
            PanelManager.Instance.Open<CreateTeamPanel>("Single");
        }

        //获取队伍列表
        public void GetTeamListInfo(int page, int actInstSn)
        {
            // Requests one page of teams for the given act sn.
            msg.CSTeamList cs = new msg.CSTeamList();
            cs.page = page;
            cs.repActSn = actInstSn;
            ConnectAPI.QueuePacket(cs);
        }
        //申请加入队伍
        public void StartJoinTeam(Int64 teamid, int repsn, string password = "")
        {
            // The wait indicator stays until JoinCallBackInfo hides it. The password is sent and
            // stored only when non-empty, so an earlier TeamPassword is otherwise kept.
            PopupManager.ShowWait(true);
            msg.CSTeamApplyJoin cs = new msg.CSTeamApplyJoin();
            cs.teamID = teamid;
            cs.repActSn = repsn;
            if (!string.IsNullOrEmpty(password))
            {
                cs.password = password;
                TeamModel.Instance.TeamPassword = password;
            }
            ConnectAPI.QueuePacket(cs);
        }

        public void CreateTeam(int repsn, string teamName, string password = "")
        {
            // Unlike StartJoinTeam, the password is stored even when empty.
            msg.CSTeamCreate cs = new msg.CSTeamCreate();
            cs.repActSn = repsn;
            cs.teamName = teamName;
            cs.password = password;
            TeamModel.Instance.TeamPassword = password;
            ConnectAPI.QueuePacket(cs);

            // Registered per request; CallBackCreateTeam removes it after the first reply of any
            // result.
            MsgHandler.Reg(msg.MsgDef.SCTeamCreate, CallBackCreateTeam);//创建队伍
        }

        // 进入副本
        public void EnterRep()
        {
            // Three cases: all logged in sends now; UDP up but not all logged in sets the flag so
            // OnSCFightAllLogin sends; no UDP client hides the wait and shows tip 15024.
            if (isAllLoginedFightServer)
            {
                SendEnterRep();
            }
            else if (ConnectAPI.udpClientActive())
            {
                isEnterRepAnimationComplete = true;
            }
            else
            {
                PopupManager.ShowWait(false);
                PopupManager.ShowTips(15024);
            }
        }

        /**
         * 这次发送进入AID的请求，它受FightAllLogin驱动
         */
        private void SendEnterRep()
        {
            // The fight type is set before the request, and the reply goes to OnSCTeamEnterRep.
            BattleLogicModule.Instance.setFightType(msg.EFight.FightRandomRep);
            msg.CSRandomRepEnter cs = new msg.CSRandomRepEnter();
            ConnectAPI.QueuePacket(cs);
        }

        //快速加入
        public void QuickJoin()
        {
            msg.CSTeamJoin cs = new msg.CSTeamJoin();
            // Quick join only names the current act; the server picks the team.
            cs.repActSn = TeamModel.Instance.CurRepActSn;
            ConnectAPI.QueuePacket(cs);
        }
        //申请加入回调
        public void JoinCallBackInfo(object data)
        {
            // The wait from StartJoinTeam ends here. Error 15502 reopens the password input, and
            // any other error closes it.
            PopupManager.ShowWait(false);
            var _netData = data as msg.SCTeamApplyJoin;
            if (_netData.resultCode != 0)
            {
                PopupManager.ShowTips(_netData.resultCode);
                if (_netData.resultCode != 15502)
                {
                    PanelManager.Instance.Close<InPutDialogPanel>();
                }
                else
                {
                    ShowInPutPassword();
                }
            }
            else
            {
                // On success, MyTeamPanel opens if needed, the input closes, and TeamModel takes
                // the returned team and members.
                if (!PanelManager.Instance.IsPanelOpen<MyTeamPanel>())
                    PanelManager.Instance.Open<MyTeamPanel>();
                PanelManager.Instance.Close<InPutDialogPanel>();
                TeamModel.Instance.UpdateTeamInfo(_netData.teamInfo, _netData.memberInfo);
            }
        }

        //搜索//换队伍列表（换页）
        public void SearchTeam(string key, int page, int repActSn)
        {
            // Also used for paging search results by GetTeamListPage.
            msg.CSTeamFind cs = new msg.CSTeamFind();
            cs.strKey = key;
            cs.page = page;
            cs.repActSn = repActSn;
            ConnectAPI.QueuePacket(cs);
        }

        public void OnSCFindTeamResult(object data)
        {
            var _netData = data as msg.SCTeamFind;
            if (_netData.resultCode != 0)
            {
                PopupManager.ShowTips(_netData.resultCode);
            }
            else
            {
                // Successful results replace the shown list through TeamModel.
                TeamModel.Instance.ShowTeamList(_netData.teamInfoList);
            }
        }

        //改变倍数
        public void ChangeDouble(int newdouble)
        {
            msg.CSTeamTimesChange cs = new msg.CSTeamTimesChange();
            // Sends the requested multiplier; the change is applied in OnSCChangeTimes, not here.
            cs.times = newdouble;
            ConnectAPI.QueuePacket(cs);
        }
        //倍数变化回应
        public void OnSCChangeTimes(object data)
        {
            var _netData = data as msg.SCTeamTimesChange;
            if (_netData.resultCode != 0)
            {
                PopupManager.ShowTips(_netData.resultCode);
            }
            else
                TeamModel.Instance.ChangeTimes(_netData.id, _netData.times);
        }

        // 踢出回应
        void OnSCMemberKickOut(object data)
        {
            var scdata = data as msg.SCTeamKickOut;

            if (scdata.resultCode != 0)
            {
                PopupManager.ShowTips(scdata.resultCode);
            }
            else
            {
                // When this player was kicked, team data is cleared first, then dialog 15006
                // shows, the team panels close and the lobby broadcast goes out. Another member is
                // removed with false, where CallBackExitTeam passes true.
                if (scdata.id == PlayerModel.Instance.humanInfo.id)
                {
                    Reset();
                    PopupManager.ShowDialog(15006);
                    PanelManager.Instance.Close<MyTeamPanel>();
                    PanelManager.Instance.Close<TeamInfosPanel>();
                    Messenger.Broadcast((int)MessengerEnum.TEAM_INTER_LOBBY);
                }
                else
                {
                    TeamModel.Instance.MemberLeave(scdata.id, false);
                }
            }
        }

        public override void Reset()
        {
            // Clears all team data in TeamModel as well as base state.
            base.Reset();
            TeamModel.Instance.Clear();
        }
        /// <summary>
        /// 退出队伍
        /// </summary>
        public void QuitTeam()
        {
            // Inside a rep map, leaving goes through SimulateFrameModule; elsewhere CSTeamLeave is
            // sent directly.
            if (SceneModule.Instance.IsInRepMap)
            {
                SimulateFrameModule.Instance.LeaveTeam();
            }
            else
            {
                msg.CSTeamLeave cs = new msg.CSTeamLeave();
                ConnectAPI.QueuePacket(cs);
            }
        }
        //退出队伍回应
        public void CallBackExitTeam(object data)
        {
            msg.SCTeamLeave _netData = data as msg.SCTeamLeave;
            if (_netData.resultCode == 0)
            {
                // Own leave closes MyTeamPanel, broadcasts the lobby event and then clears team
                // data. Another member's leave is removed from the model.
                if (_netData.id == PlayerModel.Instance.humanInfo.id)
                {
                    PanelManager.Instance.Close<MyTeamPanel>();
                    Messenger.Broadcast((int)MessengerEnum.TEAM_INTER_LOBBY);
                    Reset();
                }
                else
                {
                    TeamModel.Instance.MemberLeave(_netData.id, true);
                }
            }
            else
            {
                PopupManager.ShowTips(_netData.resultCode);
            }
        }

        //解散队伍(根据房主状态请求解散副本)
        public void BreakTeam()
        {
            // Inside a rep map, the random rep is cleared locally and a rep leave is sent, marked
            // single when there is no team. The fight type is cleared and AutoDismissTeam set.
            // Elsewhere AutoDismissTeam is cleared and a plain dismiss is sent.
            if (SceneModule.Instance.IsInRepMap)
            {
                RepModule.Instance.ClearRandomRep();
                msg.CSRandomRepLeave csLeave = new msg.CSRandomRepLeave();
                csLeave.isSingle = !TeamModel.Instance.hasTeam;
                ConnectAPI.QueuePacket(csLeave);
                BattleLogicModule.Instance.setFightType(msg.EFight.FightNone);
                TeamModel.Instance.AutoDismissTeam = true;
            }
            else
            {
                TeamModel.Instance.AutoDismissTeam = false;
                msg.CSTeamDismiss cs = new msg.CSTeamDismiss();
                ConnectAPI.QueuePacket(cs);
            }
        }
        //解散队伍回应
        public void CallBackBreakTeam(object data)
        {
            var _netData = data as msg.SCTeamDismiss;
            if (_netData.resultCode == 0)
            {
                // On success, team data is cleared before tips, panel closes and broadcasts.
                Reset();
                PopupManager.ShowTips(15505);
                Messenger.Broadcast((int)MessengerEnum.CLOSE_TIPSPANEL);
                PanelManager.Instance.Close<MyTeamPanel>();
                PanelManager.Instance.Close<TeamInfosPanel>();
                Messenger.Broadcast((int)MessengerEnum.TEAM_INTER_LOBBY);
            }
            else
            {
                PopupManager.ShowTips(_netData.resultCode);
            }
        }
        //创建队伍回调
        public void CallBackCreateTeam(object data)
        {
            var _netData = data as msg.SCTeamCreate;
            if (_netData.resultCode == 0)
                TeamModel.Instance.UpdateTeamInfo(_netData.teamInfo, _netData.memberInfo);
            else
                PopupManager.ShowTips(_netData.resultCode);
            // Runs on success and failure alike, pairing with the registration in CreateTeam.
            MsgHandler.UnReg(msg.MsgDef.SCTeamCreate, CallBackCreateTeam);//创建队伍
        }

        //滚动列表通过位置判断换页。
        public void GetTeamListPage(float pagenow, string strFind)
        {
            float item_high = 756.7f; //根据目前UI定的+10，可以在代码层也减去间隔
            // Example: scroll 1600 / 756.7 ≈ 2.11 gives page 2; if NowPage is not 2, pages 1, 2
            // and 3 are requested. Math.Round rounds halves to even, so 2.5 becomes 2.
            int newpage = (int)Math.Round(pagenow / item_high);
            // Requests are made only when the page changes and the new page is above 1. The
            // new page and both of its neighbours are then fetched.
            if ((TeamModel.Instance.NowPage != newpage) && newpage > 1)
            {
                // strFind must not be null; whitespace-only text counts as no search and uses the
                // plain list.
                if (!string.IsNullOrEmpty(strFind.Trim()))
                {
                    Instance.SearchTeam(strFind, newpage - 1, TeamModel.Instance.CurRepActSn);
                    Instance.SearchTeam(strFind, newpage + 0, TeamModel.Instance.CurRepActSn);
                    Instance.SearchTeam(strFind, newpage + 1, TeamModel.Instance.CurRepActSn);
                }
                else
                {
                    GetTeamListInfo(newpage - 1, TeamModel.Instance.CurRepActSn);
                    GetTeamListInfo(newpage + 0, TeamModel.Instance.CurRepActSn);
                    GetTeamListInfo(newpage + 1, TeamModel.Instance.CurRepActSn);
                }
                // Stored after the requests, so the same page does not trigger them again.
                TeamModel.Instance.NowPage = newpage;
            }
        }
        //修改队伍信息
        public void ChangeTeamInfo(string teamName, bool IsQuickJoin, string passWord = "")
        {
            msg.CSTeamInfoChange cs = new msg.CSTeamInfoChange();
            // Sends all three fields together; an empty password is sent as given.
            cs.isQuickJoin = IsQuickJoin;
            cs.teamName = teamName;
            cs.password = passWord;
            ConnectAPI.QueuePacket(cs);
        }

        //向服务器发修改队伍状态
        public void MemberStatusChange(msg.EMemberStatus status)
        {
            msg.CSTeamMemberStatusChange cs = new msg.CSTeamMemberStatusChange();
            // Only sends the new status; no reply handler is registered in Init.
            cs.status = status;
            ConnectAPI.QueuePacket(cs);
        }

        public void FirstGetTeamList()
        {
            // Page 1 is requested only here, since GetTeamListPage never asks for pages at or
            // below 1.
            TeamModel.Instance.lstTeaminfo.Clear();
            GetTeamListInfo(1, TeamModel.Instance.CurRepActSn);
        }

        /// <summary>
        /// Parameterless overload used as a dialog callback, separate from the request-sending
        /// CreateTeam.
        /// </summary>
        void CreateTeam()
        {
            PanelManager.Instance.Open<CreateTeamPanel>("Team");
        }

        public void SingleEnter()
        {
            // Inside a rep map, the first call opens the solo panel and returns; a call made while
            // that panel is open goes on to send.
            if (SceneModule.Instance.IsInRepMap && !PanelManager.Instance.IsPanelOpen<CreateTeamPanel>())
            {
                PanelManager.Instance.Open<CreateTeamPanel>("Single");
                return;
            }
            // Example: AddDouble 2 and RandomRepActCost 10 give 20. With less Act, dialog 15021
            // opens and its confirm still sends.
            int actCost = TeamModel.Instance.AddDouble * GlobalParamConfig.RandomRepActCost;//这只含基础消耗
            if (PlayerModel.Instance.humanInfo.money.Act < actCost)
            {
                PopupManager.ShowDialog(15021, SendSingleEnter);
                return;
            }
            SendSingleEnter();
        }
        void SendSingleEnter()
        {
            // The fight type is set first, so the FightRandomRep check below holds whenever the
            // other two conditions do.
            BattleLogicModule.Instance.setFightType(msg.EFight.FightRandomRep);
            msg.CSRandomRepSingleEnter cs = new msg.CSRandomRepSingleEnter();
            cs.repActSn = TeamModel.Instance.CurRepActSn;
            cs.times = TeamModel.Instance.AddDouble;
            // The current randomRepSn is sent only inside a rep map with rep info present.
            if (SceneModule.Instance.IsInRepMap && BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep && RepModule.Instance.randomRepInfo != null)
            {
                cs.randomRepSn = RepModule.Instance.randomRepInfo.randomRepSn;
            }

            ConnectAPI.QueuePacket(cs);
            // The wait indicator shows until OnSCRandomRepSingleEnter hides it on failure.
            PopupManager.ShowWait(true);
        }

        private void OnSCRandomRepSingleEnter(object data)
        {
            msg.SCRandomRepSingleEnter sc_data = data as msg.SCRandomRepSingleEnter;
            // On failure, the wait is hidden, a tip shown and the fight type cleared only in a
            // public scene. On success, stored per-run data is cleared.
            if (sc_data.resultCode != 0)
            {
                PopupManager.ShowWait(false);
                PopupManager.ShowTips(sc_data.resultCode);
                if (SceneModule.Instance.IsInPublicScene)
                {
                    BattleLogicModule.Instance.setFightType(msg.EFight.FightNone);
                }
            }
            else
            {
                ClearPlayerTempData();
            }
        }

        private void ClearPlayerTempData()
        {
            // Called after each successful team or single entry reply. It deletes these stored
            // keys and then clears team hurt data before the new run.
            PlayerPrefs.DeleteKey("PlayerRandomRepInitRoomIdx");

            PlayerPrefs.DeleteKey("PlayerHorseDuntInitEnergy");
            PlayerPrefs.DeleteKey("PlayerHorseDuntFinalEnergy");
            PlayerPrefs.DeleteKey("PlayerHorseSpecialSkillInitIndex");
            PlayerPrefs.DeleteKey("PlayerHorseSpecialSkillFinalIndex");

            PlayerPrefs.DeleteKey("PlayerAncientInitEnergy");
            PlayerPrefs.DeleteKey("PlayerAncientFinalEnergy");

            PlayerPrefs.DeleteKey("PlayerHealthInitNum");
            PlayerPrefs.DeleteKey("PlayerHealthFinalNum");

            BattleLogicModule.Instance.ClearTeamHurt();
        }
    }
}
