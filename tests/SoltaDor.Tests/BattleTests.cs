using System.Linq;
using UnityEngine;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>
    /// Dungeons and fights: the local test battle from the town, its HUD, pause, death and revive,
    /// the result and the way back to the town. Rep 1 (kill all) is won at once: scenes load
    /// empty, so no zone spawns a monster. Rep 2 (time mode, 3 s) kills the player at its timeout.
    /// </summary>
    public class BattleTests
    {
        const string KillAllRep = "StageChooseRep/List/Item0";
        const string TimeModeRep = "StageChooseRep/List/Item1";

        readonly Game m_game = Game.Instance;

        /// <summary>From any state to the town: a fight is left through its pause or revive window.</summary>
        void ToTown()
        {
            m_game.Until(() =>
            {
                if (m_game.Visible("MainTown/BtnTestBattle")) return true;
                if (m_game.Visible("GamePause/BtnLeave")) Host.Click("GamePause/BtnLeave");
                else if (m_game.Visible("ReLive/BtnLeave")) Host.Click("ReLive/BtnLeave");
                else if (m_game.Visible("Gameplay/BtnExit")) Host.Click("Gameplay/BtnExit");
                else if (SceneModule.Instance == null || !SceneModule.Instance.IsInRepMap) m_game.EnterTown();
                return false;
            }, "the town");
        }

        /// <summary>The town's battle test button lists every Rep; the chosen one is entered locally.</summary>
        void EnterTestBattle(string item)
        {
            ToTown();
            m_game.Click("MainTown/BtnTestBattle");
            m_game.Until(() => m_game.Visible(item), "the stage list");
            m_game.Click(item);
            m_game.Until(() => m_game.Visible("Gameplay/BtnExit"), "the battle HUD");
        }

        [Fact]
        public void TestBattleIsWonAndLeftToTheTown()
        {
            EnterTestBattle(KillAllRep);
            Assert.Equal("Tester", Host.Find("Gameplay/Battle/PlayerInfo/Name").GetComponent<UnityEngine.UI.Text>().text);
            // SCInstEnd answers the CSInstEnd of the won stage: the rewards are listed.
            m_game.Until(() => m_game.Visible("RepOver/Items/Item0/Num"), "the result with its rewards");
            Assert.Equal(StageStatus.Victory, StageObject.Instance.Status);
            Assert.Equal("x100", Host.Find("RepOver/Items/Item0/Num").GetComponent<UnityEngine.UI.Text>().text);
            // Its button answers once the rewards are in; closing the result leaves for the town.
            m_game.Until(() => Host.Find("RepOver/BtnEnsure").GetComponent<UnityEngine.UI.Button>().enabled, "the result's button");
            m_game.Click("RepOver/BtnEnsure");
            m_game.Until(() => m_game.Visible("MainTown/BtnTestBattle"), "the town");
            Assert.True(SceneModule.Instance.IsInMainTownMap);
        }

        [Fact]
        public void SkillButtonsCastNothingWithoutATargetOrADrag()
        {
            // Scenes load empty, so no monster stands in reach: a plain press picks no target.
            EnterTestBattle(TimeModeRep);
            PlayerObject player = (PlayerObject)StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID);
            HoldSkillButton normal = Host.Find("Gameplay/Battle/Skills/HorseNormalSkill").GetComponent<HoldSkillButton>();
            normal.SimulatePointerDown();
            Host.Frames(10);
            normal.SimulatePointerUp();
            Host.Find("Gameplay/Battle/Skills/WeaponSkill").GetComponent<WeaponSkillButton>().SimulateUseSkill();
            Host.Frames(10);
            Assert.Null(player.CurSkill);
        }

        [Fact]
        public void PauseStopsTimeUntilContinued()
        {
            EnterTestBattle(TimeModeRep);
            m_game.Click("Gameplay/BtnExit");
            m_game.Until(() => m_game.Visible("GamePause/BtnContinue"), "the pause window");
            Assert.Equal(0f, Time.timeScale);
            long stageTime = StageObject.Instance.CurTime;
            Host.Frames(30);
            Assert.Equal(stageTime, StageObject.Instance.CurTime);
            m_game.Click("GamePause/BtnContinue");
            m_game.Until(() => !m_game.Visible("GamePause"), "the pause window to close");
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void HealthBottleHealsAHurtPlayerOnceAndThenCoolsDown()
        {
            EnterTestBattle(TimeModeRep);
            PlayerObject player = (PlayerObject)StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID);
            int hpMax = player.Prop.GetProp("HpMax");
            Assert.Equal(ConfRep.Get(2).healthCount, player.HealthBottleCount);
            // At full health a bottle is not drunk.
            m_game.Click("Gameplay/Battle/HealthBottle");
            Host.Frames(5);
            Assert.Equal(ConfRep.Get(2).healthCount, player.HealthBottleCount);
            // No monster stands in the empty scene, so the hurt is dealt here.
            UnitPropertyProxy.AddHp(player, null, -hpMax * 9 / 10);
            int hurt = player.Prop.m_hpCur;
            m_game.Click("Gameplay/Battle/HealthBottle");
            m_game.Until(() => player.HealthBottleCount == ConfRep.Get(2).healthCount - 1, "a bottle drunk");
            Assert.Equal(hurt + (int)(hpMax * GlobalParamConfig.healthBottleRecoverPct), player.Prop.m_hpCur);
            Assert.Equal((ConfRep.Get(2).healthCount - 1).ToString(), Host.Find("Gameplay/Battle/HealthBottle/Count").GetComponent<UnityEngine.UI.Text>().text);
            // While it cools down, a second press heals nothing.
            int healed = player.Prop.m_hpCur;
            m_game.Click("Gameplay/Battle/HealthBottle");
            Host.Frames(5);
            Assert.Equal(healed, player.Prop.m_hpCur);
            Assert.Equal(ConfRep.Get(2).healthCount - 1, player.HealthBottleCount);
        }

        [Fact]
        public void TimeModeKillsThePlayerAndReviveIsRefusedOutsideAServerInstance()
        {
            EnterTestBattle(TimeModeRep);
            // The 3 s of time mode run out: the player dies and is offered a revive.
            m_game.Until(() => m_game.Visible("ReLive/BtnRelive"), "the revive window", 300);
            PlayerObject player = (PlayerObject)StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID);
            Assert.True(player.IsDead);
            Assert.Equal(StageStatus.Running, StageObject.Instance.Status);
            // The local test battle entered no instance on the server, which refuses the revive.
            m_game.Click("ReLive/BtnRelive");
            m_game.Until(() => m_game.Visible("Tips"), "the refusal tip");
            Assert.True(m_game.Visible("ReLive/BtnRelive"));
            Assert.True(player.IsDead);
            m_game.Click("ReLive/BtnLeave");
            m_game.Until(() => m_game.Visible("MainTown/BtnTestBattle"), "the town");
        }
    }
}
