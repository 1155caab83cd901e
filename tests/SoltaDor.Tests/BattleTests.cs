using System.Linq;
using UnityEngine;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>
    /// Dungeons and fights: the local test battle from the town, its HUD and skill buttons, pause, death and revive,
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
            Assert.Null(Host.Drag("Gameplay/Battle/Skills/HorseNormalSkill", 0, 0, 10));
            m_game.Click("Gameplay/Battle/Skills/WeaponSkill");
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
    
        /// <summary>The cloak's skill goes into the deploy in force (the attribute panel), which the fight takes up.</summary>
        void DeployTheCloakSkill()
        {
            ToTown();
            if (PlayerModel.Instance.GetDeploy().skillSn.Contains(ConfCloakTransform.Get(MedalModel.Instance.CloakInfo.sn).skillSn)) return;
            GearTests.OpenFunction(msg.EMod.ModHumanProp);
            m_game.Until(() => m_game.Visible("PlayerAttr/tglSetup"), "the attribute panel");
            m_game.Toggle("PlayerAttr/tglSetup");
            m_game.Click("PlayerAttr/btnSkill1");
            m_game.Until(() => m_game.Visible("SelectSkill/lstAllSkills/Item0/btnItem"), "the skill list");
            m_game.Click("SelectSkill/lstAllSkills/Item0/btnItem");
            m_game.Until(() => !m_game.Visible("SelectSkill") && m_game.Visible("PlayerAttr/imgSkill1"), "the skill in slot 1");
            m_game.Click("PlayerAttr/btnSave");
            m_game.Until(() => !m_game.Visible("PlayerAttr/btnSave"), "the deploy saved");
            m_game.Click("PlayerAttr/m_closeBtn");
        }

        [Fact]
        public void SelfSkillsFromTheirButtonsHealBuffSummonShootAndStirEnergy()
        {
            DeployTheCloakSkill();
            EnterTestBattle(TimeModeRep);
            PlayerObject player = (PlayerObject)StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID);
            UnitPropertyProxy.AddHp(player, null, -player.Prop.GetProp("HpMax") * 9 / 10);
            int hurt = player.Prop.m_hpCur;

            // The mounted weapon's ancient skill (1002) aims at the caster: heal, buff, blood ball, summon.
            m_game.Click("Gameplay/Battle/Skills/AncientSkill");
            m_game.Until(() => player.BloodBallList.Count == 1, "the blood balls");
            // Their effect (effect.bundle's BloodBall) is loaded and bound to the caster.
            m_game.Until(() => UnityEngine.Object.FindObjectsOfType<UnityEngine.Transform>().Any(t => t.name.StartsWith("BloodBall")), "the blood balls' effect");
            Assert.Equal(hurt + 500, player.Prop.m_hpCur);
            Assert.Equal(2, player.BloodBallList[0].Num);
            Assert.True(player.Buffs.ContainsKey(ConfSkillBuff.Get(1002, 1).type));
            Assert.True(player.Buffs.ContainsKey(ConfSkillBuff.Get(1002, 2).type));
            Assert.True(m_game.Visible("Gameplay/Battle/Buffs/Item1"));
            MonsterObject helper = StageObject.Instance.WorldObjectList.OfType<MonsterObject>().Single(m => m.Master == player);
            Assert.Equal(player.TeamBundleId, helper.TeamBundleId);

            // The shift skill (1003) shoots an arrow and leaves a burning spot.
            m_game.Until(() => player.CurSkill == null, "the cast to end");
            m_game.Click("Gameplay/Battle/Skills/ShiftSkill");
            m_game.Until(() => StageObject.Instance.WorldObjectList.OfType<BulletObject>().Any()
                && StageObject.Instance.WorldObjectList.OfType<DotObject>().Any(), "the arrow and the fire");

            // The deployed cloak skill (1004) on the mount's special button fills the ancient energy, once.
            m_game.Until(() => player.CurSkill == null, "the cast to end");
            m_game.Click("Gameplay/Battle/Skills/HorseSpecialSkill");
            m_game.Until(() => player.Prop.m_ancientEnergy == 50, "the ancient energy");
            Assert.Equal("50/" + GlobalParamConfig.maxAncientEnergy, Host.Find("Gameplay/Battle/AncientEnergy/Label").GetComponent<UnityEngine.UI.Text>().text);
            m_game.Until(() => Host.Find("Gameplay/Battle/Skills/HorseSpecialSkill/Num").GetComponent<UnityEngine.UI.Text>().text == "0", "no use left");
        }

        [Fact]
        public void AnAncientSkillCoolsDownAfterItsCast()
        {
            EnterTestBattle(TimeModeRep);
            PlayerObject player = (PlayerObject)StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID);
            EnergySkillButton button = Host.Find("Gameplay/Battle/Skills/AncientSkill").GetComponent<EnergySkillButton>();
            m_game.Click("Gameplay/Battle/Skills/AncientSkill");
            m_game.Until(() => player.BloodBallList.Count == 1 && player.CurSkill == null, "the cast");
            Assert.False(button.IsButtonUsable);
            Assert.True(m_game.Visible("Gameplay/Battle/Skills/AncientSkill/Cd"));
            // A press while it cools down casts nothing, and even a direct use is refused.
            m_game.Click("Gameplay/Battle/Skills/AncientSkill");
            Host.Frames(10);
            Assert.Null(player.CurSkill);
            Assert.False(player.UseSkill(1002, player));
            Assert.Equal(2, player.BloodBallList[0].Num);
        }
    }
}
