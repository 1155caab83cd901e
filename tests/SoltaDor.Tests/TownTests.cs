extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
            Assert.Equal("275", Text("MainTown/Head/FightVal"));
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

        // ---- the stand-in server's rules, spoken to by raw clients ----

        static server::GameServer.Server s_server;
        static int s_port;

        static server::GameServer.Server Server()
        {
            if (s_server != null) return s_server;
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            s_port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            TcpListener c = new TcpListener(IPAddress.Loopback, 0);
            c.Start();
            int center = ((IPEndPoint)c.LocalEndpoint).Port;
            c.Stop();
            return s_server = server::GameServer.Server.Start(center, s_port);
        }

        /// <summary>A new role logged in on its own TCP link.</summary>
        sealed class Client
        {
            public readonly long Id;
            public readonly List<msg_base> Got = new List<msg_base>();
            readonly TcpClient m_tcp;
            readonly BinaryReader m_reader;

            public Client(string name)
            {
                var players = Server().Players;
                lock (players.Lock)
                {
                    Id = players.CreateRole(players.GetOrCreateAccount("town-" + name), name, 1, 1, 1, 1).Id;
                }
                m_tcp = new TcpClient();
                m_tcp.Connect(IPAddress.Loopback, s_port);
                m_reader = new BinaryReader(m_tcp.GetStream());
                Send(new CSLogin { humanId = Id });
            }

            public void Send(msg_base m)
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter w = new BinaryWriter(ms);
                w.Write(0);
                w.Write(m._msgid());
                ProtoBuf.Serializer.NonGeneric.Serialize(ms, m);
                byte[] frame = ms.ToArray();
                BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), frame.Length - 4);
                m_tcp.GetStream().Write(frame, 0, frame.Length);
            }

            /// <summary>Reads until a message of type T comes; the ones read before it stay in Got.</summary>
            public T Wait<T>() where T : msg_base
            {
                msg_base got = null;
                G.Until(() =>
                {
                    while (m_tcp.Available > 0)
                    {
                        int len = m_reader.ReadInt32();
                        int id = m_reader.ReadInt32();
                        msg_base m = MsgParser.Parse(id, new MemoryStream(m_reader.ReadBytes(len - 4)));
                        if (m is T) { got = m; return true; }
                        Got.Add(m);
                    }
                    return false;
                }, typeof(T).Name);
                return (T)got;
            }

            /// <summary>Into that stage as the game does: switch, then enter.</summary>
            public void EnterStage(int stageSn)
            {
                Send(new CSStageSwitch { stageSn = stageSn });
                Wait<SCStageSwitch>();
                Send(new CSStageEnter());
                Wait<SCStageEnterEnd>();
            }

            public void Close()
            {
                m_tcp.Close();
            }
        }

        [Fact]
        public void PlayersInTheHarborSeeEachOtherComeMoveAndGo()
        {
            Client a = new Client("Anna"), b = new Client("Bert");
            a.Wait<SCStageSwitch>();
            b.Wait<SCStageSwitch>();
            a.EnterStage(15);
            b.EnterStage(15);
            Assert.Contains(b.Wait<SCStageHumanAppear>().dStageHuman, h => h.id == a.Id && h.name == "Anna");
            Assert.Contains(a.Wait<SCStageHumanAppear>().dStageHuman, h => h.id == b.Id);

            b.Send(new CSStageMove { dStageMove = new DStageMove { pos = new DVector2 { x = 120, y = 340 }, dir = new DVector2 { x = 0, y = 100 }, isStop = false } });
            SCStageMove move = a.Wait<SCStageMove>();
            Assert.Equal(b.Id, move.id);
            Assert.Equal(340, move.dStageMove[0].pos.y);

            // Back in the main town (not a public scene) nobody is shown or moved.
            b.EnterStage(1);
            Assert.Contains(b.Id, a.Wait<SCStageHumanDisappear>().id);
            a.EnterStage(1);
            b.Send(new CSStageMove { dStageMove = new DStageMove { pos = new DVector2(), dir = new DVector2(), isStop = true } });
            b.Send(new CSQuestMappingRepSn());
            b.Wait<SCQuestMappingRepSn>();
            a.Send(new CSQuestMappingRepSn());
            a.Wait<SCQuestMappingRepSn>();
            Assert.DoesNotContain(a.Got, m => m is SCStageMove || m is SCStageHumanAppear);
            a.Close();
            b.Close();
        }

        [Fact]
        public void QuestsFinishOnlyWhenOfferedAndEnterTheirInstance()
        {
            Client c = new Client("Cora");
            Assert.Equal(250, c.Wait<SCInitData>().human.combat);
            Assert.Equal(1, c.Wait<SCQuestInfo>().dQuestInfo[0].questSn);
            c.Wait<SCStageSwitch>();

            // Quest 2 is not on offer yet: nothing changes.
            c.Send(new CSQuestFinish { questSn = 2 });
            SCQuestInfo same = c.Wait<SCQuestInfo>();
            Assert.Equal(new[] { 1 }, same.dQuestInfo.ConvertAll(q => q.questSn));
            Assert.DoesNotContain(c.Got, m => m is SCMoneyInfoChange);

            // A quest that needs no instance has none to enter.
            c.Send(new CSInstEnter { questSn = 1 });
            c.Wait<SCStageSwitch>();

            c.Send(new CSQuestFinish { questSn = 1 });
            SCMoneyInfoChange money = c.Wait<SCMoneyInfoChange>();
            Assert.Equal(100, money.money.Coin);
            Assert.Equal(50, money.money.Exp);    // 150 earned, 100 spent on level 2
            Assert.Equal(2, c.Wait<SCLevelChange>().level);
            Assert.Contains(c.Wait<SCModUnlock>().snList, m => m.sn == 15 && m.order == 1);
            Assert.Equal(275, c.Wait<SCPropInfoChange>().combat);
            DQuestInfo next = c.Wait<SCQuestInfo>().dQuestInfo[0];
            Assert.Equal(2, next.questSn);
            Assert.Equal(1, next.repSn);
            Assert.True(next.combatPunishParam > 0);

            c.Send(new CSQuestMappingRepSn { questSn = { 1, 2 } });
            var mapped = c.Wait<SCQuestMappingRepSn>().dQuestToRepSn;
            Assert.Single(mapped);
            Assert.Equal(1, mapped[0].repSn);

            c.Send(new CSInstEnter { questSn = 2 });
            Assert.Equal(1, c.Wait<SCInstEnterEnd>().repSn);
            c.Close();
        }

        [Fact]
        public void PromotionNeedsTheTierLevelAndMovesThePlayerOn()
        {
            Client d = new Client("Dora");
            d.Wait<SCQuestInfo>();
            d.Send(new CSQuestPromote());
            Assert.Equal(67, d.Wait<SCQuestPromoteResult>().resultCode);

            d.Send(new CSQuestFinish { questSn = 1 });
            d.Wait<SCLevelChange>();
            d.Send(new CSQuestPromote());
            Assert.Equal(0, d.Wait<SCQuestPromoteResult>().resultCode);
            SCQuestPromoteAutoResult moved = d.Wait<SCQuestPromoteAutoResult>();
            Assert.Equal(0, moved.resultCode);
            Assert.Equal(s_port, moved.port);

            // Logged in again (where the result points), the role is of the next tier; its gate
            // (level 3) is not met yet.
            d.Send(new CSLogin { humanId = d.Id });
            Assert.Equal(2, d.Wait<SCInitData>().human.tierId);
            d.Send(new CSQuestPromote());
            Assert.Equal(67, d.Wait<SCQuestPromoteResult>().resultCode);
            d.Close();
        }
    }
}
