extern alias server;
using System;
using System.Linq;
using msg;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>
    /// The Social area's ways through the town: an NPC is tapped (the host's click on its object),
    /// the player walks there and the interaction button is tapped.
    /// </summary>
    static class Town
    {
        public static SceneBaseModule MainTown()
        {
            return (SceneBaseModule)typeof(SceneModule).Assembly.GetType("SoltaDor.MainTownModule").GetField("Instance").GetValue(null);
        }

        /// <summary>From any state to the town with no window open over it.</summary>
        public static void Enter()
        {
            Game g = Game.Instance;
            g.EnterTown();
            foreach (GameObject p in Host.VisiblePanels())
            {
                BasePanel panel = p.GetComponent<BasePanel>();
                if (panel != null && panel.GetType().Name != "MainTownPanel" && !(panel is ChatSystemPanel)) PanelManager.Instance.Close(panel.GetType());
            }
        }

        public static void TalkTo(int npcSn)
        {
            Game g = Game.Instance;
            Enter();
            NPCTownEntity npc = null;
            g.Until(() => (npc = MainTown().NpcList.Values.FirstOrDefault(n => n.CfgNPC.sn == npcSn && n.gameObject != null && n.gameObject.GetComponentInChildren<NpcInteraction>() != null)) != null, "npc " + npcSn);
            npc.gameObject.GetComponentInChildren<NpcInteraction>().SendMessage("OnMouseUpAsButton");
            g.Until(() => (MainTown().Player.Position - npc.NpcPosition).magnitude < npc.CfgNPC.interactiveRange, "the walk to npc " + npcSn + " at " + npc.NpcPosition + " from " + MainTown().Player.Position);
            g.Until(() => g.Visible("MainTown/Interaction"), "the interaction button of npc " + npcSn);
            Host.Frames(2);
            g.Click("MainTown/Interaction");
        }

        /// <summary>The test role on the server, to set up its state.</summary>
        public static server::GameServer.Role Role()
        {
            var players = Game.Instance.Server.Players;
            lock (players.Lock)
            {
                return players.AllRoles().First(r => r.Name == Game.TestRole);
            }
        }

        /// <summary>Gives the test role gold on the server and logs in again so the client holds it.</summary>
        public static void GiveGold(long gold)
        {
            Game.Instance.EnterTown();
            Role().Money[(int)EMoney.Gold] = gold;
            Game.Instance.ToLoginWindow();
            Game.Instance.EnterTown();
        }
    }

    public class LotteryTests
    {
        static void Press(string path)
        {
            GameObject go = Host.Find(path);
            Assert.NotNull(go);
            UIEvents e = go.GetComponent<UIEvents>();
            e.OnPointerDown(new PointerEventData(EventSystem.current));
            e.OnPointerUp(new PointerEventData(EventSystem.current));
        }

        [Fact]
        public void DailyDrawThenPick()
        {
            Game g = Game.Instance;
            Town.GiveGold(100);
            Town.TalkTo(GlobalParamConfig.lotteryNpcSn[0]);
            g.Until(() => g.Visible("DayLottery/BtnGet"), "the daily lottery");
            g.Until(() => LotteryModel.Instance.HasInfo(), "the daily results");
            Press("DayLottery/BtnGet");
            g.Until(() => Town.Role().DailyRecord.Count == 1, "the draw on the server");
            Assert.Equal(90, Town.Role().Money[(int)EMoney.Gold]);
            g.Until(() => CommonUtils.GetMoney(EMoney.Gold) == 90, "the gold shown");
            g.Click("DayLottery/BtnPick");
            g.Until(() => Town.Role().DailyRecord.Count == 0 && LotteryModel.Instance.DropCount == 0, "the pick-up");
        }
            [Fact]
        public void RankNpcListsTheCombatBoard()
        {
            Game g = Game.Instance;
            Town.TalkTo(11);
            g.Until(() => g.Visible("GameRank/m_list/Item0/labName"), "the combat board");
            // The test role's own row carries the rank shown as its own.
            Transform row = Host.Find("GameRank/m_list").transform.Cast<Transform>()
                .First(t => t.gameObject.activeSelf && t.Find("labName").GetComponent<Text>().text == Game.TestRole);
            Assert.Equal(Host.Find("GameRank/m_myRank").GetComponent<Text>().text, row.Find("labRank").GetComponent<Text>().text);
        }
    }
}
