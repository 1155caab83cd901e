using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using msg;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniCore;
using Utils;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>
    /// The town: quests handed in at an NPC, walking to the boatman and sailing to the harbor,
    /// and the stand-in server's rules for stages, quests and promotion (spoken to by raw clients).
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

        /// <summary>Steps beside that NPC of the current scene and taps the interaction button.</summary>
        static void TalkTo(int npcSn)
        {
            G.Until(() => Scene.Player != null && Scene.Player.gameObject != null && Scene.GetNpc(npcSn) != null, "NPC " + npcSn);
            Vector3 pos = Scene.GetNpc(npcSn).NpcPosition;
            Scene.Player.SetPosition(pos + new Vector3(0, 0, 0.5f), false);
            // The town finds the nearest NPC on the next frame.
            Host.Frames(2);
            G.Until(() => G.Visible("MainTown/Interaction"), "the interaction button");
            G.Click("MainTown/Interaction");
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
                    if (G.Visible("MainTown/BtnBackTown")) G.Click("MainTown/BtnBackTown");
                    return false;
                }
                return Scene.Enable && Scene.Player != null;
            }, "a town or public scene");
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
            // The server's quest list ends the errand: its rewards again, then the level-up.
            G.Until(() => G.Visible("TaskOver/BtnClose") && Host.Find("TaskOver/BtnClose").GetComponent<Button>().enabled, "the finished quest");
            Assert.Equal(ConfQuest.Get(1).name, Text("TaskOver/Bg/Title"));
            G.Click("TaskOver/BtnClose");
            G.Until(() => G.Visible("LevelUp"), "the level-up pop-up");
            Assert.Equal("2", Text("MainTown/Head/Level"));
            // The combat pop-up waits for the level-up one to close.
            G.Until(() => G.Visible("FightValUp"), "the combat pop-up");
            // Level 2's props (LevelUp) raise the combat of the role's props.
            Assert.True(PlayerModel.Instance.humanInfo.combat > combat);
            Assert.Equal(PlayerModel.Instance.humanInfo.combat.ToString(), Text("MainTown/Head/FightVal"));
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
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("FightValUp") && !G.Visible("TaskOver"), "the pop-ups to close");
            TalkTo(1);
            G.Until(() => G.Visible("Story/BtnAll"), "the Elder's story");
            G.Until(() => Text("Story/Dialogue/Npc/BG/Content") == ConfStory.Get(1).content, "the Elder's line");
            Assert.Equal(ConfNpc.Get(1).name, Text("Story/Dialogue/Npc/BG/Name"));
            // A tap on the last line ends the story and gives the town back.
            G.Until(() =>
            {
                if (G.Visible("Story/BtnAll")) G.Click("Story/BtnAll");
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
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("FightValUp") && !G.Visible("TaskOver") && !G.Visible("ShowAward"), "the pop-ups to close");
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
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("FightValUp") && !G.Visible("TaskOver") && !G.Visible("ShowAward"), "the pop-ups to close");
            // The town's own daily list shows the main quest too.
            G.Until(() => Host.Find("MainTown/Daily/List").GetComponent<UIList>().GetItem(0) != null, "the town's daily list");
            // The main quest's row draws the event and the quest it leads to.
            int row = 0;
            while (G.Visible("MainTown/Daily/List/Item" + row) && Text("MainTown/Daily/List/Item" + row + "/Name") != ConfDailymatter.Get(1).name) row++;
            Assert.True(G.Visible("MainTown/Daily/List/Item" + row), "the main quest in the town's daily list");
            Assert.Contains(ConfQuest.Get(PlayerModel.Instance.TaskiD).name, Text("MainTown/Daily/List/Item" + row + "/Content1"));
            Town.Player.SetPosition(new Vector3(0, 0, 0.5f), false);
            G.Click("MainTown/Daily/BtnOpen");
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
            G.Until(() => !G.Visible("LevelUp") && !G.Visible("FightValUp") && !G.Visible("TaskOver") && !G.Visible("ShowAward"), "the pop-ups to close");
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
            G.Until(() => Town.Player != null && Town.Player.gameObject != null, "the player");
            Town.Player.SetPosition(new Vector3(0, 0, 0.5f), false);
            // The joystick pushed up walks the player north, to the boatman at (0, 0, 4).
            Joystick pad = Host.Find("MainTown/Joystick").GetComponent<Joystick>();
            pad.OnPointerDown(new PointerEventData(EventSystem.current) { position = Vector2.zero });
            pad.OnDrag(new PointerEventData(EventSystem.current) { position = new Vector2(0, 100) });
            G.Until(() => Town.Player.Position.z > 3f, "walking to the boatman");
            pad.OnPointerUp(new PointerEventData(EventSystem.current));
            G.Until(() => G.Visible("MainTown/Interaction"), "the interaction button");

            if (PlayerModel.Instance.humanInfo.level < 2)
            {
                // The harbor's function opens at level 2: a locked one shows its description.
                G.Click("MainTown/Interaction");
                G.Until(() => G.Visible("FunctionDesc"), "the locked function's description");
                Assert.Equal(ConfFunction.Get(15, 1).name, Text("FunctionDesc/Name"));
                G.Click("FunctionDesc/BtnClose");
                HandInTheErrand();
                TalkTo(2);
            }
            else
            {
                G.Click("MainTown/Interaction");
            }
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

        [Fact]
        public void ANoviceLevelledUpToTheGateIsPromotedAndLogsInOnTheTiersServer()
        {
            // The test role made a novice again: tier 0, level 1, the Elder's errand on offer.
            G.EnterTown();
            var players = G.Server.Players;
            var role = players.AllRoles().First(r => r.Name == Game.TestRole);
            List<int> quests;
            int level;
            long exp;
            lock (players.Lock)
            {
                quests = new List<int>(role.Quests);
                level = role.Level;
                exp = role.Money[(int)EMoney.Exp];
                role.TierId = 0;
                role.Level = 1;
                role.Money[(int)EMoney.Exp] = 0;
                role.Quests = new List<int> { 1 };
            }
            G.ToLoginWindow();
            ToMainTown();
            Assert.Equal(0, PlayerModel.Instance.humanInfo.tierId);

            // The errand's level 2 meets tier 0's gate: the server promotes the role and names its
            // tier's server, where the game logs in again (a fresh login brings tier 1).
            int combat = PlayerModel.Instance.humanInfo.combat;
            TalkTo(1);
            G.Until(() => G.Visible("ShowAward/Bg/BtnConfirm"), "the quest's rewards");
            G.Click("ShowAward/Bg/BtnConfirm");
            G.Until(() => PlayerModel.Instance.humanInfo.tierId == 1 && G.Visible("MainTown/Head/Name") && !G.Visible("Wait"), "the login on the tier's server");
            Assert.Equal(1, role.TierId);
            Assert.Equal("2", Text("MainTown/Head/Level"));

            lock (players.Lock)
            {
                role.Quests = quests;
                role.Level = level;
                role.Money[(int)EMoney.Exp] = exp;
            }
            G.ToLoginWindow();
            G.EnterTown();
        }
    }
}
