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
            string[] closes = { "MedalPoint/m_closeBtn", "MedalMain/m_closeBtn", "WeaponStarUp/m_closeBtn", "WeaponSagecraft/m_closeBtn", "Weapon/m_closeBtn",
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
            G.Until(() => G.Visible("EquipDetail/equipTips/btnIntensify"), "the piece's details");
            G.Click("EquipDetail/equipTips/btnIntensify");
            G.Until(() => G.Visible("EquipStrengthen/btnAdd"), "the strengthen panel");
            string before = Text("EquipMain/labBagNum");
            // Without fodder the panel's own tip (10508) and no request.
            G.Click("EquipStrengthen/btnOK");
            G.Until(() => Text("Tips/Tip/Text") == "[str_10508]", "the no-fodder tip");
            G.Click("EquipStrengthen/btnAdd");
            G.Until(() => G.Visible("SelectEquip/pageLayer/scorllRect/Content/Slot/btnItem"), "the fodder list");
            G.Click("SelectEquip/pageLayer/scorllRect/Content/Slot/btnItem");
            G.Until(() => G.Visible("EquipDetail/equipTips/btnSelect"), "the fodder's details");
            G.Click("EquipDetail/equipTips/btnSelect");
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
        public void StrengthenNeedsABagPieceOfTheNextLevelsQuality()
        {
            GearClient c = new GearClient("gearIntensify");
            DItem worn = c.Worn;
            List<DItem> bag = c.Bag;
            // The worn piece itself is no fodder.
            c.Send(new CSEquipIntensify { itemId = worn.itemId, costItemId = worn.itemId });
            Assert.Equal(0, c.Wait<SCEquipIntensify>().intensifyLv);
            // Levels 1 and 2 take quality-1 pieces, each used up.
            c.Send(new CSEquipIntensify { itemId = worn.itemId, costItemId = bag[0].itemId });
            Assert.Equal(1, c.Wait<SCEquipIntensify>().intensifyLv);
            SCEquipUpdate update = (SCEquipUpdate)c.Seen.FindLast(m => m is SCEquipUpdate);
            Assert.Contains(update.updateList, u => u.option == EOption.Del && u.itemId == bag[0].itemId);
            c.Send(new CSEquipIntensify { itemId = worn.itemId, costItemId = bag[1].itemId });
            Assert.Equal(2, c.Wait<SCEquipIntensify>().intensifyLv);
            // Level 3 asks for quality 2: a quality-1 piece is refused and kept.
            c.Change(r => r.Equips["spare"] = new server::msg.DItem { itemId = "spare", itemSn = bag[0].itemSn, num = 1,
                dEquip = new server::msg.DEquip { container = server::msg.EContainer.Bag } });
            c.Send(new CSEquipIntensify { itemId = worn.itemId, costItemId = "spare" });
            Assert.Equal(2, c.Wait<SCEquipIntensify>().intensifyLv);
            Assert.True(c.Role.Equips.ContainsKey("spare"));
        }

        [Fact]
        public void TransferSwapsLevelsAndRandomPropsAndRefineTakesOneFromTheFodder()
        {
            GearClient c = new GearClient("gearRefine");
            DItem worn = c.Worn;
            List<DItem> bag = c.Bag;
            c.Change(r =>
            {
                r.Equips[worn.itemId].dEquip.intensifyLv = 2;
                r.Equips[bag[0].itemId].dEquip.plusPropList.Clear();
                r.Equips[bag[0].itemId].dEquip.plusPropList.Add(new server::msg.DPropValue { type = server::msg.EProp.Def, value = 7 });
                r.Equips[bag[1].itemId].dEquip.plusPropList.Clear();
                r.Equips[bag[1].itemId].dEquip.plusPropList.Add(new server::msg.DPropValue { type = server::msg.EProp.Crit, value = 9 });
            });
            c.Send(new CSEquipTransfer { itemId1 = worn.itemId, itemId2 = bag[0].itemId });
            Assert.True(c.Wait<SCEquipTransfer>().ret);
            Assert.Equal(0, c.Role.Equips[worn.itemId].dEquip.intensifyLv);
            Assert.Equal(2, c.Role.Equips[bag[0].itemId].dEquip.intensifyLv);
            Assert.Equal(server::msg.EProp.Def, c.Role.Equips[worn.itemId].dEquip.plusPropList[0].type);

            c.Send(new CSEquipRefine { itemId = worn.itemId, costItemId = bag[1].itemId, itemIdx = 1 });
            SCEquipRefine refine = c.Wait<SCEquipRefine>();
            Assert.True(refine.ret);
            Assert.Equal(EProp.Crit, refine.basicProp[0].type);
            Assert.Equal(9, c.Role.Equips[worn.itemId].dEquip.plusPropList[0].value);
            Assert.False(c.Role.Equips.ContainsKey(bag[1].itemId));
            // A fodder already used up refines nothing.
            c.Send(new CSEquipRefine { itemId = worn.itemId, costItemId = bag[1].itemId, itemIdx = 1 });
            Assert.False(c.Wait<SCEquipRefine>().ret);
        }

        [Fact]
        public void StarUpIsPaidInCoinAndMovesToTheNextAdvanceLevel()
        {
            GearClient c = new GearClient("gearStar");
            c.Send(new CSWeaponAdvLv { type = 1 });
            Assert.False(c.Wait<SCWeaponAdvLv>().result);
            c.Change(r => r.Money[(int)EMoney.Coin] = 250);
            c.Send(new CSWeaponAdvLv { type = 1 });
            SCWeaponAdvLv star = c.Wait<SCWeaponAdvLv>();
            Assert.True(star.result);
            Assert.Equal(1, star.adv);
            Assert.Equal(1, star.star);
            Assert.Equal(150, c.Role.Money[(int)EMoney.Coin]);
            // Star 1 is the tier's last: the next is star 1 of advance level 2.
            c.Send(new CSWeaponAdvLv { type = 1 });
            star = c.Wait<SCWeaponAdvLv>();
            Assert.True(star.result);
            Assert.Equal(2, star.adv);
            Assert.Equal(1, star.star);
        }

        [Fact]
        public void AttributesSumLevelAndGearByKind()
        {
            GearClient c = new GearClient("gearProps");
            c.Send(new CSHumanProp());
            SCHumanPropChange props = c.Wait<SCHumanPropChange>();
            Assert.Contains(props.levelProp, p => p.type == EProp.HpMax && p.value == 1000);
            // The worn sword's 10 attack and its random attack.
            Assert.Contains(props.equipProp, p => p.type == EProp.Atk && p.value > 10);
            Assert.Contains(props.weaponProp, p => p.type == EProp.Atk && p.value == 10);
            // Only the first horse is active.
            Assert.Equal(100, Assert.Single(props.horseProp).value);
            Assert.Empty(props.cloakProp);
        }

        [Fact]
        public void CloakPointsCostEachTimeAndTheCloakChangesOnlyWhenAllAreLit()
        {
            GearClient c = new GearClient("gearCloak");
            c.Send(new CSCloakTransform());
            c.Send(new CSCloakPointUnlock());
            // Without money no point lights (and no new cloak came before it).
            Assert.Empty(c.Wait<SCCloakPointUnlock>().pointDistr);
            Assert.DoesNotContain(c.Seen, m => m is SCCloakTransform);
            c.Change(r => { r.Money[(int)EMoney.Coin] = 300; r.Money[(int)EMoney.Gold] = 30; });
            for (int i = 1; i <= 3; i++)
            {
                c.Send(new CSCloakPointUnlock());
                SCCloakPointUnlock lit = c.Wait<SCCloakPointUnlock>();
                Assert.Equal(i, Assert.Single(lit.pointDistr));
            }
            Assert.Equal(0, c.Role.Money[(int)EMoney.Coin]);
            // The cloak's own cost (coin 100, diamond 10) is still missing.
            c.Send(new CSCloakTransform());
            c.Send(new CSHumanProp());
            // Each lit point carries the cloak's HpMax 100.
            Assert.Equal(300, Assert.Single(c.Wait<SCHumanPropChange>().cloakProp).value);
            Assert.DoesNotContain(c.Seen, m => m is SCCloakTransform);
            c.Change(r => { r.Money[(int)EMoney.Coin] = 100; r.Money[(int)EMoney.Gold] = 10; });
            c.Send(new CSCloakTransform());
            SCCloakTransform next = c.Wait<SCCloakTransform>();
            Assert.Equal(2, next.cloakInfo.sn);
            Assert.Equal(1, next.cloakInfo.section);
            Assert.All(next.cloakInfo.dCloakPoint, p => Assert.False(p.unlock));
        }
    }
}
