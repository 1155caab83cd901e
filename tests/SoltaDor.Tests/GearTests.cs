extern alias server;
using System.Collections.Generic;
using System.Reflection;
using msg;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SoltaDor.Tests
{
    /// <summary>
    /// Character attributes, equipment, weapons and medals, opened from the town HUD's function
    /// tiles and answered by the stand-in game server.
    /// </summary>
    public class GearTests
    {
        static Game G { get { return Game.Instance; } }

        /// <summary>
        /// From any state to the town, then a tap on the HUD tile of that function (EMod).
        /// </summary>
        internal static void OpenFunction(EMod mod)
        {
            CloseGearPanels();
            G.EnterTown();
            G.Until(() => FunctionTile(mod) != null, "the town tile of " + mod);
            G.Click(FunctionTile(mod));
        }

        /// <summary>
        /// Closes the gear and horse panels a test left open, topmost first.
        /// </summary>
        internal static void CloseGearPanels()
        {
            string[] closes = { "MedalPoint/m_closeBtn", "MedalMain/m_closeBtn", "WeaponSkillTips/m_closeBtn", "WeaponTree/m_closeBtn", "WeaponStarUp/m_closeBtn", "WeaponSagecraft/m_closeBtn", "Weapon/m_closeBtn",
                "ChangeProbResult/m_closeBtn", "EquipChangeProb/m_closeBtn", "EquipTransProb/m_closeBtn",
                "SelectEquip/m_closeBtn", "EquipDetail/m_closeBtn", "EquipStrengthen/m_closeBtn", "EquipMain/m_closeBtn",
                "PlayerAttr/m_closeBtn", "Horse/m_closeBtn" };
            foreach (string close in closes)
            {
                if (G.Visible(close))
                {
                    G.Click(close);
                    G.Until(() => !G.Visible(close), close);
                }
            }
        }

        /// <summary>The button path of the HUD tile bound to that function, or null.</summary>
        static string FunctionTile(EMod mod)
        {
            foreach (string list in new[] { "MainTown/Fun/Right", "MainTown/Fun/Bottom" })
            {
                GameObject go = Host.Find(list);
                if (go == null) continue;
                for (int i = 0; i < go.transform.childCount; i++)
                {
                    Transform item = go.transform.GetChild(i);
                    foreach (MonoBehaviour b in item.GetComponents<MonoBehaviour>())
                    {
                        FieldInfo f = b.GetType().GetField("m_cfgFun");
                        ConfFunction conf = f != null ? f.GetValue(b) as ConfFunction : null;
                        Button btn = f != null ? (Button)b.GetType().GetField("m_btnFun").GetValue(b) : null;
                        if (conf != null && conf.sn == (int)mod && btn != null && item.gameObject.activeInHierarchy)
                        {
                            return list + "/" + item.name + "/" + btn.name;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the test role money (kind, amount, kind, amount...) on the server and logs in
        /// again, so the client holds it as after a reward.
        /// </summary>
        internal static void GiveMoney(params object[] amounts)
        {
            CloseGearPanels();
            G.EnterTown();
            var players = G.Server.Players;
            lock (players.Lock)
            {
                var role = players.GetRole((int)PlayerModel.Instance.humanInfo.id);
                for (int i = 0; i < amounts.Length; i += 2) role.Money[(int)(EMoney)amounts[i]] += System.Convert.ToInt64(amounts[i + 1]);
            }
            G.ToLoginWindow();
            G.EnterTown();
        }

        internal static string Text(string path)
        {
            GameObject go = Host.Find(path);
            return go != null ? go.GetComponent<Text>().text : null;
        }

        [Fact]
        public void AttributesShowTheRoleAndItsStats()
        {
            OpenFunction(EMod.ModHumanProp);
            G.Until(() => G.Visible("PlayerAttr"), "the attribute panel");
            Assert.Equal(Game.TestRole, Text("PlayerAttr/txtName"));
            // HpMax: the level's 1000 and the first horse's 100 (DataMaker rows).
            Assert.Equal("1100", Text("PlayerAttr/lstAttrs/Item0/labValue"));
            G.Click("PlayerAttr/m_closeBtn");
            G.Until(() => !G.Visible("PlayerAttr"), "the attribute panel to close");
        }

        [Fact]
        public void AnotherDeployIsPutInForce()
        {
            OpenFunction(EMod.ModHumanProp);
            G.Until(() => G.Visible("PlayerAttr/tglSetup"), "the attribute panel");
            G.Toggle("PlayerAttr/tglSetup");
            int next = PlayerModel.Instance.DeployIdx % 3 + 1;
            G.Toggle("PlayerAttr/tglSetup" + next);
            G.Click("PlayerAttr/btnEnable");
            G.Until(() => PlayerModel.Instance.DeployIdx == next, "deploy " + next + " in force");
            lock (G.Server.Players.Lock)
            {
                Assert.Equal(next, G.Server.Players.GetRole((int)PlayerModel.Instance.humanInfo.id).DeployNum);
            }
            G.Click("PlayerAttr/m_closeBtn");
        }

        [Fact]
        public void StrengthenFeedsABagPieceToAWornPiece()
        {
            OpenFunction(EMod.ModEquip);
            G.Until(() => G.Visible("EquipMain/bodyItems/0/btnItem"), "the equipment panel");
            G.Click("EquipMain/bodyItems/0/btnItem");
            G.Until(() => G.Visible("EquipDetail/background/equipTips/btnIntensify"), "the piece's details");
            G.Click("EquipDetail/background/equipTips/btnIntensify");
            G.Until(() => G.Visible("EquipStrengthen/btnAdd"), "the strengthen panel");
            string before = Text("EquipMain/labBagNum");
            // Without fodder the panel's own tip (10508) and no request.
            G.Click("EquipStrengthen/btnOK");
            G.Until(() => Text("Tips/Tip/Text") == "[str_10508]", "the no-fodder tip");
            G.Click("EquipStrengthen/btnAdd");
            G.Until(() => G.Visible("SelectEquip/pageLayer/scorllRect/Content/Slot/btnItem"), "the fodder list");
            G.Click("SelectEquip/pageLayer/scorllRect/Content/Slot/btnItem");
            G.Until(() => G.Visible("EquipDetail/background/equipTips/btnSelect"), "the fodder's details");
            G.Click("EquipDetail/background/equipTips/btnSelect");
            G.Until(() => G.Visible("EquipStrengthen/addEquipItem"), "the fodder in place");
            G.Click("EquipStrengthen/btnOK");
            G.Until(() => !G.Visible("EquipStrengthen"), "the strengthen to end");
            Assert.Equal("+1", Text("EquipMain/bodyItems/0/labLevel"));
            Assert.NotEqual(before, Text("EquipMain/labBagNum"));
        }
    

        [Fact]
        public void StarUpRaisesTheWeaponForCoin()
        {
            GiveMoney(EMoney.Coin, 100);
            OpenFunction(EMod.ModWeapon);
            G.Until(() => G.Visible("Weapon/btnStarUp"), "the weapon panel");
            G.Click("Weapon/btnStarUp");
            G.Until(() => G.Visible("WeaponStarUp/btnUp"), "the star-up panel");
            G.Click("WeaponStarUp/btnUp");
            G.Until(() => WeaponsModel.Instance.GetWeapon(1).starLv == 1, "the new star");
            Assert.Equal(0, PlayerModel.Instance.humanInfo.money.Coin);
            G.Until(() => Text("Weapon/lstAttrs/Item0/txtVal") == "20", "the star's attack on the weapon panel");
        }
    

        [Fact]
        public void SagecraftShowsTheWeaponsSockets()
        {
            OpenFunction(EMod.ModWeapon);
            G.Until(() => G.Visible("Weapon/btnSagecraft"), "the weapon panel");
            G.Click("Weapon/btnSagecraft");
            G.Until(() => G.Visible("WeaponSagecraft/lstAllAdv/Item0"), "the sagecraft levels");
            // The level-1 socket of ConfWeaponHole.
            Assert.Equal("+10", Text("WeaponSagecraft/AllHoleItems/0/txtVal"));
        }

        [Fact]
        public void TreeListsTheWeaponsAndTheirSkillTips()
        {
            OpenFunction(EMod.ModWeapon);
            G.Until(() => G.Visible("Weapon/btnTTL"), "the weapon panel");
            G.Click("Weapon/btnTTL");
            G.Until(() => G.Visible("WeaponTree/lstWeaponType1/Item0"), "the weapon tree");
            // ConfWeaponAdvance: two missile levels of weapon 1, one decay level of weapon 2.
            Assert.True(G.Visible("WeaponTree/lstWeaponType1/Item1"));
            Assert.False(G.Visible("WeaponTree/lstWeaponType1/Item2"));
            Assert.Equal(ConfWeaponBasic.Get(2).name, Text("WeaponTree/lstWeaponType2/Item0/txtName"));
            G.Click("WeaponTree/lstWeaponType1/Item0/btnItem");
            G.Until(() => G.Visible("WeaponSkillTips/txtSkillName"), "the skill tips");
            Assert.Equal(ConfSkill.Get(1001).name, Text("WeaponSkillTips/txtSkillName"));
            CloseGearPanels();
        }

        [Fact]
        public void MedalPointLightsForTheSectionCost()
        {
            GiveMoney(EMoney.Coin, 100, EMoney.Gold, 10);
            OpenFunction(EMod.KMedal);
            G.Until(() => G.Visible("MedalMain/m_medalList/Item0"), "the medal panel's sections");
            G.Click("MedalMain/m_medalList/Item0");
            G.Until(() => G.Visible("MedalPoint/m_openPointBtn"), "the section's points");
            int lit = MedalModel.Instance.GetUnLockPointCount();
            G.Click("MedalPoint/m_openPointBtn");
            G.Until(() => MedalModel.Instance.GetUnLockPointCount() == lit + 1, "a lit point");
            Assert.Equal(0, PlayerModel.Instance.humanInfo.money.Coin);
            Assert.Equal(0, PlayerModel.Instance.humanInfo.money.Gold);
        }
    


        [Fact]
        public void MoveSwapsRandomPropsForCoin()
        {
            GiveMoney(EMoney.Coin, 200);
            OpenFunction(EMod.ModEquip);
            G.Until(() => G.Visible("EquipMain/bagGrid/Cell/btnItem"), "the equipment bag");
            G.Click("EquipMain/bagGrid/Cell/btnItem");
            G.Until(() => G.Visible("EquipDetail/background/equipTips1/btnTrans"), "the bag piece's details");
            G.Click("EquipDetail/background/equipTips1/btnTrans");
            G.Until(() => G.Visible("EquipTransProb/btnTrans"), "the move panel");
            string left = Text("EquipTransProb/lstLeftProps/Item/labValue"), right = Text("EquipTransProb/lstRightProps/Item/labValue");
            G.Click("EquipTransProb/btnTrans");
            G.Until(() => G.Visible("EquipTransProb/btnComfirm"), "the move to end");
            Assert.Equal(right, Text("EquipTransProb/lstLeftProps/Item/labValue"));
            Assert.Equal(left, Text("EquipTransProb/lstRightProps/Item/labValue"));
            Assert.Equal(0, PlayerModel.Instance.humanInfo.money.Coin);
            G.Click("EquipTransProb/btnComfirm");
            G.Until(() => !G.Visible("EquipTransProb"), "the move panel to close");
        }

        [Fact]
        public void RerollTakesABagPiecesProp()
        {
            GiveMoney(EMoney.Coin, 100);
            OpenFunction(EMod.ModEquip);
            G.Until(() => G.Visible("EquipMain/bagGrid/Cell/btnItem"), "the equipment bag");
            int bag = EquipModel.Instance.bagEquips.Count;
            G.Click("EquipMain/bagGrid/Cell/btnItem");
            G.Until(() => G.Visible("EquipDetail/background/equipTips1/btnWash"), "the bag piece's details");
            G.Click("EquipDetail/background/equipTips1/btnWash");
            G.Until(() => G.Visible("EquipChangeProb/btnRefine"), "the reroll panel");
            G.Click("EquipChangeProb/btnRefine");
            G.Until(() => G.Visible("ChangeProbResult/newEquipProp"), "the reroll's result");
            Assert.Equal(bag - 1, EquipModel.Instance.bagEquips.Count);
            Assert.Equal(0, PlayerModel.Instance.humanInfo.money.Coin);
            // The preselected row is the first blank one, so the worn piece gains a prop.
            List<DPropValue> props = EquipModel.Instance.bodyEquips[0].dEquip.plusPropList;
            Assert.Equal(props[props.Count - 1].value.ToString(), Text("ChangeProbResult/newEquipProp/labValue"));
            G.Click("ChangeProbResult/m_closeBtn");
            G.Until(() => !G.Visible("ChangeProbResult"), "the result to close");
        }
    }
}
