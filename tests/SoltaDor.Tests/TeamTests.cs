using System;
using msg;
using UnityEngine;
using UnityEngine.UI;
using Utils;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>
    /// Teams, the random dungeon and the battlefield, driven through the game's own panels; the
    /// other players of a team are small raw clients of the stand-in game server.
    /// </summary>
    public class TeamTests
    {
        static Game G { get { return Game.Instance; } }

        static string Text(string path)
        {
            GameObject go = Host.Find(path);
            return go != null ? go.GetComponent<Text>().text : null;
        }

        static string Tip()
        {
            return Text("Tips/Tip/Text");
        }

        static void Confirm()
        {
            G.Until(() => G.Visible("Dialog/Box/BtnConfirm"), "a dialog");
            G.Click("Dialog/Box/BtnConfirm");
        }

        /// <summary>
        /// From any state to the town with no team: a team the player is in is left (or
        /// dismissed) through the team window.</summary>
        static void ToTownWithoutTeam()
        {
            foreach (string close in new[] { "InPutDialog/BtnClose", "ChangeDouble/BtnClose", "TeamSetting/BtnClose", "CreateTeam/BtnClose", "TeamList/BtnClose", "MyTeam/BtnClose" })
            {
                if (G.Visible(close)) G.Click(close);
            }
            G.EnterTown();
            if (!TeamModel.Instance.hasTeam) return;
            GearTests.OpenFunction(EMod.KTeam);
            G.Until(() => G.Visible("MyTeam/BtnQuit"), "the team window");
            G.Click("MyTeam/BtnQuit");
            Confirm();
            G.Until(() => !TeamModel.Instance.hasTeam && !G.Visible("MyTeam"), "leaving the team");
        }

        /// <summary>That NPC of the shown scene and the scene's module, or null.</summary>
        static NPCTownEntity FindNpc(int npcSn, out SceneBaseModule scene)
        {
            // The town's module is internal to the game: reached by name.
            var town = (SceneBaseModule)typeof(SceneBaseModule).Assembly.GetType("SoltaDor.MainTownModule").GetField("Instance").GetValue(null);
            foreach (SceneBaseModule mod in new SceneBaseModule[] { town, PublicSceneModule.Instance })
            {
                if (mod == null || !mod.Enable || mod.Player == null) continue;
                foreach (var item in mod.NpcList)
                {
                    if (item.Value.CfgNPC.sn == npcSn) { scene = mod; return item.Value; }
                }
            }
            scene = null;
            return null;
        }

        /// <summary>
        /// Stands in for the joystick: the player steps beside that NPC of the scene, then taps
        /// the interaction button.</summary>
        static void TalkTo(int npcSn)
        {
            SceneBaseModule scene;
            G.Until(() => FindNpc(npcSn, out scene) != null, "NPC " + npcSn);
            NPCTownEntity npc = FindNpc(npcSn, out scene);
            scene.Player.SetPosition(npc.NpcPosition, false);
            // The HUD looks for the nearest NPC on its next frames.
            Host.Frames(3);
            G.Until(() => G.Visible("MainTown/Widgets/Interaction"), "the interaction button");
            G.Click("MainTown/Widgets/Interaction");
        }

        /// <summary>In the camp, its captain (23) at hand and nothing loading.</summary>
        static bool InCamp()
        {
            SceneBaseModule scene;
            return G.Visible("MainTown/Head/Name") && !G.Visible("Wait") && FindNpc(23, out scene) != null;
        }

        /// <summary>
        /// From any state to the random dungeon's camp with no team: the guide's teleport list,
        /// then the dungeon in the choice of random dungeons.</summary>
        static void ToCamp()
        {
            ToTownWithoutTeam();
            if (InCamp()) return;
            TalkTo(21);
            G.Until(() => G.Visible("Transport/List/Item0"), "the teleport list");
            G.Click("Transport/List/Item0");
            G.Until(() => G.Visible("RandomRepSelect/Items/Item0"), "the random dungeons");
            Assert.Equal("随机地下城", Text("RandomRepSelect/Items/Item0/Name"));
            G.Click("RandomRepSelect/Items/Item0");
            G.Until(InCamp, "the camp");
        }

        /// <summary>Back from the camp to the town through the guide's teleport list, as other tests expect.</summary>
        static void LeaveCamp()
        {
            ToTownWithoutTeam();
            if (!InCamp()) return;
            TalkTo(21);
            G.Until(() => Text("Transport/List/Item1/Text") == "主城", "the teleport list");
            G.Click("Transport/List/Item1");
            G.Until(() => G.Visible("MainTown/Head/Name") && !G.Visible("Wait") && !InCamp() && SceneModule.Instance.IsInMainTownMap, "the town");
        }

        /// <summary>The camp's captain: the team list of the random dungeon.</summary>
        static void OpenTeamList()
        {
            ToCamp();
            TalkTo(23);
            G.Until(() => G.Visible("TeamList/BtnCreate"), "the team list");
        }

        /// <summary>
        /// Sets the test role's gold and stamina on the server (-1 keeps it); with relog a new
        /// login, so the client holds them as after a reward.</summary>
        internal static void SetMoney(long gold, long act, bool relog = true)
        {
            if (relog) ToTownWithoutTeam();
            var players = G.Server.Players;
            lock (players.Lock)
            {
                var role = players.GetRole((int)PlayerModel.Instance.humanInfo.id);
                if (gold >= 0) role.Money[(int)EMoney.Gold] = gold;
                if (act >= 0) role.Money[(int)EMoney.Act] = act;
            }
            if (!relog) return;
            G.ToLoginWindow();
            G.EnterTown();
        }

        static long ServerMoney(EMoney kind)
        {
            var players = G.Server.Players;
            lock (players.Lock)
            {
                return players.GetRole((int)PlayerModel.Instance.humanInfo.id).Money[(int)kind];
            }
        }

        /// <summary>The list row showing that team, or null.</summary>
        static string Row(string teamName)
        {
            GameObject list = Host.Find("TeamList/Scroll/List");
            if (list == null) return null;
            for (int i = 0; i < list.transform.childCount; i++)
            {
                string row = "TeamList/Scroll/List/" + list.transform.GetChild(i).name;
                if (Text(row + "/Name") == teamName) return row;
            }
            return null;
        }

        [Fact]
        public void TheTeamTileCreatesATeamAndItsLeaderDismissesIt()
        {
            ToCamp();
            GearTests.OpenFunction(EMod.KTeam);
            G.Until(() => G.Visible("Dialog/Box/BtnCancel"), "join or create");
            G.Click("Dialog/Box/BtnCancel");
            G.Until(() => G.Visible("CreateTeam/Team/BtnCreate"), "the create window");
            G.Type("CreateTeam/Team/Name", "Lions");
            G.Click("CreateTeam/Team/BtnCreate");
            G.Until(() => Text("MyTeam/Info/Name") == "Lions", "the new team's window");
            Assert.Equal(Game.TestRole, Text("MyTeam/Players/P0/Has/Name"));
            Assert.Equal("解散", Text("MyTeam/BtnQuit/Text"));

            G.Click("MyTeam/BtnQuit");
            Confirm();
            G.Until(() => !G.Visible("MyTeam"), "the team window to close");
            Assert.Equal("队伍已解散", Tip());
            Assert.False(TeamModel.Instance.hasTeam);
            LeaveCamp();
        }

        [Fact]
        public void JoinFromTheListTakeTheLeadAndKick()
        {
            Peer peer = new Peer("wolfLeader");
            peer.Create("Wolves", "");
            OpenTeamList();
            G.Until(() => Row("Wolves") != null, "the team in the list");
            Assert.Equal("wolfLeader", Text(Row("Wolves") + "/Leader"));
            G.Click(Row("Wolves"));
            G.Until(() => Text("MyTeam/Info/Name") == "Wolves", "the joined team's window");
            Assert.Equal("wolfLeader", Text("MyTeam/Players/P0/Has/Name"));
            Assert.Equal(Game.TestRole, Text("MyTeam/Players/P1/Has/Name"));
            // A member's window has no settings button and leaves instead of dismissing.
            Assert.False(G.Visible("MyTeam/BtnSetting"));
            Assert.Equal("离开", Text("MyTeam/BtnQuit/Text"));

            peer.Send(new CSTeamLeaderChange { id = PlayerModel.Instance.humanInfo.id });
            G.Until(() => G.Visible("MyTeam/BtnSetting"), "the lead");
            // The new leader removes the old one from the seat's menu.
            G.Click("MyTeam/Players/P0/BtnBg");
            G.Until(() => G.Visible("MyTeam/Players/P0/Menu/BtnKick"), "the seat's menu");
            G.Click("MyTeam/Players/P0/Menu/BtnKick");
            Confirm();
            G.Until(() => !G.Visible("MyTeam/Players/P1/Has"), "the kicked member's seat to empty");
            Assert.Single(TeamModel.Instance.MyMenberInfo);
            Assert.Equal(peer.Id, peer.Wait<SCTeamKickOut>().id);
            LeaveCamp();
        }

        [Fact]
        public void ALockedTeamIsFoundByNameAndAsksForItsPassword()
        {
            Peer peer = new Peer("owlLeader");
            peer.Create("Owls", "4321");
            OpenTeamList();
            G.Type("TeamList/Search", "Owls");
            G.Click("TeamList/BtnSearch");
            G.Until(() => Row("Owls") != null, "the search result");
            Assert.True(G.Visible(Row("Owls") + "/Lock"));
            G.Click(Row("Owls"));
            G.Until(() => G.Visible("InPutDialog/Input"), "the password prompt");
            G.Type("InPutDialog/Input", "1234");
            G.Click("InPutDialog/BtnConfirm");
            // A wrong password: the server's 15502 and the prompt again.
            G.Until(() => Tip() == "口令错误", "the wrong password tip");
            G.Until(() => G.Visible("InPutDialog/Input"), "the prompt again");
            G.Type("InPutDialog/Input", "4321");
            G.Click("InPutDialog/BtnConfirm");
            G.Until(() => Text("MyTeam/Info/Name") == "Owls", "the locked team's window");
            Assert.Equal(2, peer.Wait<SCTeamInfo>().memberInfo.Count);

            // A member leaves: the leader hears it.
            G.Click("MyTeam/BtnQuit");
            Confirm();
            G.Until(() => !TeamModel.Instance.hasTeam, "leaving");
            Assert.Equal(PlayerModel.Instance.humanInfo.id, peer.Wait<SCTeamLeave>().id);
            LeaveCamp();
        }

        [Fact]
        public void TheLeaderLocksTheTeamInItsSettings()
        {
            ToCamp();
            GearTests.OpenFunction(EMod.KTeam);
            G.Until(() => G.Visible("Dialog/Box/BtnCancel"), "join or create");
            G.Click("Dialog/Box/BtnCancel");
            G.Until(() => G.Visible("CreateTeam/Team/BtnCreate"), "the create window");
            G.Click("CreateTeam/Team/BtnCreate");
            G.Until(() => G.Visible("MyTeam/BtnSetting"), "the team window");
            G.Click("MyTeam/BtnSetting");
            G.Until(() => G.Visible("TeamSetting/BtnChange"), "the settings");
            G.Type("TeamSetting/Name", "Bears");
            G.Toggle("TeamSetting/HasPassword");
            // The password must be four digits: the window stays with tip 15011.
            G.Type("TeamSetting/Password", "12a");
            G.Click("TeamSetting/BtnChange");
            G.Until(() => Tip() == SysMsgManager.GetMsg(15011), "the password rule");
            Assert.True(G.Visible("TeamSetting"));
            G.Type("TeamSetting/Password", "2468");
            G.Click("TeamSetting/BtnChange");
            G.Until(() => Text("MyTeam/Info/Name") == "Bears" && G.Visible("MyTeam/Info/BtnLock"), "the renamed, locked team");
            G.Click("MyTeam/Info/BtnLock");
            Assert.Equal("2468", Text("MyTeam/Info/Pwd/Text"));
            var players = G.Server.Players;
            lock (players.Lock)
            {
                var team = players.GetRole((int)PlayerModel.Instance.humanInfo.id).Team;
                Assert.Equal("2468", team.Password);
                Assert.False(team.IsQuickJoin);
            }
            LeaveCamp();
        }

        [Fact]
        public void TheWardensSoloRunNeedsStaminaForEachRun()
        {
            // Gold for a second run (RandomRepTimesCostGold 10), no stamina yet.
            if (PlayerModel.Instance == null || PlayerModel.Instance.humanInfo == null || PlayerModel.Instance.humanInfo.money.Gold < 100) SetMoney(100, 0);
            SetMoney(-1, 0);
            ToCamp();
            TalkTo(22);
            G.Until(() => G.Visible("Dialog/Box/BtnCancel"), "team or solo");
            G.Click("Dialog/Box/BtnCancel");
            G.Until(() => G.Visible("CreateTeam/Single/BtnStart"), "the solo window");
            Assert.Equal("1倍", Text("CreateTeam/Single/Double"));
            Assert.Equal("10", Text("CreateTeam/Single/Act/Cost"));
            Assert.False(G.Visible("CreateTeam/Single/Gold"));
            // A second run needs stamina for two (RandomRep 1: cosumption 10).
            G.Click("CreateTeam/Single/BtnAdd");
            G.Until(() => Tip() == "体力不足", "the stamina tip");
            Assert.Equal("1倍", Text("CreateTeam/Single/Double"));
            // Short of stamina the player is asked (15021) and the server refuses.
            G.Click("CreateTeam/Single/BtnStart");
            Confirm();
            G.Until(() => Tip() == "体力不足" && !G.Visible("Wait"), "the server's refusal");
            Assert.False(SceneModule.Instance.IsInRepMap);

            G.Click("CreateTeam/BtnClose");
            LeaveCamp();
        }

        [Fact]
        public void ASoloRunIsLeftThroughThePauseBackToTheCamp()
        {
            SetMoney(-1, 100);
            ToCamp();
            TalkTo(22);
            G.Until(() => G.Visible("Dialog/Box/BtnCancel"), "team or solo");
            G.Click("Dialog/Box/BtnCancel");
            G.Until(() => G.Visible("CreateTeam/Single/BtnStart"), "the solo window");
            G.Click("CreateTeam/Single/BtnStart");
            // Enough stamina: the run starts at once and costs the rep's 10 (RandomRep 1).
            G.Until(() => G.Visible("Gameplay/BtnExit"), "the random dungeon");
            Assert.True(SceneModule.Instance.IsInRepMap);
            G.Until(() => CommonUtils.GetMoney(EMoney.Act) == 90, "the run's stamina spent");
            G.Click("Gameplay/BtnExit");
            G.Until(() => G.Visible("GamePause/BtnLeave"), "the pause window");
            G.Click("GamePause/BtnLeave");
            G.Until(InCamp, "the camp");
            LeaveCamp();
        }

        [Fact]
        public void TheSoloBattlefieldMatchesSearchersAndAFallGivesThePlace()
        {
            // Another player already searches; the tile (Function 23, in the public scenes) matches both.
            Peer rival = new Peer("lynxLone");
            rival.Send(new CSEnterSingleBattlefield { isStart = true });
            Assert.Equal(0, rival.Wait<SCEnterSingleBattlefield>().resultCode);
            ToCamp();
            GearTests.OpenFunction(EMod.KSingleBarrier);
            SCMatchedInfo matched = rival.Wait<SCMatchedInfo>();
            Assert.Equal(2, matched.memberInfo.Count);
            rival.EnterFight(matched.connIP, matched.connPort, "PVP_" + matched.roomKey, matched.memberInfo.ConvertAll(m => m.fightHuman.id));
            rival.SendUdp(new CSFightStart());
            PlayerObject foe = null;
            G.Until(() => Text("SingleBattlefieldScore/Num") == "2" && StageObject.Instance.Status == StageStatus.Running
                && (foe = StageObject.Instance.PlayerObjectList.Find(p => p.humanInfo.id == rival.Id)) != null, "the battlefield with the rival", 6000);
            // The player fells the rival (stands in for the blows) well within the time (Battlefield 4002: 3 min).
            UnitObject me = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as UnitObject;
            UnitPropertyProxy.ReduceHp(foe, me, foe.Prop.m_hpCur + foe.Prop.m_shield);
            G.Until(() => G.Visible("SingleBattlefieldResult/BtnClose"), "the result");
            Assert.False(G.Visible("SingleBattlefieldResult/Defeat"));
            G.Click("SingleBattlefieldResult/BtnClose");
            Assert.Equal("你获得第1名", Text("SingleBattlefieldResult/Result/Text"));
            G.Click("SingleBattlefieldResult/BtnClose");
            G.Until(InCamp, "the way back to the camp");
            LeaveCamp();
        }

        [Fact]
        public void AReadyTeamStartsTheCountdownAndAMemberCallsItOff()
        {
            // Gold for the multiplier; no stamina, so the leader is asked (15010).
            if (PlayerModel.Instance == null || PlayerModel.Instance.humanInfo == null || PlayerModel.Instance.humanInfo.money.Gold < 100) SetMoney(100, 0);
            SetMoney(-1, 0);
            OpenTeamList();
            G.Click("TeamList/BtnCreate");
            G.Until(() => G.Visible("CreateTeam/Team/BtnCreate"), "the create window");
            G.Type("CreateTeam/Team/Name", "Hawks");
            G.Click("CreateTeam/Team/BtnCreate");
            G.Until(() => Text("MyTeam/Info/Name") == "Hawks", "the team window");
            Peer peer = new Peer("hawkWing");
            peer.Send(new CSTeamApplyJoin { teamID = TeamModel.Instance.MyTeamInfo.teamID, repActSn = 3 });
            G.Until(() => Text("MyTeam/Players/P1/Has/Name") == "hawkWing", "the second member");
            Assert.Equal("1倍", Text("MyTeam/RandomRep/Double"));

            // The leader's own multiplier: one more run for RandomRepTimesCostGold.
            G.Click("MyTeam/Players/P0/Has/BtnDouble");
            G.Until(() => G.Visible("ChangeDouble/BtnConfirm"), "the multiplier");
            G.Click("ChangeDouble/BtnAdd");
            Assert.Equal("1", Text("ChangeDouble/Mine"));
            Assert.Equal("2倍", Text("ChangeDouble/Total"));
            G.Click("ChangeDouble/BtnConfirm");
            G.Until(() => Text("MyTeam/RandomRep/Double") == "2倍", "the team's multiplier");
            Assert.Equal("+1倍", Text("MyTeam/Players/P0/Has/Double"));
            Assert.Equal(1, peer.Wait<SCTeamTimesChange>().times);

            // Not every member is ready: the client's own tip, nothing sent.
            G.Click("MyTeam/BtnReady");
            Confirm();
            G.Until(() => Tip() == SysMsgManager.GetMsg(15506), "the not-ready tip");
            peer.Send(new CSTeamMemberStatusChange { status = EMemberStatus.EMemberStatus_Ready });
            G.Until(() => G.Visible("MyTeam/Players/P1/Has/Ready"), "the member's ready mark");

            SetMoney(-1, 100, false);
            G.Click("MyTeam/BtnReady");
            Confirm();
            G.Until(() => Text("TeamCountDown/Name") == "秘境营地", "the countdown");
            Assert.True(peer.Wait<SCRandomRepCountdown>().isStart);
            // A member calls it off: the countdown closes with the member named.
            peer.Send(new CSRandomRepCountdown { isStart = false });
            G.Until(() => !G.Visible("TeamCountDown"), "the countdown to close");
            Assert.Equal("hawkWing取消了", Tip());
            LeaveCamp();
        }

        /// <summary>In room idx of the team's run, its stage running.</summary>
        static bool InRoom(int idx)
        {
            return G.Visible("Gameplay/BtnExit") && !G.Visible("TeamLoading") && SceneModule.Instance.IsInRepMap
                && RepModule.Instance.randomRepInfo != null && RepModule.Instance.randomRepIdx == idx;
        }

        /// <summary>
        /// The player's new team is matched on the battlefield (RepAct 2) with a rival team
        /// already waiting; both are in the fight room, the fight running.</summary>
        static PlayerObject EnterBattlefield(string team, string rivalTeam, string rivalName, out Peer rival)
        {
            rival = new Peer(rivalName);
            rival.Create(rivalTeam, "", 2);
            rival.Send(new CSEnterBattlefield { isStart = true });
            Assert.Equal(0, rival.Wait<SCEnterBattlefield>().resultCode);
            ToCamp();
            TalkTo(24);
            G.Until(() => G.Visible("TeamList/BtnCreate"), "the battlefield's team list");
            G.Click("TeamList/BtnCreate");
            G.Until(() => G.Visible("CreateTeam/Team/BtnCreate"), "the create window");
            G.Type("CreateTeam/Team/Name", team);
            G.Click("CreateTeam/Team/BtnCreate");
            G.Until(() => Text("MyTeam/Info/Name") == team, "the team window");
            // The battlefield costs no stamina; both teams are matched into one fight room.
            G.Click("MyTeam/BtnReady");
            SCMatchedInfo matched = rival.Wait<SCMatchedInfo>();
            Assert.Equal(PlayerModel.Instance.humanInfo.id, Assert.Single(matched.memberInfo).fightHuman.id);
            rival.EnterFight(matched.connIP, matched.connPort, "PVP_" + matched.roomKey, new System.Collections.Generic.List<long> { rival.Id, PlayerModel.Instance.humanInfo.id });
            rival.SendUdp(new CSFightStart());
            PlayerObject foe = null;
            long rivalId = rival.Id;
            G.Until(() => G.Visible("BattlefieldScore/Score") && StageObject.Instance.Status == StageStatus.Running
                && (foe = StageObject.Instance.PlayerObjectList.Find(p => p.humanInfo.id == rivalId)) != null, "the battlefield with the rival", 6000);
            Assert.Equal(EFight.FightBattlefield, BattleLogicModule.Instance.FightType);
            return foe;
        }

        [Fact]
        public void TheGeneralsTeamFightsOnTheBattlefield()
        {
            Peer rival;
            PlayerObject foe = EnterBattlefield("Wolves", "Tigers", "tigerLeader", out rival);
            Assert.Equal("0", Text("BattlefieldScore/Score"));
            // The player downs the rival (stands in for the blows): a death is worth 2 to the other side.
            UnitObject me = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as UnitObject;
            UnitPropertyProxy.ReduceHp(foe, me, foe.Prop.m_hpCur + foe.Prop.m_shield);
            G.Until(() => Text("BattlefieldScore/Score") == "2", "the player's side to score");
            Assert.Equal("0", Text("BattlefieldScore/Score2"));
            // Time runs out (Battlefield 1: 5 s of the fight server's frames): a win.
            G.Until(() => G.Visible("BattlefieldResult/BtnClose"), "the result", 30000);
            Assert.True(G.Visible("BattlefieldResult/Victory"));
            Assert.False(G.Visible("BattlefieldResult/Defeat"));
            Assert.Equal(Game.TestRole, Text("BattlefieldResult/My/List/Item0/Name"));
            Assert.Equal("2", Text("BattlefieldResult/My/Score"));
            Assert.Equal("0", Text("BattlefieldResult/Enemy/Score"));
            G.Click("BattlefieldResult/BtnClose");
            G.Until(() => !SceneModule.Instance.IsInRepMap && !G.Visible("Wait") && G.Visible("MainTown/Head/Name"), "out of the battlefield");
            LeaveCamp();
        }

        [Fact]
        public void ALostFightLinkIsMadeAgainAndTheFightGoesOn()
        {
            Peer rival;
            EnterBattlefield("Ravens", "Crows", "crowLeader", out rival);
            // The fight link drops: with no ping replies the player is asked to reconnect, the
            // room is loaded again and the fight server replays its frames.
            G.Until(() => BattleFrameModule.Instance.CurFrame > 10, "frames of the fight");
            ConnectAPI.DisconnectUdp();
            G.Until(() => G.Visible("Dialog/Box/BtnOk"), "the lost link dialog");
            Assert.Equal(SysMsgManager.GetMsg(15048), Text("Dialog/Box/Message"));
            G.Click("Dialog/Box/BtnOk");
            G.Until(() => ConnectAPI.udpClientActive() && StageObject.Instance.Status == StageStatus.Running
                && BattleFrameModule.Instance.CurFrame > 10, "the fight again", 6000);
            int frame = BattleFrameModule.Instance.CurFrame;
            G.Until(() => BattleFrameModule.Instance.CurFrame > frame, "the fight's next frames");
            Assert.False(G.Visible("Dialog"));
            G.Until(() => G.Visible("BattlefieldResult/BtnClose"), "the result", 30000);
            G.Click("BattlefieldResult/BtnClose");
            G.Until(() => !SceneModule.Instance.IsInRepMap && !G.Visible("Wait") && G.Visible("MainTown/Head/Name"), "out of the battlefield");
            LeaveCamp();
        }

        /// <summary>A player's row on the team loading screen.</summary>
        static string Loading(string name)
        {
            GameObject panel = Host.Find("TeamLoading");
            if (panel == null) return null;
            foreach (TeamPlayerLoading row in panel.GetComponentsInChildren<TeamPlayerLoading>())
            {
                if (row.txtPlayerName.text == name) return row.txtProLoading.text;
            }
            return null;
        }

        /// <summary>The player creates a team in the camp and a raw-client member joins it and gets
        /// ready.</summary>
        static Peer LeadATeamWithAReadyMember(string team, string member)
        {
            OpenTeamList();
            G.Click("TeamList/BtnCreate");
            G.Until(() => G.Visible("CreateTeam/Team/BtnCreate"), "the create window");
            G.Type("CreateTeam/Team/Name", team);
            G.Click("CreateTeam/Team/BtnCreate");
            G.Until(() => Text("MyTeam/Info/Name") == team, "the team window");
            Peer peer = new Peer(member);
            peer.Send(new CSTeamApplyJoin { teamID = TeamModel.Instance.MyTeamInfo.teamID, repActSn = 3 });
            G.Until(() => Text("MyTeam/Players/P1/Has/Name") == member, "the second member");
            peer.Send(new CSTeamMemberStatusChange { status = EMemberStatus.EMemberStatus_Ready });
            G.Until(() => G.Visible("MyTeam/Players/P1/Has/Ready"), "the member's ready mark");
            return peer;
        }

        /// <summary>
        /// The player leads a new team of the camp with a raw-client member, at its own multiplier
        /// times; both enter the random dungeon through the countdown and stand in its one room,
        /// cleared.</summary>
        static Peer EnterTeamRun(string team, string member, int times = 0)
        {
            if (PlayerModel.Instance == null || PlayerModel.Instance.humanInfo == null || PlayerModel.Instance.humanInfo.money.Gold < 100) SetMoney(100, 0);
            SetMoney(-1, 100);
            Peer peer = LeadATeamWithAReadyMember(team, member);
            for (int i = 0; i < times; i++)
            {
                G.Click("MyTeam/Players/P" + TeamModel.Instance.MyID + "/Has/BtnDouble");
                G.Until(() => G.Visible("ChangeDouble/BtnConfirm"), "the multiplier");
                G.Click("ChangeDouble/BtnAdd");
                G.Click("ChangeDouble/BtnConfirm");
                G.Until(() => TeamModel.Instance.MyTeamInfo.ttlTimes == i + 2, "the team's multiplier");
            }
            StartTeamRun(peer, member);
            return peer;
        }

        /// <summary>The leader starts the team's run; the member's client follows it into the room.</summary>
        static void StartTeamRun(Peer peer, string member)
        {
            // Enough stamina: no question before the countdown.
            G.Click("MyTeam/BtnReady");

            // The other player's client: its data, then the team's fight room.
            SCRandomRepCountdown countdown = peer.Wait<SCRandomRepCountdown>();
            // A member's client sends its data a second into the countdown.
            G.Until(() => Text("TeamCountDown/Num") == "9", "the countdown");
            peer.Send(new CSTeamMemberUpdateData());
            peer.EnterFight(countdown.connIP, countdown.connPort, "PVE_" + TeamModel.Instance.MyTeamInfo.roomKey, TeamModel.Instance.GetAllMemberId());
            // The teammate's loading progress reaches the player's loading screen through the room.
            G.Until(() => Loading(member) == "1%", "the teammate's loading row", 6000);
            peer.SendUdp(new CSFightLoading { progress = 40 });
            G.Until(() => Loading(member) == "40%", "the teammate's progress");
            peer.SendUdp(new CSFightStart());
            G.Until(() => InRoom(0), "the first room", 6000);
            // The room's monsters are all down (none stand in the empty scene): the room is cleared.
            G.Until(() => StageObject.Instance.Status == StageStatus.Victory && RepModule.Instance.isRandomRepOver(0), "the first room cleared");
            peer.Send(new CSRandomRepEnter());
            peer.Wait<SCRandomRepInfo>();
        }

        [Fact]
        public void ATeamLeavesARunThroughThePauseAndTheNextRunLoads()
        {
            Peer peer = EnterTeamRun("Foxes", "foxScout");
            // Both leave the run (the member's client as the pause does); the team stands again.
            long act = ServerMoney(EMoney.Act);
            G.Click("Gameplay/BtnExit");
            G.Until(() => G.Visible("GamePause/BtnLeave"), "the pause window");
            G.Click("GamePause/BtnLeave");
            G.Until(() => InCamp() && !SceneModule.Instance.IsInRepMap, "out of the run");
            Assert.Null(RepModule.Instance.randomRepInfo);
            peer.Send(new CSInstLeave());
            peer.Wait<SCStageSwitch>();
            GearTests.OpenFunction(EMod.KTeam);
            G.Until(() => G.Visible("MyTeam/BtnReady"), "the team window");
            peer.Send(new CSTeamMemberStatusChange { status = EMemberStatus.EMemberStatus_Ready });
            G.Until(() => G.Visible("MyTeam/Players/P1/Has/Ready"), "the member's ready mark");

            // The next run gets a new fight room of the team's key, loads and costs its stamina once.
            StartTeamRun(peer, "foxScout");
            G.Until(() => G.Visible("RepOver/BtnEnsure"), "the second run's result");
            Assert.Equal(act - 10, ServerMoney(EMoney.Act));
            G.Until(() => Host.Find("RepOver/BtnEnsure").GetComponent<Button>().enabled, "the result's OK", 300);
            G.Click("RepOver/BtnEnsure");
            G.Until(() => InCamp() && !SceneModule.Instance.IsInRepMap, "the camp");
            LeaveCamp();
        }

        [Fact]
        public void ATeamClearsTheRandomDungeonAndIsPaidItsReward()
        {
            // The leader's multiplier 1: a run for two (RandomRep 1: one room, 100 coins a run),
            // and RandomRepTimesCostGold 10 paid on entering it.
            SetMoney(100, 100);
            long coin = CommonUtils.GetMoney(EMoney.Coin);
            Peer peer = EnterTeamRun("Bears", "bearScout", 1);
            G.Until(() => CommonUtils.GetMoney(EMoney.Gold) == 90, "the multiplier's gold");
            Assert.Equal(90, ServerMoney(EMoney.Gold));
            // The room cleared ends the run: the result lists the reward, which the server has
            // paid, and lets the player close it.
            G.Until(() => Text("RepOver/AutoDecompose/Shell") == "+200", "the result's reward");
            G.Until(() => Host.Find("RepOver/BtnEnsure").GetComponent<Button>().enabled, "the result's OK", 300);
            Assert.Equal(coin + 200, PlayerModel.Instance.humanInfo.money.Coin);
            Assert.Equal(coin + 200, ServerMoney(EMoney.Coin));
            G.Click("RepOver/BtnEnsure");
            G.Until(() => InCamp() && !SceneModule.Instance.IsInRepMap, "the camp");
            // The team stands again, its run over.
            Assert.True(TeamModel.Instance.hasTeam);
            Assert.False(G.Visible("WaitFightReconnect"));
            LeaveCamp();
        }

        /// <summary>The text of the player's own line in the chat's recruit channel, or null.</summary>
        static string MyRecruitLine()
        {
            GameObject list = Host.Find("Chat/Windows/Main/Channels/Recruit/List");
            for (int i = 0; list != null && i < list.transform.childCount; i++)
            {
                string mine = Text("Chat/Windows/Main/Channels/Recruit/List/" + list.transform.GetChild(i).name + "/My/Bg/Text");
                if (mine != null) return mine;
            }
            return null;
        }

        [Fact]
        public void TheSeatsWorldInvitePostsTheTeamsLine()
        {
            Peer peer = new Peer("owlScout");
            OpenTeamList();
            G.Click("TeamList/BtnCreate");
            G.Until(() => G.Visible("CreateTeam/Team/BtnCreate"), "the create window");
            G.Type("CreateTeam/Team/Name", "Owls");
            G.Click("CreateTeam/Team/BtnCreate");
            G.Until(() => Text("MyTeam/Info/Name") == "Owls", "the team window");
            // The seats take taps from their first frame on (UiPlayerInfo.Start).
            Host.Frames(1);
            G.Click("MyTeam/Players/P1/BtnBg");
            G.Until(() => G.Visible("MyTeam/Players/P1/Invite/BtnWorld"), "the empty seat's invites");
            G.Click("MyTeam/Players/P1/Invite/BtnWorld");
            // The line names the camp (2), the team's random dungeon (1), the team and its activity (3).
            string line = "&|15509|2|1|" + TeamModel.Instance.MyTeamInfo.teamID + "|3";
            peer.Wait<SCChat>(c => c.chats.Exists(x => x.type == EChannel.ChannelRecruit && x.content == line));
            // The leader's own chat shows it too.
            G.Click("Chat/Last/BtnOpen");
            G.Click("Chat/Windows/Main/Pages/Recruit/Btn");
            G.Until(() => ChatModel.Instance.RecruitChats.Exists(c => c.content == line) && MyRecruitLine() == "随机地下城招募队友,点击加入", "the leader's line");
            G.Click("Chat/Windows/Main/BtnClose");
            LeaveCamp();
        }

        /// <summary>The town's daily row of that name, or null.</summary>
        internal static string DailyRow(string name)
        {
            for (int i = 0; G.Visible("MainTown/Widgets/Daily/List/Item" + i); i++)
            {
                if (Text("MainTown/Widgets/Daily/List/Item" + i + "/Name") == name) return "MainTown/Widgets/Daily/List/Item" + i;
            }
            return null;
        }

        [Fact]
        public void StaminaIsBoughtForGoldFromTheDailyRow()
        {
            // From 1 to 4 stamina the daily row of the random dungeon offers the purchase
            // (RandomRepActBuyCostGold: 50 gold the first of the day, RandomRepActBuyValue 50).
            SetMoney(60, 3);
            string row = null;
            G.Until(() => (row = DailyRow(ConfDailymatter.Get(4).name)) != null, "the daily row to buy stamina");
            G.Click(row);
            G.Until(() => G.Visible("DialogBuy/Box/BtnConfirm"), "the purchase dialog");
            Assert.Equal("50", Text("DialogBuy/Box/Gold"));
            G.Click("DialogBuy/Box/BtnConfirm");
            G.Until(() => CommonUtils.GetMoney(EMoney.Act) == 53 && CommonUtils.GetMoney(EMoney.Gold) == 10, "the stamina bought");
            // The dialog comes back with the next price; 10 gold is too little for it.
            G.Until(() => G.Visible("DialogBuy/Box/BtnConfirm") && Text("DialogBuy/Box/Gold") == "100", "the next price");
            G.Click("DialogBuy/Box/BtnConfirm");
            G.Until(() => Tip() == SysMsgManager.GetMsg(5002), "the want-of-gold tip");
            Assert.Equal(53, CommonUtils.GetMoney(EMoney.Act));
            if (G.Visible("DialogBuy/Box/BtnCancel")) G.Click("DialogBuy/Box/BtnCancel");
        }

        [Fact]
        public void AMemberUpdateFinishedWithTheFightLinkDownTipsInsteadOfWaiting()
        {
            SetMoney(-1, 100);
            Peer peer = LeadATeamWithAReadyMember("Hares", "hareScout");
            G.Click("MyTeam/BtnReady");
            G.Until(() => Text("TeamCountDown/Num") == "9", "the countdown");
            // The fight link drops in the countdown, before the member's data comes.
            ConnectAPI.DisconnectUdp();
            peer.Send(new CSTeamMemberUpdateData());
            G.Until(() => !G.Visible("TeamCountDown") && !G.Visible("Wait") && Tip() == SysMsgManager.GetMsg(15024), "the fight server tip");
            Assert.False(SceneModule.Instance.IsInRepMap);
            LeaveCamp();
        }
    }
}
