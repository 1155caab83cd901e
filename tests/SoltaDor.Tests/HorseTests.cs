extern alias server;
using msg;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>
    /// Horses and horse gear: the stable opened from the town HUD's horse tile, and the horse
    /// rules of the stand-in game server.
    /// </summary>
    public class HorseTests
    {
        static Game G { get { return Game.Instance; } }

        [Fact]
        public void StableStandsEveryHorse()
        {
            GearTests.OpenFunction(EMod.ModHorse);
            G.Until(() => G.Visible("Horse/m_closeBtn"), "the stable");
            // One model a horse (the stalls of the stable scene are not shipped).
            G.Until(() => Object.FindObjectsOfType<HorseInteraction>().Length == HorseModel.Instance.AllHorse.Count, "the horse models");
            foreach (HorseInteraction horse in Object.FindObjectsOfType<HorseInteraction>())
            {
                Assert.NotNull(HorseModel.Instance.GetHorse(horse.m_horse.horseSn));
            }
            G.Click("Horse/m_closeBtn");
            G.Until(() => !G.Visible("Horse"), "the stable to close");
        }

        /// <summary>
        /// Opens the stable and taps the label of that horse's model (a world object, by its path
        /// in the scene), which opens the horse's info window.
        /// </summary>
        static void OpenHorseInfo(int horseSn)
        {
            CloseHorsePanels();
            GearTests.OpenFunction(EMod.ModHorse);
            G.Until(() => G.Visible("Horse/m_closeBtn") && Label(horseSn) != null, "the stable with the label of horse " + horseSn);
            G.Click(Host.WorldObjects().Find(w => w.Value == Label(horseSn).gameObject).Key);
            G.Until(() => G.Visible("HorseInfo/m_closeBtn"), "the horse's info");
            Assert.Equal(ConfHorse.Get(horseSn).name, GearTests.Text("HorseInfo/txtName"));
        }

        static HorseItem Label(int horseSn)
        {
            foreach (HorseInteraction horse in Object.FindObjectsOfType<HorseInteraction>())
            {
                if (horse.m_horse.horseSn == horseSn && horse.m_horseItem != null) return horse.m_horseItem;
            }
            return null;
        }

        /// <summary>
        /// Closes the horse windows a test left open, topmost first.
        /// </summary>
        static void CloseHorsePanels()
        {
            string[] closes = { "HorseEquipPacks/m_closeBtn", "HorseSkillDesc/m_closeBtn", "HorseEquipUpgrade/m_closeBtn", "HorseEquipTips/m_closeBtn",
                "SelectHorseEquips/m_closeBtn", "HorseInfo/m_closeBtn", "Horse/m_closeBtn" };
            foreach (string close in closes)
            {
                if (G.Visible(close))
                {
                    G.Click(close);
                    G.Until(() => !G.Visible(close), close);
                }
            }
            // The stable's models drop their labels at the end of the next frame; a tap in the
            // same frame would reopen the stable on them.
            Host.Frames(2);
        }

        [Fact]
        public void ALockedHorseIsFedUntilActiveThenRidden()
        {
            // Horse 2 (DataMaker): unlocked by horse 1, 50 of 100 exp a feed, 10 coins a feed.
            GearTests.GiveMoney(EMoney.Coin, 20);
            long coins = CommonUtils.GetMoney(EMoney.Coin);
            OpenHorseInfo(2);
            Assert.Equal("0%", GearTests.Text("HorseInfo/goUnlock/txtActivePro"));
            G.Click("HorseInfo/goUnlock/btnActive");
            G.Until(() => GearTests.Text("HorseInfo/goUnlock/txtActivePro") == "50%", "half the unlock exp");
            G.Click("HorseInfo/goUnlock/btnActive");
            G.Until(() => G.Visible("HorseInfo/btnRide"), "the horse active");
            Assert.False(G.Visible("HorseInfo/goUnlock"));
            G.Until(() => CommonUtils.GetMoney(EMoney.Coin) == coins - 20, "two feeds paid");

            G.Click("HorseInfo/btnRide");
            G.Until(() => G.Visible("HorseInfo/goRided"), "the horse ridden");
            Assert.Equal(2, HorseModel.Instance.curHorse);

            // Back on horse 1, which later areas ride.
            OpenHorseInfo(1);
            G.Click("HorseInfo/btnRide");
            G.Until(() => HorseModel.Instance.curHorse == 1, "horse 1 ridden again");
            CloseHorsePanels();
        }

        [Fact]
        public void TheStablesBagListsTheHorseGearHeld()
        {
            CloseHorsePanels();
            GearTests.OpenFunction(EMod.ModHorse);
            G.Until(() => G.Visible("Horse/m_packagesBtn"), "the stable");
            G.Click("Horse/m_packagesBtn");
            G.Until(() => G.Visible("HorseEquipPacks/m_grid/Item"), "the horse gear bag");
            msg.DItem first = HorseModel.Instance.GetAllEquips()[0];
            Assert.Equal(first.num.ToString(), GearTests.Text("HorseEquipPacks/m_grid/Item/Num"));
            CloseHorsePanels();
        }

        [Fact]
        public void TheSkillWindowShowsTheHorsesLevelAndTheNext()
        {
            OpenHorseInfo(1);
            int lv = HorseModel.Instance.GetHorseSkillLv(1);
            G.Click("HorseInfo/goSkillInfo/btnSkill");
            G.Until(() => G.Visible("HorseSkillDesc/m_closeBtn"), "the skill window");
            Assert.Equal("Lv." + lv, GearTests.Text("HorseSkillDesc/txtLv"));
            Assert.Equal(ConfHorseSkill.Get(1, lv).desc, GearTests.Text("HorseSkillDesc/txtSkillDesc"));
            // Below the top grade level the next level's skill shows too.
            Assert.Equal(ConfHorseSkill.Get(1, lv + 1).desc, GearTests.Text("HorseSkillDesc/txtNextSkillDesc"));
            Assert.Equal(ConfHorseSkill.Get(ConfHorse.Get(1).passiveSkill, lv).desc, GearTests.Text("HorseSkillDesc/txtPassiveSkillDesc"));
            CloseHorsePanels();
        }

        [Fact]
        public void GearIsWornThenLevelledByFeedingSpares()
        {
            OpenHorseInfo(1);
            if (HorseModel.Instance.GetHorse(1).equip.Count == 0)
            {
                // The empty slot offers the saddles held (DataMaker: 3, quality 2).
                Assert.Equal(1, HorseModel.Instance.GetHorseSkillLv(1));
                G.Click("HorseInfo/goEquips/lstEquips1/Item0");
                G.Until(() => G.Visible("SelectHorseEquips/lstAllEquips/Item0"), "the saddles to choose from");
                int hp = PlayerModel.Instance.humanInfo.prop.HpMax;
                G.Click("SelectHorseEquips/btnConfirm");
                G.Until(() => !G.Visible("SelectHorseEquips"), "the choice to close");
                G.Until(() => HorseModel.Instance.GetHorse(1).equip.Count == 1, "the saddle worn");
                // The saddle's HpMax 50 (DataMaker) reaches the role's stats.
                G.Until(() => PlayerModel.Instance.humanInfo.prop.HpMax == hp + 50, "the saddle's HpMax in the stats");
                G.Until(() => G.Visible("HorseInfo/m_closeBtn"), "the horse's info again");
                // Score: grade 2 of a quality-2 piece and the full set's 10 reach grade level 2.
                Assert.Equal(12, HorseModel.Instance.GetHorseScore(1));
                Assert.Equal(2, HorseModel.Instance.GetHorseSkillLv(1));
            }
            msg.DHorseEquip worn = HorseModel.Instance.GetHorse(1).equip[0];
            Assert.Equal(0, worn.level);
            G.Click("HorseInfo/goEquips/lstEquips1/Item0");
            G.Until(() => G.Visible("HorseEquipTips/goBtns/btnUpgrade"), "the piece's tips");
            G.Click("HorseEquipTips/goBtns/btnUpgrade");
            G.Until(() => G.Visible("HorseEquipUpgrade/lstEquips/Item0/btnMax"), "the spares to feed");
            // Nothing chosen: refused on the spot.
            G.Click("HorseEquipUpgrade/btnUpgrade");
            G.Until(() => G.Visible("Tips"), "the refusal tip");
            // Two spares of devourExp 60: 120 of the 100 to level 1.
            G.Click("HorseEquipUpgrade/lstEquips/Item0/btnMax");
            Assert.Equal("120/100", GearTests.Text("HorseEquipUpgrade/txtExp"));
            int hpMax = PlayerModel.Instance.humanInfo.prop.HpMax;
            G.Click("HorseEquipUpgrade/btnUpgrade");
            G.Until(() => GearTests.Text("HorseEquipUpgrade/txtLv") == "+1", "level 1");
            // Level 1 adds 10% (addition 1000): HpMax 50 to 55, in the window and the stats.
            Assert.Equal("55", GearTests.Text("HorseEquipUpgrade/lstCurAttrs/Item0/labValue"));
            G.Until(() => PlayerModel.Instance.humanInfo.prop.HpMax == hpMax + 5, "the level's HpMax in the stats");
            Assert.Equal("20/200", GearTests.Text("HorseEquipUpgrade/txtExp"));
            Assert.Equal(1, HorseModel.Instance.GetHorse(1).equip[0].level);
            Assert.Empty(HorseModel.Instance.GetAllEquips());
            CloseHorsePanels();
        }

        [Fact]
        public void ACompleteCloakIsRaisedToTheNext()
        {
            // Cloak 1 (DataMaker): one section of 3 points at 10 gold and 100 coins each; raising
            // it costs 10 gold and 100 coins more.
            GearTests.GiveMoney(EMoney.Gold, 40, EMoney.Coin, 400);
            GearTests.OpenFunction(EMod.KMedal);
            G.Until(() => G.Visible("MedalMain/m_medalList/Item0"), "the medal panel's sections");
            Assert.Equal(1, MedalModel.Instance.CloakInfo.sn);
            Assert.Equal(ConfCloakTransform.Get(2).name, GearTests.Text("MedalMain/m_unLockmedal/m_newMedalName"));
            G.Click("MedalMain/m_medalList/Item0");
            G.Until(() => G.Visible("MedalPoint/m_openPointBtn"), "the section's points");
            int total = MedalModel.Instance.CloakInfo.dCloakPoint.Count;
            while (MedalModel.Instance.GetUnLockPointCount() < total)
            {
                int lit = MedalModel.Instance.GetUnLockPointCount();
                G.Click("MedalPoint/m_openPointBtn");
                G.Until(() => MedalModel.Instance.GetUnLockPointCount() == lit + 1, "a lit point");
            }
            // The last point ends the section: its popup names it, and its close ends the points.
            G.Until(() => G.Visible("MedalGet/m_closeBtn"), "the section's popup");
            Assert.Equal(ConfCloakSection.Get(1, 1).name, GearTests.Text("MedalGet/m_txt"));
            G.Until(() => { Host.Click("MedalGet/m_closeBtn"); return !G.Visible("MedalGet"); }, "the popup to close");
            G.Until(() => !G.Visible("MedalPoint"), "the points to close");

            // Horse 3 (DataMaker) comes with cloak 2: not held before, shown once the new cloak's
            // popup closes.
            Assert.Null(HorseModel.Instance.GetHorse(3));
            int hp = PlayerModel.Instance.humanInfo.prop.HpMax, def = PlayerModel.Instance.humanInfo.prop.Def;
            G.Click("MedalMain/m_Upgrand");
            G.Until(() => G.Visible("CloakGet/m_closeBtn"), "the new cloak");
            Assert.Equal(2, MedalModel.Instance.CloakInfo.sn);
            Assert.Equal(ConfCloakTransform.Get(2).name, GearTests.Text("CloakGet/m_cloakName"));
            G.Until(() => HorseModel.Instance.GetHorse(3) != null, "the cloak's horse");
            // At once: the horse's Def 20 joins the stats, and cloak 1's lit points still count.
            G.Until(() => PlayerModel.Instance.humanInfo.prop.Def == def + 20, "the new horse's Def in the stats");
            Assert.Equal(hp, PlayerModel.Instance.humanInfo.prop.HpMax);
            G.Click("CloakGet/m_closeBtn");
            G.Until(() => !G.Visible("CloakGet"), "the new cloak to close");
            // The last cloak names no next one.
            G.Until(() => !G.Visible("MedalMain/m_unLockmedal/m_newMedalName"), "no next cloak");
            G.Until(() => G.Visible("HorseGet/m_allUi/m_closeBtn"), "the new horse shown");
            Assert.Equal(ConfHorse.Get(3).name, GearTests.Text("HorseGet/m_allUi/m_horseName"));
            Assert.True(G.Visible("HorseGet/m_allUi/m_gotoSee"));
            G.Click("HorseGet/m_allUi/m_closeBtn");
            G.Until(() => !G.Visible("HorseGet"), "the new horse to close");
            Assert.Equal(0, HorseModel.Instance.UnLockHorseSn);

            // The browser marks the cloak worn and those not yet reached.
            G.Click("MedalMain/m_browse");
            G.Until(() => G.Visible("MedalBrowse/m_list/Item1"), "every cloak");
            Assert.True(G.Visible("MedalBrowse/m_list/Item1/m_Select"));
            Assert.False(G.Visible("MedalBrowse/m_list/Item0/m_Select"));
            Assert.False(G.Visible("MedalBrowse/m_list/Item0/m_neverOpen"));
            G.Click("MedalBrowse/m_closeBtn");
            G.Until(() => !G.Visible("MedalBrowse"), "the browser to close");
            G.Click("MedalMain/m_closeBtn");
            G.Until(() => !G.Visible("MedalMain"), "the medal panel to close");
        }
    }
}
