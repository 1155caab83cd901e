using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using msg;
using UnityEngine;
using UnityEngine.UI;
using UniCore;
using Utils;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>
    /// The town walked with the joystick: quests handed in at an NPC, the herald's map, the
    /// boatman's harbor, the dungeon guide's camp, the daily row's walk, the HUD's buttons and exit.
    /// </summary>
    public class TownTests
    {
        static Game G { get { return Game.Instance; } }

        static string Text(string path)
        {
            GameObject go = Host.Find(path);
            return go != null ? go.GetComponent<Text>().text : null;
        }

        static SceneBaseModule Town
        {
            // The town's module is internal to the game: reached by name.
            get { return (SceneBaseModule)typeof(SceneBaseModule).Assembly.GetType("SoltaDor.MainTownModule").GetField("Instance").GetValue(null); }
        }

        static SceneBaseModule Scene
        {
            get { return SceneModule.Instance.IsInPublicScene ? PublicSceneModule.Instance : Town; }
        }

        /// <summary>
        /// Walks to that NPC of the current scene with the joystick (pushed toward it, held about
        /// as long as the way takes), then taps the interaction button.</summary>
        static void TalkTo(int npcSn)
        {
            G.Until(() => !G.Visible("Wait") && Scene.Enable && Scene.Player != null && Scene.Player.gameObject != null && Scene.GetNpc(npcSn) != null, "NPC " + npcSn);
            NPCTownEntity npc = Scene.GetNpc(npcSn);
            for (int step = 0; step < 20; step++)
            {
                Vector3 way = npc.NpcPosition - Scene.Player.Position;
                way.y = 0;
                if (way.magnitude < 0.8f) break;
                // The town's walking speed is 6 a second, 0.2 a frame; the drag moves for 3 frames.
                int hold = Mathf.Clamp((int)((way.magnitude - 0.4f) / 0.2f) - 3, 0, 10);
                Assert.Null(Host.Drag("MainTown/Widgets/Joystick", way.normalized.x * 100, way.normalized.z * 100, hold));
            }
            Assert.True(Vector3.Distance(Scene.Player.Position, npc.NpcPosition) < 1f, "walked to NPC " + npcSn);
            G.Until(() => G.Visible("MainTown/Widgets/Interaction"), "the interaction button");
            G.Click("MainTown/Widgets/Interaction");
        }

        /// <summary>
        /// From any state to the main town's stage (where the Elder stands): out of an instance by
        /// its back button, from the harbor or the dungeon camp by the travel list's main town.</summary>
        static void ToMainTown()
        {
            G.EnterTown();
            G.Until(() =>
            {
                if (G.Visible("Wait") || SceneModule.Instance.isInLoading) return false;
                if (SceneModule.Instance.IsInRepMap)
                {
                    if (G.Visible("MainTown/Widgets/BtnBackTown")) G.Click("MainTown/Widgets/BtnBackTown");
                    return false;
                }
                return Scene.Enable && Scene.Player != null;
            }, "a town or public scene");
            WaitForFightValUpToClose();
            if (Scene.GetNpc(1) != null) return;
            TalkTo(Scene.GetNpc(3) != null ? 3 : 21);
            G.Until(() => G.Visible("Transport/List/Item0"), "the travel list");
            string town = ConfFunction.Get(30, 1).name;
            for (int i = 0; G.Visible("Transport/List/Item" + i); i++)
            {
                string name = Text("Transport/List/Item" + i + "/Text");
                if (name == town || name == ConfPublicScene.Get(1).name)
                {
                    G.Click("Transport/List/Item" + i);
                    break;
                }
            }
            G.Until(() => SceneModule.Instance.IsInMainTownMap && Town.Enable && Town.GetNpc(1) != null && Town.Player != null, "the main town");
        }

        /// <summary>
        /// The Elder's errand (quest 1, handed in at NPC 1): its rewards shown, then the level-up
        /// and combat pop-ups the server's replies open.</summary>
        static void HandInTheErrand()
        {
            int combat = PlayerModel.Instance.humanInfo.combat;
            TalkTo(1);
            G.Until(() => G.Visible("ShowAward/Bg/BtnConfirm"), "the quest's rewards");
            Assert.Equal(ConfQuest.Get(1).name, Text("ShowAward/Bg/Title"));
            Assert.Equal("100", Text("ShowAward/Bg/Awards/Award1/Num"));
            Assert.Equal(ConfItem.Get(1).name, Text("ShowAward/Bg/Awards/Award1/Bg/Name"));

            G.Click("ShowAward/Bg/BtnConfirm");
            // Level 2 meets a novice's gate: the server promotes it and the game logs in on the
            // tier's server (a role past tier 0 gets the finished quest's and level-up pop-ups).
            G.Until(() => PlayerModel.Instance.humanInfo.tierId >= 1 && !G.Visible("Wait")
                && Text("MainTown/Head/Level") == "2" && Text("MainTown/Head/FightVal") == PlayerModel.Instance.humanInfo.combat.ToString(), "the level-up");
            // The bar reads the experience against level 2's 200, once it has filled.
            float part = PlayerModel.Instance.humanInfo.money.Exp / (float)ConfLevelUp.Get(2).expUpgrade;
            G.Until(() => G.Visible("MainTown/Head/Exp") && Math.Abs(Host.Find("MainTown/Head/Exp").GetComponent<Slider>().value - part) < 0.0001f, "the experience bar");
            if (G.Visible("TaskOver/BtnClose")) G.Click("TaskOver/BtnClose");
            WaitForFightValUpToClose();
        }

        [Fact]
        public void ErrandHandedInAtTheElderPaysLevelsUpAndRaisesCombat()
        {
            ToMainTown();
            // One game a run: the walk to the boatman may have handed it in already, the same way.
            if (PlayerTaskModel.Instance.m_allTaskIds.Exists(t => t.taskid == 1))
            {
                long coin = PlayerModel.Instance.humanInfo.money.Coin;
                HandInTheErrand();
                // The errand pays 100 coin (other tests may have moved the purse before).
                Assert.Equal(coin + 100, PlayerModel.Instance.humanInfo.money.Coin);
            }
            // Quest 1 gave way to its follow-up, the forest instance; level 2 opened function 15.
            G.Until(() => PlayerTaskModel.Instance.m_allTaskIds.Exists(t => t.taskid == 2 && t.taskidRep == 1), "the next quest");
            Assert.True(PlayerModel.Instance.HasFun(EMod.ModChallengeRep));
        }

        [Fact]
        public void TheElderTellsHisStoryOnceTheErrandIsDone()
        {
            ToMainTown();
            if (PlayerTaskModel.Instance.m_allTaskIds.Exists(t => t.taskid == 1))
            {
                HandInTheErrand();
            }
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("TaskOver"), "the pop-ups to close");
            TalkTo(1);
            G.Until(() => G.Visible("Story/BtnAll"), "the Elder's story");
            G.Until(() => Text("Story/Dialogue/Npc/BG/Content") == ConfStory.Get(1).content, "the Elder's line");
            Assert.Equal(ConfNpc.Get(1).name, Text("Story/Dialogue/Npc/BG/Name"));
            // A tap on the last line ends the story and gives the town back.
            G.Until(() =>
            {
                if (G.Visible("Story/BtnAll")) Host.Click("Story/BtnAll");
                return !G.Visible("Story") && G.Visible("MainTown/Head/Name");
            }, "the story's end");
        }

        [Fact]
        public void TheHeraldsMapLeadsIntoTheForestQuest()
        {
            ToMainTown();
            if (PlayerTaskModel.Instance.m_allTaskIds.Exists(t => t.taskid == 1))
            {
                HandInTheErrand();
            }
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("TaskOver") && !G.Visible("ShowAward"), "the pop-ups to close");
            G.Until(() => PlayerTaskModel.Instance.m_allTaskIds.Exists(t => t.taskid == 2), "the forest quest");
            // The herald opens the chapter map at the quest's point.
            TalkTo(4);
            G.Until(() => G.Visible("OldMap/Map/Area1"), "the area map");
            Assert.Equal(ConfQuestChapter.Get(1).desc, Text("OldMap/Title"));
            Assert.Equal(ConfQuestPoint.Get(1).mapName, Text("OldMap/Map/Area1/Text"));
            // The story-awards tab slides out the chapter timeline at the point reached.
            G.Click("OldMap/Award");
            G.Until(() => G.Visible("GameTaskPoint/m_pointList/Item0"), "the quest timeline");
            Assert.False(G.Visible("OldMap/Esc"));
            Assert.Equal(ConfQuestChapter.Get(1).name, Text("GameTaskPoint/m_scroll/m_uiList/Item0/m_text"));
            Assert.Equal(ConfQuestPoint.Get(1).name, Text("GameTaskPoint/m_infotop"));
            Assert.Equal("100", Text("GameTaskPoint/Award/Awards/Award1/Num"));
            G.Click("GameTaskPoint/m_closepanel");
            G.Until(() => !G.Visible("GameTaskPoint") && G.Visible("OldMap/Esc"), "the timeline to slide back");
            G.Click("OldMap/Map/Area1");
            G.Until(() => G.Visible("Nodes/Task"), "the point's quest");
            Assert.Equal(ConfQuest.Get(2).name, Text("Nodes/Task/Text"));
            G.Click("Nodes/Task");
            G.Until(() => G.Visible("MainTask/Task/BtnGo"), "the quest's details");
            Assert.Equal(ConfQuest.Get(2).name, Text("MainTask/Task/Title"));
            Assert.Equal("100", Text("MainTask/Task/Awards/Award1/Num"));
            // Going ahead enters the quest's instance.
            long coin = PlayerModel.Instance.humanInfo.money.Coin;
            G.Click("MainTask/Task/BtnGo");
            G.Until(() => SceneModule.Instance.IsInRepMap && !SceneModule.Instance.isInLoading, "the forest instance");
            Assert.Equal(ConfQuest.Get(2).customId[0], SceneModule.Instance.CfgRep.sn);
            // Winning it finishes the quest: its coin is paid and it leaves the list.
            G.Until(() => G.Visible("RepOver/BtnEnsure"), "the instance's result");
            Assert.Equal(StageStatus.Victory, StageObject.Instance.Status);
            G.Until(() => !PlayerTaskModel.Instance.m_allTaskIds.Exists(t => t.taskid == 2), "the finished quest");
            // The coins its goblins drop (a pile of the Rep's average each) are listed and paid too.
            int dropped = 3 * ConfRep.Get(1).monsterDropCoinAverage;
            G.Until(() => Host.Find("RepOver/Items").GetComponentsInChildren<Text>().Any(t => t.text == "x" + dropped), "the dropped coins in the result");
            G.Until(() => PlayerModel.Instance.humanInfo.money.Coin == coin + 100 + dropped, "the quest's and the drops' coin");

            // The forest quest is offered again for the other tests (a new login brings it).
            var players = G.Server.Players;
            lock (players.Lock)
            {
                players.AllRoles().First(r => r.Name == Game.TestRole).Quests.Add(2);
            }
            G.ToLoginWindow();
            G.EnterTown();
        }

        [Fact]
        public void DailyMainQuestClosesTheWindowAndWalksToTheQuestNpc()
        {
            ToMainTown();
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("TaskOver") && !G.Visible("ShowAward"), "the pop-ups to close");
            // The town's own daily list shows the main quest too.
            G.Until(() => Host.Find("MainTown/Widgets/Daily/List").GetComponent<UIList>().GetItem(0) != null, "the town's daily list");
            // The main quest's row draws the event and the quest it leads to.
            int row = 0;
            while (G.Visible("MainTown/Widgets/Daily/List/Item" + row) && Text("MainTown/Widgets/Daily/List/Item" + row + "/Name") != ConfDailymatter.Get(1).name) row++;
            Assert.True(G.Visible("MainTown/Widgets/Daily/List/Item" + row), "the main quest in the town's daily list");
            Assert.Contains(ConfQuest.Get(PlayerModel.Instance.TaskiD).name, Text("MainTown/Widgets/Daily/List/Item" + row + "/Content1"));
            G.Click("MainTown/Widgets/Daily/BtnOpen");
            G.Until(() => G.Visible("DailyEvent/List/Item0"), "the daily window");
            // Other areas' events (a free draw...) may come first.
            int item = 0;
            while (G.Visible("DailyEvent/List/Item" + item) && Text("DailyEvent/List/Item" + item + "/Text") != ConfDailymatter.Get(1).name) item++;
            Assert.True(G.Visible("DailyEvent/List/Item" + item), "the main quest in the daily window");
            G.Click("DailyEvent/List/Item" + item);
            Assert.False(G.Visible("DailyEvent"));
            // Quests 1 and 2 both lead to the Elder (NPC 1); arriving only stops the walk, nothing is handed in.
            NPCTownEntity elder = Town.GetNpc(1);
            float range = ConfNpc.Get(1).interactiveRange;
            G.Until(() => Vector3.Distance(Town.Player.Position, elder.NpcPosition) <= range, "the walk to the Elder");
        }

        [Fact]
        public void OperatorNoticesScrollInTheTownAfterLogin()
        {
            G.EnterTown();
            G.ToLoginWindow();
            G.EnterTown();
            // The server's notices are the operator's ones (notice.json) in the game's language.
            var notices = System.Text.Json.JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "notice.json")))
                .RootElement.GetProperty(Localization.GetLocaleName());
            string first = notices[0].GetProperty("content").GetString();
            G.Until(() => G.Visible("ScrollBar") && Text("ScrollBar/Bg/Mask/Text") == first, "the scrolling notice");
            Assert.Equal(notices.GetArrayLength(), ScrollBarModel.Instance.UsingList.date.Count);
        }

        /// <summary>The other players the public scene shows (kept by the module by id).</summary>
        static System.Collections.IDictionary OthersShown
        {
            get { return (System.Collections.IDictionary)typeof(PublicSceneModule).GetField("m_dictPlayerEntity", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(PublicSceneModule.Instance); }
        }

        [Fact]
        public void AnotherPlayerInTheHarborGoesWhenItsLinkDrops()
        {
            ToMainTown();
            if (PlayerModel.Instance.humanInfo.level < 2) HandInTheErrand();
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("TaskOver") && !G.Visible("ShowAward"), "the pop-ups to close");
            TalkTo(2);
            G.Until(() => G.Visible("Transport/List/Item0"), "the boatman's destinations");
            G.Click("Transport/List/Item0");
            G.Until(() => SceneModule.Instance.IsInPublicScene && PublicSceneModule.Instance.Enable && PublicSceneModule.Instance.Player != null, "the harbor");

            // Another player, on its own link, enters the harbor and shows up.
            Peer peer = new Peer("harborPeer", r => r.StageSn = 15);
            peer.Send(new CSStageEnter());
            G.Until(() => OthersShown.Contains(peer.Id), "the other player in the harbor");
            peer.Close();
            // Its link dropped without a logout: it leaves the harbor, no ghost stays.
            G.Until(() => !OthersShown.Contains(peer.Id), "the other player gone");
        }

        [Fact]
        public void WalkToTheBoatmanSailToTheHarborAndBack()
        {
            ToMainTown();
            if (PlayerModel.Instance.humanInfo.level < 2)
            {
                // The harbor's function opens at level 2: a locked one shows its description.
                TalkTo(2);
                G.Until(() => G.Visible("FunctionDesc"), "the locked function's description");
                Assert.Equal(ConfFunction.Get(15, 1).name, Text("FunctionDesc/Name"));
                G.Click("FunctionDesc/BtnClose");
                HandInTheErrand();
            }
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("TaskOver") && !G.Visible("ShowAward"), "the pop-ups to close");
            TalkTo(2);
            G.Until(() => G.Visible("Transport/List"), "the boatman's destinations");
            Assert.Equal(ConfPublicScene.Get(15).name, Text("Transport/List/Item0/Text"));
            G.Click("Transport/List/Item0");
            G.Until(() => SceneModule.Instance.IsInPublicScene && PublicSceneModule.Instance.Enable && PublicSceneModule.Instance.Player != null, "the harbor");
            Assert.Equal(15, PublicSceneModule.Instance.CurScene.sn);

            // The harbor's boatman sails back to the main town.
            TalkTo(3);
            G.Until(() => G.Visible("Transport/List"), "the way back");
            G.Click("Transport/List/Item0");
            G.Until(() => SceneModule.Instance.IsInMainTownMap && Town.Enable && G.Visible("MainTown/Head/Name"), "the main town");
        }

        /// <summary>The combat pop-up rises and closes by itself.</summary>
        static void WaitForFightValUpToClose()
        {
            G.Until(() => !G.Visible("FightValUp"), "the combat pop-up to close");
        }

        /// <summary>Logs out to the login window and enters the town with a new account's new role.</summary>
        static void NewRole(string account, string name)
        {
            G.ToLoginWindow();
            G.Type("Login/Local/Account", account);
            G.Click("Login/Local/BtnLogin");
            G.Until(() => G.Visible("RoleList/Root/Create/BtnCreate"), "the role creation");
            G.Type("RoleList/Root/Create/Name", name);
            G.Click("RoleList/Root/Create/BtnCreate");
            G.Until(() => G.Visible("MainTown/Head/Name") && Town.Enable && Town.Player != null && Town.GetNpc(1) != null, "the town");
        }

        [Fact]
        public void AFreshNoviceTapsTheQuestRowWalksToTheElderAndIsPaidAndPromoted()
        {
            NewRole("walker", "Walker");
            // A new role is a novice (tier 0) at its map position, away from the Elder.
            Assert.Equal(0, PlayerModel.Instance.humanInfo.tierId);
            NPCTownEntity elder = Town.GetNpc(1);
            Assert.True(Vector3.Distance(Town.Player.Position, elder.NpcPosition) > ConfNpc.Get(1).interactiveRange);
            Assert.False(G.Visible("MainTown/Widgets/Interaction"));
            string row = TeamTests.DailyRow(ConfDailymatter.Get(1).name);
            Assert.Contains(ConfQuest.Get(1).name, Text(row + "/Content1"));

            // The row walks the role to the Elder, whose button shows and hands the errand in.
            G.Click(row);
            G.Until(() => G.Visible("ShowAward/Bg/BtnConfirm"), "the errand's rewards");
            Assert.True(G.Visible("MainTown/Widgets/Interaction"));
            Assert.True(Vector3.Distance(Town.Player.Position, elder.NpcPosition) <= ConfNpc.Get(1).interactiveRange);
            Assert.Equal(ConfQuest.Get(1).name, Text("ShowAward/Bg/Title"));
            G.Click("ShowAward/Bg/BtnConfirm");
            G.Until(() => PlayerModel.Instance.humanInfo.tierId == 1 && G.Visible("MainTown/Head/Name") && !G.Visible("Wait"), "the promotion's login");
            Assert.Equal("2", Text("MainTown/Head/Level"));
            G.Until(() => Text("MainTown/Head/Exp/Text") == "25.00%", "the experience bar");
            Assert.Equal(100, PlayerModel.Instance.humanInfo.money.Coin);
            G.Until(() => (row = TeamTests.DailyRow(ConfDailymatter.Get(1).name)) != null && Text(row + "/Content1").Contains(ConfQuest.Get(2).name), "the next quest in the row");
            G.ToLoginWindow();
        }

        [Fact]
        public void TheDungeonGuideLeadsAWalkingPlayerIntoTheCamp()
        {
            ToMainTown();
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("TaskOver") && !G.Visible("ShowAward"), "the pop-ups to close");
            TalkTo(21);
            G.Until(() => G.Visible("Transport/List/Item0"), "the guide's destinations");
            Assert.Equal(ConfFunction.Get(3, 1).name, Text("Transport/List/Item0/Text"));
            G.Click("Transport/List/Item0");
            G.Until(() => G.Visible("RandomRepSelect/Items/Item0"), "the random dungeons");
            G.Click("RandomRepSelect/Items/Item0");
            G.Until(() => SceneModule.Instance.IsInPublicScene && PublicSceneModule.Instance.Enable && PublicSceneModule.Instance.GetNpc(23) != null, "the camp");
            Assert.Equal(ConfRandomRep.Get(1).scenceSn, PublicSceneModule.Instance.CurScene.sn);
            ToMainTown();
        }

        [Fact]
        public void TheRandomDungeonRowEndsAtTheCampsCaptain()
        {
            TeamTests.SetMoney(-1, 100);
            ToMainTown();
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("TaskOver") && !G.Visible("ShowAward"), "the pop-ups to close");
            string row = null;
            G.Until(() => (row = TeamTests.DailyRow(ConfDailymatter.Get(3).name)) != null, "the random dungeon's row");
            // The town's guide (21) takes the role to the camp, where the row walks on to the Captain (23), not to the camp's way back (21).
            G.Click(row);
            G.Until(() => G.Visible("TeamList/BtnCreate"), "the Captain's team list");
            Assert.Equal(ConfRandomRep.Get(1).scenceSn, PublicSceneModule.Instance.CurScene.sn);
            Assert.True(Vector3.Distance(Scene.Player.Position, Scene.GetNpc(23).NpcPosition) < ConfNpc.Get(23).interactiveRange);
            Host.Frames(120);
            Assert.True(SceneModule.Instance.IsInPublicScene && !SceneModule.Instance.isInLoading, "the walk ends in the camp");
            G.Click("TeamList/BtnClose");
            ToMainTown();
        }

        [Fact]
        public void EachHudFunctionButtonOpensItsWindow()
        {
            ToMainTown();
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("TaskOver") && !G.Visible("ShowAward"), "the pop-ups to close");
            Transform bottom = Host.Find("MainTown/Fun/Bottom").transform;
            int tiles = 0;
            for (int i = 0; i < bottom.childCount; i++)
            {
                string tile = "MainTown/Fun/Bottom/Item" + i + "/Icon";
                if (!G.Visible(tile)) continue;
                tiles++;
                var before = Host.VisiblePanels().Select(Host.PanelName).ToList();
                G.Click(tile);
                GameObject opened = null;
                G.Until(() => (opened = Host.VisiblePanels().FirstOrDefault(p => !before.Contains(Host.PanelName(p)))) != null, "a window from " + tile);
                PanelManager.Instance.Close(opened.GetComponent<BasePanel>().GetType());
                G.Until(() => G.Visible("MainTown/Fun/Bottom"), "the HUD again");
            }
            Assert.True(tiles >= 5, "the HUD's function buttons");
        }

        [Fact]
        public void TheExitButtonLogsOutToTheLoginWindow()
        {
            G.EnterTown();
            G.Click("MainTown/BtnExit");
            G.Until(() => G.Visible("Login/Local/BtnLogin"), "the login window");
            Assert.False(G.Server.Players.AllRoles().First(r => r.Name == Game.TestRole).Online);
        }
    }
}
