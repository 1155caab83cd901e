/*
 * Drives the daily and weekend lotteries and the rank board by talking to NPCs in the town. The
 * server's role data is changed directly to set gold, held orbs or boxes, and the server clock is
 * shifted to pick the weekday. Town gathers the shared steps: clearing windows off the town,
 * walking to an NPC and opening its interaction, and reaching the test role on the server. Every
 * change to the role is followed by a new login so the client loads it. Tests that shift the clock
 * or spend gold put both back in finally through RestoreClock.
 */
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
            // Reads MainTownModule's public static Instance by reflection on SceneModule's
            // assembly. It is cast to SceneBaseModule, so NpcList and Player come from that base
            // type.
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
                // Every visible panel except the town's own and the chat is closed by its type, so
                // a window left open by an earlier test cannot cover the NPC or the interaction
                // button.
                if (panel != null && panel.GetType().Name != "MainTownPanel" && !(panel is ChatSystemPanel)) PanelManager.Instance.Close(panel.GetType());
            }
        }

        public static void TalkTo(int npcSn)
        {
            Game g = Game.Instance;
            Enter();
            NPCTownEntity npc = null;
            // An NPC listed without its GameObject or NpcInteraction child is passed over until
            // both exist. The lambda keeps the match in npc for the steps below.
            g.Until(() => (npc = MainTown().NpcList.Values.FirstOrDefault(n => n.CfgNPC.sn == npcSn && n.gameObject != null && n.gameObject.GetComponentInChildren<NpcInteraction>() != null)) != null, "npc " + npcSn);
            // SendMessage calls the same OnMouseUpAsButton handler a tap on the NPC would reach,
            // which starts the walk.
            npc.gameObject.GetComponentInChildren<NpcInteraction>().SendMessage("OnMouseUpAsButton");
            // Arrival means being closer than the NPC's configured interactiveRange. The message
            // carries both positions so a stuck walk shows where it stopped.
            g.Until(() => (MainTown().Player.Position - npc.NpcPosition).magnitude < npc.CfgNPC.interactiveRange, "the walk to npc " + npcSn + " at " + npc.NpcPosition + " from " + MainTown().Player.Position);
            g.Until(() => g.Visible("MainTown/Widgets/Interaction"), "the interaction button of npc " + npcSn);
            Host.Frames(2);
            g.Click("MainTown/Widgets/Interaction");
        }

        /// <summary>The test role on the server, to set up its state.</summary>
        public static server::GameServer.Role Role()
        {
            var players = Game.Instance.Server.Players;
            lock (players.Lock)
            {
                // The lookup runs under Players.Lock. First throws if no role has the test role's
                // name.
                return players.AllRoles().First(r => r.Name == Game.TestRole);
            }
        }

        /// <summary>Gives the test role gold on the server and logs in again so the client holds it.</summary>
        public static void GiveGold(long gold)
        {
            Game.Instance.EnterTown();
            Role().Money[(int)EMoney.Gold] = gold;
            Game.Instance.ToLoginWindow();
            // The client keeps the old amount until going back to the login window and entering
            // again reloads the role.
            Game.Instance.EnterTown();
        }
    }

    public class LotteryTests
    {
        [Fact]
        public void DailyDrawThenPick()
        {
            Game g = Game.Instance;
            Town.GiveGold(100);
            // lotteryNpcSn[0] opens the daily lottery and lotteryNpcSn[1] the weekend one, as the
            // windows waited for in these tests show.
            Town.TalkTo(GlobalParamConfig.lotteryNpcSn[0]);
            g.Until(() => g.Visible("DayLottery/BtnGet"), "the daily lottery");
            // HasInfo is also waited for, since the button can show before the daily results
            // arrive.
            g.Until(() => LotteryModel.Instance.HasInfo(), "the daily results");
            g.Click("DayLottery/BtnGet");
            g.Until(() => Town.Role().DailyRecord.Count == 1, "the draw on the server");
            // One draw takes 10 of the 100 gold. The server's figure is checked at once, while the
            // client's is awaited.
            Assert.Equal(90, Town.Role().Money[(int)EMoney.Gold]);
            g.Until(() => CommonUtils.GetMoney(EMoney.Gold) == 90, "the gold shown");
            g.Click("DayLottery/BtnPick");
            // Picking empties both the server's DailyRecord and the client's count of orbs.
            g.Until(() => Town.Role().DailyRecord.Count == 0 && LotteryModel.Instance.DropCount == 0, "the pick-up");
        }
        [Fact]
        public void DrawnGearIsPickedIntoTheBags()
        {
            Game g = Game.Instance;
            Town.Enter();
            // Orbs of a 铁剑 and a saddle (DataMaker items 101 and 201) wait from a draw.
            var role = Town.Role();
            lock (g.Server.Players.Lock)
            {
                role.DailyRecord.Clear();
                // Under the lock, the server's record is replaced with the two item ids, as if
                // they had been drawn earlier.
                role.DailyRecord.AddRange(new[] { 101, 201 });
            }
            Func<int> saddles = () => HorseModel.Instance.GetAllEquips().Where(i => i.itemSn == 201).Sum(i => i.num);
            // Counts before the pick: pieces of item 101 in the equip bag, and the summed num of
            // item 201 among horse equips.
            int pieces = EquipModel.Instance.bagEquips.Count(e => e.itemSn == 101), held = saddles();
            Town.TalkTo(GlobalParamConfig.lotteryNpcSn[0]);
            g.Until(() => g.Visible("DayLottery/BtnPick") && LotteryModel.Instance.HasInfo(), "the daily lottery");
            g.Click("DayLottery/BtnPick");
            // Each count rises by one; for example, 2 swords and 3 saddles become 3 and 4.
            g.Until(() => EquipModel.Instance.bagEquips.Count(e => e.itemSn == 101) == pieces + 1 && saddles() == held + 1, "the sword and the saddle in the bags");
        }
        [Fact]
        public void HoldingTheDrawButtonDrawsAgain()
        {
            Game g = Game.Instance;
            Town.GiveGold(1000);
            Town.TalkTo(GlobalParamConfig.lotteryNpcSn[0]);
            g.Until(() => g.Visible("DayLottery/BtnGet") && LotteryModel.Instance.HasInfo(), "the daily lottery");
            int before = Town.Role().DailyRecord.Count;
            // Drag holds the button in place for the last argument, 30. Holding keeps drawing, so
            // at least three orbs must be counted by the release.
            Assert.Null(Host.Drag("DayLottery/BtnGet", 0, 0, 30));
            Assert.True(LotteryModel.Instance.DropCount >= before + 3);
            // A SendCount of 0 means no draw is still waiting to be sent, and the server's record
            // then matches the client's orb count one for one.
            g.Until(() => LotteryModel.Instance.SendCount == 0 && Town.Role().DailyRecord.Count == LotteryModel.Instance.DropCount, "the held draws on the server");
            Assert.True(Town.Role().DailyRecord.Count >= before + 3);
            g.Click("DayLottery/BtnPick");
            g.Until(() => Town.Role().DailyRecord.Count == 0 && LotteryModel.Instance.DropCount == 0, "the pick-up");
        }

        /// <summary>
        /// Moves the servers' clock to noon (UTC) of that day of this week and logs in again, so
        /// the client holds the same time.
        /// </summary>
        static void PlayOn(DayOfWeek day)
        {
            DateTime now = DateTime.UtcNow;
            // Days since Monday: ((int)DayOfWeek + 6) % 7 maps Sunday (0) to 6 and Monday (1) to
            // 0, so the week runs from Monday to Sunday.
            DateTime monday = now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));
            DateTime target = monday.AddDays(((int)day + 6) % 7).AddHours(12);
            // Example: Wednesday 10:00 UTC now, with Saturday asked for, gives Monday plus 5 days
            // at 12:00. The shift is then 3 days 2 hours, 266,400,000 ms; an earlier day gives a
            // negative shift.
            server::GameServer.Game.ClockShift = (long)(target - now).TotalMilliseconds;
            // Logging in again makes the client take the shifted server time.
            Game.Instance.ToLoginWindow();
            Game.Instance.EnterTown();
        }

        static void RestoreClock(long gold)
        {
            server::GameServer.Game.ClockShift = 0;
            // Gold is restored along with the clock, then a new login brings the client back to
            // real time and that amount.
            Town.Role().Money[(int)EMoney.Gold] = gold;
            Game.Instance.ToLoginWindow();
            Game.Instance.EnterTown();
        }

        static Text Label(string path)
        {
            return Host.Find(path).GetComponent<Text>();
        }

        [Fact]
        public void WeekendDrawOfTenGivesBoxesAndAPlace()
        {
            Game g = Game.Instance;
            g.EnterTown();
            long gold = Town.Role().Money[(int)EMoney.Gold];
            try
            {
                // Gold is set before PlayOn so the login inside it loads exactly 100, the price of
                // ten draws shown below.
                Town.Role().Money[(int)EMoney.Gold] = 100;
                PlayOn(DayOfWeek.Saturday);
                int before = Town.Role().WeekendPrizes.Count;
                Town.TalkTo(GlobalParamConfig.lotteryNpcSn[1]);
                // A WeekSn above 0 shows the weekend data has arrived.
                g.Until(() => g.Visible("WeekLottery/Main/m_GetMain") && LotteryModel.Instance.WeekSn > 0, "the weekend lottery");
                g.Toggle("WeekLottery/Main/m_tenGet");
                Assert.Equal("100", Label("WeekLottery/Main/m_costCount").text);
                g.Click("WeekLottery/Main/m_GetMain");
                // Item9 showing means the award list holds ten entries, Item0 to Item9.
                g.Until(() => g.Visible("WeekLottery/Award/m_awardList/Item9"), "the ten boxes drawn");
                Assert.Equal(before + 10, Town.Role().WeekendPrizes.Count);
                Assert.Equal(0, Town.Role().Money[(int)EMoney.Gold]);
                g.Click("WeekLottery/Award/m_awardBgBtn");
                // New boxes follow the ones held before, so the tenth lands in slot before + 9 of
                // the chest grid.
                g.Until(() => g.Visible("WeekLottery/Main/m_chests/Item" + (before + 9) + "/m_img"), "the boxes in the chest grid");
                g.Until(() => Label("WeekLottery/Main/m_myRank").text == "1", "the own place");
                g.Click("WeekLottery/Main/m_boomRank");
                g.Until(() => g.Visible("WeekLottery/Rank/m_rankList/Item0/m_isme"), "the own row of the ranking");
                Assert.Equal(Game.TestRole, Label("WeekLottery/Rank/m_rankList/Item0/m_name").text);
                // While the weekend runs a box only shows what it holds.
                g.Click("WeekLottery/Rank/m_closeRank");
                // Slot before holds the first box of this draw.
                g.Click("WeekLottery/Main/m_chests/Item" + before);
                g.Until(() => g.Visible("BoxDesc/m_btnObj/m_boxwarnTxt"), "the box description");
                Assert.False(g.Visible("BoxDesc/m_btnObj/m_getAward"));
            }
            finally
            {
                RestoreClock(gold);
            }
        }

        [Fact]
        public void HeldBoxOpensOnAWeekday()
        {
            Game g = Game.Instance;
            g.EnterTown();
            long gold = Town.Role().Money[(int)EMoney.Gold];
            try
            {
                server::GameServer.Role role = Town.Role();
                int index = role.NextPrizeIndex++;
                // Two boxes go straight onto the server role: a grade 5 box marked new, whose
                // index is kept to find and open it, and a grade 8 box that stays held.
                role.WeekendPrizes.Add(new server::msg.DWeekendPrize { grade = 5, index = index, isNew = true });
                role.WeekendPrizes.Add(new server::msg.DWeekendPrize { grade = 8, index = role.NextPrizeIndex++ });
                // On Wednesday the draw button is hidden, as the assert below checks, and the held
                // box shows an open button.
                PlayOn(DayOfWeek.Wednesday);
                long coin = CommonUtils.GetMoney(EMoney.Coin);
                Town.TalkTo(GlobalParamConfig.lotteryNpcSn[1]);
                int row = -1;
                // The box's grid slot is its row in the client's WeekData, found by index.
                g.Until(() => g.Visible("WeekLottery/Main") && (row = LotteryModel.Instance.WeekData.FindIndex(p => p != null && p.index == index)) >= 0, "the held box");
                Assert.False(g.Visible("WeekLottery/Main/m_GetMain"));
                g.Click("WeekLottery/Main/m_chests/Item" + row);
                g.Until(() => g.Visible("BoxDesc/m_btnObj/m_getAward"), "the box description with its open button");
                // horseBoxGradeRatio 1|100000: ten coins a grade.
                Assert.Equal("x50", Label("BoxDesc/list/Item0/m_count").text);
                g.Click("BoxDesc/m_btnObj/m_getAward");
                g.Until(() => CommonUtils.GetMoney(EMoney.Coin) == coin + 50, "the chest's coins");
                // Opening takes the box off the server's list.
                Assert.DoesNotContain(role.WeekendPrizes, p => p.index == index);
                // The chest plays its clips, then the awards come in one by one and the close button shows.
                g.Until(() => g.Visible("GetAwards/m_closeBtn"), "the awards shown");
                // By the time the awards close button shows, the chest and description windows
                // have both closed.
                Assert.False(g.Visible("OpenBox"));
                Assert.False(g.Visible("BoxDesc"));
                Assert.EndsWith(" x50", Label("GetAwards/list/Item0/m_mainObj/m_text").text);
                g.Click("GetAwards/m_closeBtn");
                g.Until(() => !g.Visible("GetAwards"), "the awards closed");
                // The grid shows a grade for each box still held (the grade 8 one), none for the emptied slot.
                int held = LotteryModel.Instance.WeekData.Count(p => p != null && p.grade > 0);
                Assert.True(held > 0);
                // Only entries with a grade above 0 count as held. The grid must show exactly that
                // many grade labels and none on the slot emptied by opening.
                g.Until(() => Enumerable.Range(0, LotteryModel.Instance.WeekData.Count).Count(i => g.Visible("WeekLottery/Main/m_chests/Item" + i + "/obj1/m_quatilyTxt")) == held, "one grade a held box");
            }
            finally
            {
                // Runs even when an assert fails, so the clock and gold never stay shifted for
                // later tests.
                RestoreClock(gold);
            }
        }

            [Fact]
        public void RankNpcListsTheCombatBoard()
        {
            Game g = Game.Instance;
            // TalkTo(11) opens the rank board, as the wait for its list shows.
            Town.TalkTo(11);
            g.Until(() => g.Visible("GameRank/m_list/Item0/labName"), "the combat board");
            // The test role's own row carries the rank shown as its own.
            Transform row = Host.Find("GameRank/m_list").transform.Cast<Transform>()
                .First(t => t.gameObject.activeSelf && t.Find("labName").GetComponent<Text>().text == Game.TestRole);
            Assert.Equal(Host.Find("GameRank/m_myRank").GetComponent<Text>().text, row.Find("labRank").GetComponent<Text>().text);
        }
        [Fact]
        public void HoldReleasedWhileItsOneOrbFliesIsPaid()
        {
            Game g = Game.Instance;
            Town.GiveGold(100);
            Town.TalkTo(GlobalParamConfig.lotteryNpcSn[0]);
            g.Until(() => g.Visible("DayLottery/BtnGet") && LotteryModel.Instance.HasInfo(), "the daily lottery");
            int before = Town.Role().DailyRecord.Count;
            // Held just past the 0.1 s hold delay: one orb is drawn and still flies at the release.
            Assert.Null(Host.Drag("DayLottery/BtnGet", 0, 0, 3));
            // The single orb must land and be paid: the server records one more draw and 10 of the
            // 100 gold are taken, leaving 90.
            g.Until(() => LotteryModel.Instance.DropCount == before + 1, "the one orb landed");
            g.Until(() => Town.Role().DailyRecord.Count == before + 1, "the held draw on the server");
            g.Until(() => CommonUtils.GetMoney(EMoney.Gold) == 90, "the gold shown");
            // Checked again after the server and gold waits, so no second orb arrived late.
            Assert.Equal(before + 1, LotteryModel.Instance.DropCount);
            g.Click("DayLottery/BtnPick");
            g.Until(() => Town.Role().DailyRecord.Count == 0 && LotteryModel.Instance.DropCount == 0, "the pick-up");
        }
    }
}
