extern alias server;
using System.Linq;
using Xunit;

namespace SoltaDor.Tests
{
    public class ChallengeTests
    {
        [Fact]
        public void LockedChallengeNpcOpensTheFunctionDescription()
        {
            Game g = Game.Instance;
            Town.Enter();
            Assert.False(PlayerModel.Instance.HasFun(msg.EMod.ModChallengeRep));
            Town.TalkTo(12);
            g.Until(() => g.Visible("FunctionDesc"), "the function description");
            Assert.False(g.Visible("ChallMap"));
        }
            const string Challenger = "Challenger";

        /// <summary>
        /// Logs in with an own account whose role is level 2 (set on the server, its functions
        /// unlocked again at the next login), so the shared test role stays at level 1.
        /// </summary>
        static void EnterTownAsChallenger()
        {
            Game g = Game.Instance;
            g.ToLoginWindow();
            g.Type("Login/Local/Account", "challenger");
            g.Click("Login/Local/BtnLogin");
            g.Until(() => g.Visible("RoleList/Root/Info/BtnLogin") || g.Visible("RoleList/Root/Create/BtnCreate"), "the role list");
            if (g.Visible("RoleList/Root/Create/BtnCreate"))
            {
                g.Type("RoleList/Root/Create/Name", Challenger);
                g.Click("RoleList/Root/Create/BtnCreate");
                g.Until(() => g.Visible("MainTown/Head/Name"), "the town");
                var players = g.Server.Players;
                lock (players.Lock)
                {
                    server::GameServer.Role role = players.AllRoles().First(r => r.Name == Challenger);
                    role.Level = 2;
                    role.Mods.Clear();
                    role.Quests = null;
                }
                g.ToLoginWindow();
                g.Type("Login/Local/Account", "challenger");
                g.Click("Login/Local/BtnLogin");
                g.Until(() => g.Visible("RoleList/Root/Info/BtnLogin"), "the role list");
            }
            g.Click("RoleList/Root/Info/BtnLogin");
            g.Until(() => g.Visible("MainTown/Head/Name"), "the town");
        }

        /// <summary>
        /// As the challenger, with these stars this round, from the challenge NPC into that map
        /// (slot index); returns the challenger's server role.</summary>
        static server::GameServer.Role StartMap(int[] stars, int map)
        {
            Game g = Game.Instance;
            EnterTownAsChallenger();
            server::GameServer.Role role;
            var players = g.Server.Players;
            lock (players.Lock)
            {
                role = players.AllRoles().First(r => r.Name == Challenger);
                long start, end;
                server::GameServer.Game.ChallengeRound(server::GameServer.Game.Now(), out start, out end);
                role.ChallRound = start;
                role.ChallModes[1] = stars;
            }
            Town.TalkTo(12);
            g.Until(() => g.Visible("ChallMap/m_mapItem" + map + "/m_button"), "map " + map);
            g.Click("ChallMap/m_mapItem" + map + "/m_button");
            g.Until(() => g.Visible("ChallStart/m_chall"), "the challenge start");
            g.Click("ChallStart/m_chall");
            return role;
        }

        static string Text(string path)
        {
            return Host.Find(path).GetComponent<UnityEngine.UI.Text>().text;
        }

        /// <summary>The result's stars that fly in lit (StarAni.PlayAni whitens them).</summary>
        static int LitStars()
        {
            return Enumerable.Range(0, 3).Count(i => Host.Find("ChallOver/m_stars/Star" + i + "/Image").GetComponent<UnityEngine.UI.Image>().color == UnityEngine.Color.white);
        }

        [Fact]
        public void ChallengeIsLostWhenTheClockRunsOut()
        {
            Game g = Game.Instance;
            try
            {
                // Stars on the second map open the last; rep 4's guard never comes, so its
                // 3 s clock runs out.
                server::GameServer.Role role = StartMap(new[] { 3, 3, 0 }, 2);
                g.Until(() => g.Visible("ChallOver/m_attackInfo/m_actTxt"), "the lost result");
                Assert.Equal(0, ChallengeModel.Instance.ChallOverData.star);
                Assert.Equal("挑战结束", Text("ChallOver/m_title"));
                Assert.Equal(0, LitStars());
                Assert.Equal(0, role.ChallModes[1][2]);
            }
            finally
            {
                g.ToLoginWindow();
                g.EnterTown();
            }
        }

        [Fact]
        public void FallenPlayerIsRevivedWithPartOfTheClockAndWins()
        {
            Game g = Game.Instance;
            try
            {
                // Rep 5 (second map, open once the first has stars): its 3 s clock fells the
                // player; the stage is won at 4.5 s.
                server::GameServer.Role role = StartMap(new[] { 3, 0, 0 }, 1);
                g.Until(() => g.Visible("ReLive/BtnRelive"), "the revive window", 300);
                PlayerObject player = (PlayerObject)StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID);
                Assert.True(player.IsDead);
                g.Click("ReLive/BtnRelive");
                g.Until(() => !player.IsDead && !g.Visible("ReLive"), "the revive");
                // The revive gives back only repTimeModeReviveRecoverTime (2 s) of the clock.
                int left = StageObject.Instance.GetRepModeLogic().GetTimeModeLeftTime();
                Assert.InRange(left, 1000, 2000);
                g.Until(() => g.Visible("ChallOver/m_closeBtn"), "the challenge result");
                Assert.False(player.IsDead);
                Assert.Equal(3, ChallengeModel.Instance.ChallOverData.star);
                Assert.Equal(3, role.ChallModes[1][1]);
            }
            finally
            {
                g.ToLoginWindow();
                g.EnterTown();
            }
        }

        [Fact]
        public void StarChestsAreListedAndALockedOneDescribesItsAwards()
        {
            Game g = Game.Instance;
            try
            {
                EnterTownAsChallenger();
                Town.TalkTo(12);
                g.Until(() => g.Visible("ChallMap/m_openAward"), "the challenge map");
                g.Click("ChallMap/m_openAward");
                // One row a chest of the rep's box (ChallengeRepBox 1), each with the stars it needs.
                g.Until(() => g.Visible("ChallAward/m_chestList/Item2/Chest"), "the star chests");
                for (int i = 0; i < 3; i++)
                    Assert.Equal(ConfChallengeRepBox.Get(1, i + 1).star.ToString(), Host.Find("ChallAward/m_chestList/Item" + i + "/Count").GetComponent<UnityEngine.UI.Text>().text);
                // The last needs more stars than these tests win: locked, its tap describes it.
                Assert.False(g.Visible("ChallAward/m_chestList/Item2/CanGet"));
                g.Click("ChallAward/m_chestList/Item2/Chest");
                g.Until(() => g.Visible("BoxDesc/m_title") && Host.Find("BoxDesc/m_title").GetComponent<UnityEngine.UI.Text>().text == ConfChallengeRepBox.Get(1, 3).name, "the chest's description");
            }
            finally
            {
                g.ToLoginWindow();
                g.EnterTown();
            }
        }

        [Fact]
        public void ChallengeIsWonWithStarsAgainstTheClock()
        {
            Game g = Game.Instance;
            try
            {
                EnterTownAsChallenger();
                Assert.True(PlayerModel.Instance.HasFun(msg.EMod.ModChallengeRep));
                Town.TalkTo(12);
                g.Until(() => g.Visible("ChallMap/m_mapItem0/m_button"), "the challenge map");
                g.Until(() => Text("ChallMap/m_openTxt").StartsWith("距结束"), "the round's end countdown");
                g.Click("ChallMap/m_mapItem0/m_button");
                g.Until(() => g.Visible("ChallStart/m_chall"), "the challenge start");
                // The first-clear reward: 100 coin.
                Assert.Equal("100", Text("ChallStart/m_awards0/Num"));
                g.Click("ChallStart/m_chall");
                // Rep 3 holds no monster here, so it is won at once: three stars by the clock.
                g.Until(() => g.Visible("ChallOver/m_closeBtn"), "the challenge result");
                Assert.Equal(3, ChallengeModel.Instance.ChallOverData.star);
                if (g.Visible("ChallOver/m_allitem/m_awards0"))
                    g.Click("ChallOver/m_closeBtn");
                g.Until(() => g.Visible("ChallOver/m_attackInfo/m_actTxt"), "the stars and time");
                Assert.Equal("用时", Text("ChallOver/m_attackInfo/m_actStr"));
                Assert.Equal(3, LitStars());
                g.Click("ChallOver/m_closeBtn");
                // Pause, Leave: the server's challenge ends with the instance.
                g.Click("Gameplay/BtnExit");
                g.Until(() => g.Visible("GamePause/BtnLeave"), "the pause window");
                g.Click("GamePause/BtnLeave");
                g.Until(() => g.Visible("MainTown/Head/Name"), "the town");
                lock (g.Server.Players.Lock)
                    Assert.Equal(0, g.Server.Players.AllRoles().First(r => r.Name == Challenger).ChallRepSn);
            }
            finally
            {
                g.ToLoginWindow();
                g.EnterTown();
            }
        }
    }
}
