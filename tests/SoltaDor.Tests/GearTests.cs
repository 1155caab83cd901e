/*
 * Drives the game client through its own UI in xunit facts, checking the attribute panel and
 * deploys, equipment strengthen, move, reroll, lock, wear and break-down, weapon star-up, advance,
 * sagecraft and tree, and medals, against the game server the tests run in process. The helpers
 * open a function by closing leftover gear panels, entering the town and tapping the HUD tile
 * found by reflection. Other helpers edit the server's role under its Players.Lock and then log in
 * again, so the client reloads that state. All facts share one Game.Instance and one logged-in
 * role, so each starts by clearing what earlier facts left open, and AsNewRole runs a body on a
 * fresh account and always returns to the login window. The extern alias server keeps the server's
 * msg types apart from the client's msg namespace of the same name.
 */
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
        /// <summary>
        /// Shorthand for the one shared Game instance that every helper and fact drives; its state,
        /// such as the open panels and the logged-in role, carries over from one fact to the next.
        /// </summary>
        static Game G { get { return Game.Instance; } }

        /// <summary>
        /// From any state to the town, then a tap on the HUD tile of that function (EMod).
        /// </summary>
        internal static void OpenFunction(EMod mod)
        {
            // Leftovers are closed first, so the tile is tapped on the bare town whatever an
            // earlier fact left open.
            CloseGearPanels();
            G.EnterTown();
            // Waits because FunctionTile gives null until the tile's list exists and its item is
            // active; the path is then looked up again for the tap.
            G.Until(() => FunctionTile(mod) != null, "the town tile of " + mod);
            G.Click(FunctionTile(mod));
        }

        /// <summary>
        /// Closes the gear and horse panels a test left open, topmost first.
        /// </summary>
        internal static void CloseGearPanels()
        {
            // The order matters: popups and sub-panels come before the panels they open over
            // (ResourceGet and CommonDesc first, Weapon, EquipMain and Horse after their
            // children). This way each button tapped belongs to the topmost panel. A new panel
            // must be listed before every panel it can open over.
            string[] closes = { "ResourceGet/m_closeBtn", "CommonDesc/m_closeBtn", "HorseEquipPacks/m_closeBtn", "WeapontSagecraftLvUp/m_closeBtn", "SuitTips/m_closeBtn", "SelectSkill/m_closeBtn", "SelectHorse/m_closeBtn", "MedalPoint/m_closeBtn", "MedalMain/m_closeBtn", "WeaponSkillTips/m_closeBtn", "WeaponTree/m_closeBtn", "WeaponStarUp/m_closeBtn", "WeaponSagecraft/m_closeBtn", "Weapon/m_closeBtn",
                "ChangeProbResult/m_closeBtn", "EquipChangeProb/m_closeBtn", "EquipTransProb/m_closeBtn",
                "SelectEquip/m_closeBtn", "EquipDetail/m_closeBtn", "EquipStrengthen/m_closeBtn", "EquipMain/m_closeBtn",
                "PlayerAttr/m_closeBtn", "Horse/m_closeBtn" };
            foreach (string close in closes)
            {
                // Hidden or absent panels are skipped, so the helper costs little when nothing is
                // open.
                if (G.Visible(close))
                {
                    G.Click(close);
                    // Each panel must be gone before the next check, so the panel beneath is on
                    // top when its own close button is tapped.
                    G.Until(() => !G.Visible(close), close);
                }
            }
        }

        /// <summary>The button path of the HUD tile bound to that function, or null.</summary>
        static string FunctionTile(EMod mod)
        {
            // The two HUD tile lists are searched right then bottom, and the first matching tile
            // wins.
            foreach (string list in new[] { "MainTown/Fun/Right", "MainTown/Fun/Bottom" })
            {
                // A list that is not built yet is skipped, which can make the result null;
                // OpenFunction's Until then asks again.
                GameObject go = Host.Find(list);
                if (go == null) continue;
                for (int i = 0; i < go.transform.childCount; i++)
                {
                    Transform item = go.transform.GetChild(i);
                    foreach (MonoBehaviour b in item.GetComponents<MonoBehaviour>())
                    {
                        // The tile's script type is never named here. Any MonoBehaviour on the
                        // item with a public m_cfgFun field is taken as the tile, and its m_btnFun
                        // field gives the button.
                        FieldInfo f = b.GetType().GetField("m_cfgFun");
                        ConfFunction conf = f != null ? f.GetValue(b) as ConfFunction : null;
                        Button btn = f != null ? (Button)b.GetType().GetField("m_btnFun").GetValue(b) : null;
                        // A tile matches when its ConfFunction sn equals the EMod's numeric value
                        // and the item is active in the hierarchy, so a hidden tile for a locked
                        // function is never returned.
                        if (conf != null && conf.sn == (int)mod && btn != null && item.gameObject.activeInHierarchy)
                        {
                            // The path is the list path, the item name and the button name joined
                            // by slashes, for example "MainTown/Fun/Bottom/<item>/<button>".
                            return list + "/" + item.name + "/" + btn.name;
                        }
                    }
                }
            }
            // Null when neither list holds an active tile for that function.
            return null;
        }

        /// <summary>
        /// Gives the test role money (kind, amount, kind, amount...) on the server and logs in
        /// again, so the client holds it as after a reward.
        /// </summary>
        internal static void GiveMoney(params object[] amounts)
        {
            // Entering the town first makes PlayerModel hold the logged-in role, whose id finds
            // the server role below.
            CloseGearPanels();
            G.EnterTown();
            var players = G.Server.Players;
            // Server role data is only read or changed under Players.Lock, as everywhere in this
            // file.
            lock (players.Lock)
            {
                var role = players.GetRole((int)PlayerModel.Instance.humanInfo.id);
                // The arguments come in pairs: an EMoney, then an amount widened with
                // Convert.ToInt64, so int and long amounts both work. For example,
                // GiveMoney(EMoney.Coin, 20) adds 20 to Money[(int)EMoney.Coin]. An odd count
                // throws on the missing amount.
                for (int i = 0; i < amounts.Length; i += 2) role.Money[(int)(EMoney)amounts[i]] += System.Convert.ToInt64(amounts[i + 1]);
            }
            // The client takes these server edits only on login, so it goes back to the login
            // window and enters again, after which the client's money matches the server's.
            G.ToLoginWindow();
            G.EnterTown();
        }

        /// <summary>
        /// Gives the test role a bag copy of a worn piece on the server and logs in again.
        /// </summary>
        static void GiveBagPiece()
        {
            CloseGearPanels();
            G.EnterTown();
            lock (G.Server.Players.Lock)
            {
                var role = G.Server.Players.GetRole((int)PlayerModel.Instance.humanInfo.id);
                server::msg.DItem worn = null;
                // Takes the last worn piece (container 0) that has random props. worn stays null
                // when no worn piece has one, and the next line then throws.
                foreach (var e in role.Equips.Values) if (e.dEquip.container == 0 && e.dEquip.plusPropList.Count > 0) worn = e;
                // The copy gets a fresh id from the role's NextItemId counter, post-incremented
                // and turned into a string, and keeps the worn piece's itemSn.
                var piece = new server::msg.DItem { itemId = (role.NextItemId++).ToString(), itemSn = worn.itemSn, num = 1 };
                piece.dEquip = new server::msg.DEquip { container = server::msg.EContainer.Bag };
                // Each prop is copied into a new DPropValue, so the copy's lists hold their own
                // entries and do not share them with the worn piece's.
                foreach (var p in worn.dEquip.basicProp) piece.dEquip.basicProp.Add(new server::msg.DPropValue { type = p.type, value = p.value });
                foreach (var p in worn.dEquip.plusPropList) piece.dEquip.plusPropList.Add(new server::msg.DPropValue { type = p.type, value = p.value });
                // Keying by itemId adds the copy next to the worn piece rather than replacing it.
                role.Equips[piece.itemId] = piece;
            }
            G.ToLoginWindow();
            G.EnterTown();
        }

        /// <summary>
        /// Gives the label text at a path, or null when no object is found there; an object without
        /// a Text component throws.
        /// </summary>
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
            // The name label must show Game.TestRole, the role that the shared session logs in
            // with.
            Assert.Equal(Game.TestRole, Text("PlayerAttr/txtName"));
            // HpMax: the level's 1000, the first horse's 100 and 100 a lit point of cloak 1 (DataMaker rows).
            Assert.Equal((1100 + 100 * MedalModel.Instance.GetUnLockPointCount()).ToString(), Text("PlayerAttr/lstAttrs/Item0/labValue"));
            G.Click("PlayerAttr/m_closeBtn");
            // The fact waits for the panel to close, so the next fact does not start over it.
            G.Until(() => !G.Visible("PlayerAttr"), "the attribute panel to close");
        }

        [Fact]
        public void AnotherDeployIsPutInForce()
        {
            OpenFunction(EMod.ModHumanProp);
            G.Until(() => G.Visible("PlayerAttr/tglSetup"), "the attribute panel");
            // The first toggle opens the deploy view; the numbered toggle then picks a deploy.
            G.Toggle("PlayerAttr/tglSetup");
            // Cycles through deploys 1 to 3: DeployIdx 1 gives 2, 2 gives 3, and 3 gives 0 + 1 =
            // 1.
            int next = PlayerModel.Instance.DeployIdx % 3 + 1;
            G.Toggle("PlayerAttr/tglSetup" + next);
            G.Click("PlayerAttr/btnEnable");
            // The client model changes only when the server answers, so the fact waits for it
            // before checking the server's own DeployNum.
            G.Until(() => PlayerModel.Instance.DeployIdx == next, "deploy " + next + " in force");
            lock (G.Server.Players.Lock)
            {
                // The server's DeployNum must match too, which shows the request reached it and
                // was kept there.
                Assert.Equal(next, G.Server.Players.GetRole((int)PlayerModel.Instance.humanInfo.id).DeployNum);
            }
            G.Click("PlayerAttr/m_closeBtn");
        }

        [Fact]
        public void SkillAndHorsePickedIntoADeployAreSaved()
        {
            OpenFunction(EMod.ModHumanProp);
            G.Until(() => G.Visible("PlayerAttr/tglSetup"), "the attribute panel");
            G.Toggle("PlayerAttr/tglSetup");
            // A deploy neither in force nor next in turn, so no fight takes it up.
            int k = (PlayerModel.Instance.DeployIdx + 1) % 3 + 1;
            // For example, with DeployIdx 2 in force and 3 next, k is 3 % 3 + 1 = 1.
            G.Toggle("PlayerAttr/tglSetup" + k);
            G.Click("PlayerAttr/btnSkill1");
            G.Until(() => G.Visible("SelectSkill/lstAllSkills/Item0/btnItem"), "the skill list");
            G.Click("SelectSkill/lstAllSkills/Item0/btnItem");
            // Waits both for the picker to close and for the slot's image to appear, so the pick
            // has landed in slot 1.
            G.Until(() => !G.Visible("SelectSkill") && G.Visible("PlayerAttr/imgSkill1"), "the skill in slot 1");
            G.Click("PlayerAttr/btnHorse11");
            G.Until(() => G.Visible("SelectHorse/lstAllHorses/Item0/btnItem"), "the horse list");
            // The horse list must open with the first activated horse from HorseModel.
            Assert.Equal(ConfHorse.Get(HorseModel.Instance.AllHorse.Find(h => h.isActivate).horseSn).name, Text("SelectHorse/lstAllHorses/Item0/txtName"));
            G.Click("SelectHorse/lstAllHorses/Item0/btnItem");
            G.Until(() => !G.Visible("SelectHorse"), "the horse picked");
            G.Click("PlayerAttr/btnSave");
            // btnSave hides once the deploy is saved, so its absence is the sign the save
            // finished.
            G.Until(() => !G.Visible("PlayerAttr/btnSave"), "the deploy saved");
            lock (G.Server.Players.Lock)
            {
                // The saved deploy is found on the server by its number k.
                var saved = G.Server.Players.GetRole((int)PlayerModel.Instance.humanInfo.id).Deploys.Find(d => d.num == k);
                // The whole skill list must be exactly one skill, the one the current cloak's
                // ConfCloakTransform row gives.
                Assert.Equal(new List<int> { ConfCloakTransform.Get(MedalModel.Instance.CloakInfo.sn).skillSn }, saved.skillSn);
                // The first info entry's horse must be the activated horse picked from the list.
                Assert.Equal(HorseModel.Instance.AllHorse.Find(h => h.isActivate).horseSn, saved.info[0].horse.horseSn);
            }
            G.Click("PlayerAttr/m_closeBtn");
        }

        /// <summary>Opens the strengthen panel of the first worn piece from the equipment window.</summary>
        static void OpenStrengthenOfTheFirstWornPiece()
        {
            OpenFunction(EMod.ModEquip);
            G.Until(() => G.Visible("EquipMain/bodyItems/0/btnItem"), "the equipment panel");
            // Body slot 0 is the first worn piece; its details offer the strengthen (intensify)
            // button.
            G.Click("EquipMain/bodyItems/0/btnItem");
            G.Until(() => G.Visible("EquipDetail/background/equipTips/btnIntensify"), "the piece's details");
            G.Click("EquipDetail/background/equipTips/btnIntensify");
            G.Until(() => G.Visible("EquipStrengthen/btnAdd"), "the strengthen panel");
        }

        /// <summary>Picks the first bag piece of the list as the strengthen's fodder.</summary>
        static void PutFodderIn()
        {
            G.Click("EquipStrengthen/btnAdd");
            // Taps the first Slot in the fodder list, opens its details, and confirms it with
            // btnSelect.
            G.Until(() => G.Visible("SelectEquip/pageLayer/scorllRect/Content/Slot/btnItem"), "the fodder list");
            G.Click("SelectEquip/pageLayer/scorllRect/Content/Slot/btnItem");
            G.Until(() => G.Visible("EquipDetail/background/equipTips/btnSelect"), "the fodder's details");
            G.Click("EquipDetail/background/equipTips/btnSelect");
            // addEquipItem shows once the fodder sits in the strengthen panel.
            G.Until(() => G.Visible("EquipStrengthen/addEquipItem"), "the fodder in place");
        }

        [Fact]
        public void StrengthenFeedsABagPieceToAWornPiece()
        {
            OpenStrengthenOfTheFirstWornPiece();
            // The bag-count label is kept, to show later that the fodder left the bag.
            string before = Text("EquipMain/labBagNum");
            // Without fodder the panel's own tip (10508) and no request.
            G.Click("EquipStrengthen/btnOK");
            // The exact tip text is compared, so any change to that message string fails this
            // wait.
            G.Until(() => Text("Tips/Tip/Text") == "请先放入强化材料", "the no-fodder tip");
            PutFodderIn();
            // Attack and combat are read after the fodder is placed and before the request, so the
            // gains below are measured from here.
            int atk = PlayerModel.Instance.humanInfo.prop.Atk, combat = PlayerModel.Instance.humanInfo.combat;
            G.Click("EquipStrengthen/btnOK");
            // The panel closes when the strengthen succeeds.
            G.Until(() => !G.Visible("EquipStrengthen"), "the strengthen to end");
            // "+1" holds only if the first worn piece started at strengthen level 0.
            Assert.Equal("+1", Text("EquipMain/bodyItems/0/labLevel"));
            // Level 1 of ConfEquipIntensify adds 10 attack; at level 1 each attack is one combat.
            G.Until(() => PlayerModel.Instance.humanInfo.prop.Atk == atk + 10, "the headline attack");
            // The HUD fight value is compared as text, for example 500 becomes "510".
            Assert.Equal((combat + 10).ToString(), Text("MainTown/Head/FightVal"));
            // The bag count must change, because the fodder was used up.
            Assert.NotEqual(before, Text("EquipMain/labBagNum"));
        }
    

        [Fact]
        public void StarUpThenAdvanceRaiseTheWeaponForCoin()
        {
            // The gift's coin is taken only if it is still in the mail; the coin is read after, so
            // the costs below are measured from here.
            TakeWelcomeGift();
            long coin = PlayerModel.Instance.humanInfo.money.Coin;
            OpenFunction(EMod.ModWeapon);
            G.Until(() => G.Visible("Weapon/btnStarUp"), "the weapon panel");
            // Weapons are listed by type, highest first: the sword (type 1) is in the second slot.
            G.Click("Weapon/btnWeapon2");
            // Weapon 1's description shows that the second slot holds it.
            Assert.Equal(ConfWeaponBasic.Get(1).desc, Text("Weapon/txtDesc"));
            int atk = int.Parse(Text("Weapon/lstAttrs/Item0/txtVal"));
            G.Click("Weapon/btnStarUp");
            G.Until(() => G.Visible("WeaponStarUp/goStarUp/btnUp"), "the star-up panel");
            // Below the star limit only the star-up view shows, not the advance view.
            Assert.False(G.Visible("WeaponStarUp/goLvUp"));
            G.Click("WeaponStarUp/goStarUp/btnUp");
            G.Until(() => G.Visible("WeapontLvUp/txtWeaponName"), "the result popup");
            // One star-up takes weapon 1 from star level 0 to 1.
            Assert.Equal(1, WeaponsModel.Instance.GetWeapon(1).starLv);
            Assert.Equal(ConfWeaponBasic.Get(1).name, Text("WeapontLvUp/txtWeaponName"));
            CloseResult("WeapontLvUp");
            // The weapon panel's first attribute row must rise by 10 once the popup is closed.
            G.Until(() => Text("Weapon/lstAttrs/Item0/txtVal") == (atk + 10).ToString(), "the star's attack on the weapon panel");
            // At the level's star limit the same button advances, for the level's advCost.
            G.Until(() => G.Visible("WeaponStarUp/goLvUp/btnLvUp") && !G.Visible("WeaponStarUp/goStarUp"), "the advance view");
            // The advance is made from the same star-up panel once the advance view shows.
            G.Click("WeaponStarUp/goLvUp/btnLvUp");
            // Advancing resets the star level to 0.
            G.Until(() => WeaponsModel.Instance.GetWeapon(1).advanceLv == 2, "the next advance level");
            Assert.Equal(0, WeaponsModel.Instance.GetWeapon(1).starLv);
            // 200 is all the coin paid since the reading, star-up and advance together.
            Assert.Equal(coin - 200, PlayerModel.Instance.humanInfo.money.Coin);
            CloseResult("WeapontLvUp");
            // Back in the star view, the advance cost text is gone.
            G.Until(() => G.Visible("WeaponStarUp/goStarUp") && !G.Visible("WeaponStarUp/goLvUp/txtLvUpCost"), "the new level's star view");
        }

        [Fact]
        public void StarUpTipListsTheWaysToGetItsCost()
        {
            OpenFunction(EMod.ModWeapon);
            G.Until(() => G.Visible("Weapon/btnStarUp"), "the weapon panel");
            G.Click("Weapon/btnStarUp");
            G.Until(() => G.Visible("WeaponStarUp/goStarUp/m_getTip"), "the star-up panel");
            // The tip next to the star-up cost opens the ways to get that cost.
            G.Click("WeaponStarUp/goStarUp/m_getTip");
            G.Until(() => G.Visible("ResourceGet/Ways/Item0"), "the ways to get coin");
            // Coin (item 1) is got by gear (ResourceGet 6, by the bag's best piece) before the main quest.
            Assert.Contains(Text("ResourceGet/Ways/Item0/Text"), new[] { ConfResourceGet.Get(6, 1).name, ConfResourceGet.Get(6, 2).name, ConfResourceGet.Get(6, 3).name });
            // No third row: at most two ways are listed.
            Assert.False(G.Visible("ResourceGet/Ways/Item2"));
            G.Click("ResourceGet/m_closeBtn");
            G.Until(() => !G.Visible("ResourceGet"), "the ways to close");
        }

        [Fact]
        public void MedalSkillButtonDescribesTheNextCloaksSkill()
        {
            OpenFunction(EMod.KMedal);
            G.Until(() => G.Visible("MedalMain/m_unLockmedal/m_newSkill/m_newSkillBtn"), "the medal panel");
            G.Click("MedalMain/m_unLockmedal/m_newSkill/m_newSkillBtn");
            G.Until(() => G.Visible("CommonDesc/m_closeBtn"), "the skill's description");
            // The description's title and body must match that ConfSkill row's name and desc.
            ConfSkill skill = ConfSkill.Get(1004);
            Assert.Equal(skill.name, Text("CommonDesc/m_title"));
            Assert.Equal(skill.desc, Text("CommonDesc/m_desc"));
            G.Click("CommonDesc/m_closeBtn");
            G.Until(() => !G.Visible("CommonDesc"), "the description to close");
        }

        /// <summary>Taps a result popup's close button until it goes (it ignores early taps).</summary>
        static void CloseResult(string panel)
        {
            // The tap runs inside the Until predicate, so it repeats on every poll until the popup
            // is gone.
            G.Until(() => { Host.Click(panel + "/m_closeBtn"); return !G.Visible(panel); }, panel + " to close");
        }

        /// <summary>The combat an attack point gives at the role's level (LevelUp combatAtk / lvAtk).</summary>
        internal static int CombatPerAtk()
        {
            ConfLevelUp level = ConfLevelUp.Get(PlayerModel.Instance.humanInfo.level);
            // Integer division drops any remainder: combatAtk 25 with lvAtk 10 gives 2. A lvAtk of
            // 0 throws.
            return level.combatAtk / level.lvAtk;
        }

        [Fact]
        public void SagecraftRollFillsASocketAndOpensTheNextLevel()
        {
            GiveMoney(EMoney.Coin, 20);
            long coin = PlayerModel.Instance.humanInfo.money.Coin;
            OpenFunction(EMod.ModWeapon);
            G.Until(() => G.Visible("Weapon/btnSagecraft"), "the weapon panel");
            G.Click("Weapon/btnWeapon2");
            G.Click("Weapon/btnSagecraft");
            // Sagecraft is opened for the weapon in the second slot, weapon 1.
            G.Until(() => G.Visible("WeaponSagecraft/lstAllAdv/Item0"), "the sagecraft levels");
            // Level 1 open with empty sockets, level 2 locked; no exp yet, so no way on.
            Assert.Equal("+0", Text("WeaponSagecraft/AllHoleItems/0/txtVal"));
            // The second level's row shows its lock image.
            Assert.True(G.Visible("WeaponSagecraft/lstAllAdv/Item1/imgLock"));
            // Waiting for absence lets the panel finish building before the missing btnGoNext
            // counts as "no way on".
            G.Until(() => !G.Visible("WeaponSagecraft/Body/btnGoNext"), "no way on", 5);
            // Picks socket 0, whose roll button then shows on the right.
            G.Toggle("WeaponSagecraft/AllHoleItems/0/btnItem");
            G.Until(() => G.Visible("WeaponSagecraft/Body/goRight/btnSagecraft"), "the socket's roll");
            // A roll dropped keeps the old value.
            G.Click("WeaponSagecraft/Body/goRight/btnSagecraft");
            // btnRight shows once a roll has a value that can be kept; btnLeft drops it.
            G.Until(() => G.Visible("WeaponSagecraft/Body/goRight/btnRight"), "the rolled value");
            G.Click("WeaponSagecraft/Body/goRight/btnLeft");
            G.Until(() => G.Visible("WeaponSagecraft/Body/goRight/btnSagecraft"), "the roll dropped");
            // After the dropped roll the socket still reads "+0".
            Assert.Equal("+0", Text("WeaponSagecraft/AllHoleItems/0/txtVal"));
            // A roll kept fills the socket (ConfWeaponHole cap 10) and gives exp; its attack joins
            // the weapon's and the role's at once.
            int atk = int.Parse(Text("Weapon/lstAttrs/Item0/txtVal")), combat = PlayerModel.Instance.humanInfo.combat;
            // The second roll is made only after the attack and combat are read on the line above.
            G.Click("WeaponSagecraft/Body/goRight/btnSagecraft");
            G.Until(() => G.Visible("WeaponSagecraft/Body/goRight/btnRight"), "the rolled value");
            string rolled = Text("WeaponSagecraft/Body/goRight/txtRightVal1");
            // The rolled value must lie from 1 to 10.
            Assert.InRange(int.Parse(rolled), 1, 10);
            G.Click("WeaponSagecraft/Body/goRight/btnRight");
            G.Until(() => Text("WeaponSagecraft/AllHoleItems/0/txtVal") == "+" + rolled, "the kept value");
            // Worked example: attack 30 with a roll of 7 becomes 37, and combat rises by 7 times
            // CombatPerAtk, so with 2 that is 14.
            atk += int.Parse(rolled);
            combat += int.Parse(rolled) * CombatPerAtk();
            G.Until(() => Text("Weapon/lstAttrs/Item0/txtVal") == atk.ToString() && PlayerModel.Instance.humanInfo.combat == combat, "the socket's attack in the stats");
            // Both rolls, the dropped one and the kept one, took coin: 20 in all.
            Assert.Equal(coin - 20, PlayerModel.Instance.humanInfo.money.Coin);
            // The exp from the kept roll opens the way to level 2.
            G.Until(() => G.Visible("WeaponSagecraft/Body/btnGoNext"), "the way to level 2");
            G.Click("WeaponSagecraft/Body/btnGoNext");
            G.Until(() => G.Visible("WeapontSagecraftLvUp/txtLv"), "the level-up popup");
            // The popup names the new level.
            Assert.Equal("Lv.2", Text("WeapontSagecraftLvUp/txtLv"));
            // ConfWeaponSagecraft: attack 10 at level 1, 25 at level 2.
            Assert.Contains("+15", Text("WeapontSagecraftLvUp/lstAllAttr/Item0/txtVal"));
            // The client model holds weapon 1 at sagecraft level 2.
            Assert.Equal(2, WeaponsModel.Instance.GetWeapon(1).sagecraftLv);
            // The level adds 25 − 10 = 15 attack on top of the socket's, so combat rises by 15 ×
            // CombatPerAtk.
            G.Until(() => Text("Weapon/lstAttrs/Item0/txtVal") == (atk + 15).ToString() && PlayerModel.Instance.humanInfo.combat == combat + 15 * CombatPerAtk(), "the level's attack in the stats");
            G.Click("WeapontSagecraftLvUp/m_closeBtn");
            // After the popup closes, the level 2 row must show its level and no lock.
            G.Until(() => !G.Visible("WeapontSagecraftLvUp") && G.Visible("WeaponSagecraft/lstAllAdv/Item1/txtLv") && !G.Visible("WeaponSagecraft/lstAllAdv/Item1/imgLock"), "level 2 open");
            CloseGearPanels();
        }

        [Fact]
        public void TreeListsTheWeaponsAndTheirSkillTips()
        {
            OpenFunction(EMod.ModWeapon);
            G.Until(() => G.Visible("Weapon/btnTTL"), "the weapon panel");
            // btnTTL opens the weapon tree.
            G.Click("Weapon/btnTTL");
            G.Until(() => G.Visible("WeaponTree/lstWeaponType1/Item0"), "the weapon tree");
            // ConfWeaponAdvance: two missile levels of weapon 1, one decay level of weapon 2.
            Assert.True(G.Visible("WeaponTree/lstWeaponType1/Item1"));
            // Exactly two rows are listed for weapon type 1.
            Assert.False(G.Visible("WeaponTree/lstWeaponType1/Item2"));
            Assert.Equal(ConfWeaponBasic.Get(2).name, Text("WeaponTree/lstWeaponType2/Item0/txtName"));
            // Tapping weapon 1's first row opens its skill tips.
            G.Click("WeaponTree/lstWeaponType1/Item0/btnItem");
            G.Until(() => G.Visible("WeaponSkillTips/txtSkillName"), "the skill tips");
            // The tip must name ConfSkill 1001.
            Assert.Equal(ConfSkill.Get(1001).name, Text("WeaponSkillTips/txtSkillName"));
            // The bow is held too (the second slot), so its row takes a tap.
            G.Click("WeaponSkillTips/m_closeBtn");
            G.Until(() => !G.Visible("WeaponSkillTips"), "the tips to close");
            // The weapon type 2 row takes a tap too and opens its own tips.
            G.Click("WeaponTree/lstWeaponType2/Item0/btnItem");
            G.Until(() => G.Visible("WeaponSkillTips/txtSkillName"), "the bow's skill tips");
            CloseGearPanels();
        }

        [Fact]
        public void MedalPointLightsForTheSectionCost()
        {
            // The gift's coin and gold pay for the point; both amounts are read after it.
            TakeWelcomeGift();
            long coin = PlayerModel.Instance.humanInfo.money.Coin, gold = PlayerModel.Instance.humanInfo.money.Gold;
            OpenFunction(EMod.KMedal);
            G.Until(() => G.Visible("MedalMain/m_medalList/Item0"), "the medal panel's sections");
            G.Click("MedalMain/m_medalList/Item0");
            G.Until(() => G.Visible("MedalPoint/m_openPointBtn"), "the section's points");
            // The lit-point count before the tap; the wait below needs exactly one more.
            int lit = MedalModel.Instance.GetUnLockPointCount();
            G.Click("MedalPoint/m_openPointBtn");
            G.Until(() => MedalModel.Instance.GetUnLockPointCount() == lit + 1, "a lit point");
            // One point costs 100 coin and 10 gold.
            Assert.Equal(coin - 100, PlayerModel.Instance.humanInfo.money.Coin);
            Assert.Equal(gold - 10, PlayerModel.Instance.humanInfo.money.Gold);
        }
    


        [Fact]
        public void MoveSwapsRandomPropsForCoin()
        {
            GiveMoney(EMoney.Coin, 200);
            long coin = PlayerModel.Instance.humanInfo.money.Coin;
            OpenFunction(EMod.ModEquip);
            G.Until(() => G.Visible("EquipMain/bagGrid/Cell/btnItem"), "the equipment bag");
            G.Click("EquipMain/bagGrid/Cell/btnItem");
            G.Until(() => G.Visible("EquipDetail/background/equipTips1/btnTrans"), "the bag piece's details");
            G.Click("EquipDetail/background/equipTips1/btnTrans");
            G.Until(() => G.Visible("EquipTransProb/btnTrans"), "the move panel");
            // Only the first row of each side's prop list is compared.
            string left = Text("EquipTransProb/lstLeftProps/Item/labValue"), right = Text("EquipTransProb/lstRightProps/Item/labValue");
            G.Click("EquipTransProb/btnTrans");
            G.Until(() => G.Visible("EquipTransProb/btnComfirm"), "the move to end");
            // After the move, the two sides' first values have changed places.
            Assert.Equal(right, Text("EquipTransProb/lstLeftProps/Item/labValue"));
            Assert.Equal(left, Text("EquipTransProb/lstRightProps/Item/labValue"));
            Assert.Equal(coin - 200, PlayerModel.Instance.humanInfo.money.Coin);
            G.Click("EquipTransProb/btnComfirm");
            G.Until(() => !G.Visible("EquipTransProb"), "the move panel to close");
        }

        [Fact]
        public void RerollTakesABagPiecesProp()
        {
            GiveMoney(EMoney.Coin, 100);
            long coin = PlayerModel.Instance.humanInfo.money.Coin;
            OpenFunction(EMod.ModEquip);
            G.Until(() => G.Visible("EquipMain/bagGrid/Cell/btnItem"), "the equipment bag");
            // The bag count before the reroll; the bag piece is used up by it.
            int bag = EquipModel.Instance.bagEquips.Count;
            G.Click("EquipMain/bagGrid/Cell/btnItem");
            G.Until(() => G.Visible("EquipDetail/background/equipTips1/btnWash"), "the bag piece's details");
            G.Click("EquipDetail/background/equipTips1/btnWash");
            G.Until(() => G.Visible("EquipChangeProb/btnRefine"), "the reroll panel");
            G.Click("EquipChangeProb/btnRefine");
            G.Until(() => G.Visible("ChangeProbResult/newEquipProp"), "the reroll's result");
            // The bag piece was used up.
            Assert.Equal(bag - 1, EquipModel.Instance.bagEquips.Count);
            // The reroll costs 100 coin.
            Assert.Equal(coin - 100, PlayerModel.Instance.humanInfo.money.Coin);
            // The preselected row is the first blank one, so the worn piece gains a prop.
            List<DPropValue> props = EquipModel.Instance.bodyEquips[0].dEquip.plusPropList;
            // The value shown must equal the last random prop of body piece 0, the one just added.
            Assert.Equal(props[props.Count - 1].value.ToString(), Text("ChangeProbResult/newEquipProp/labValue"));
            G.Click("ChangeProbResult/m_closeBtn");
            G.Until(() => !G.Visible("ChangeProbResult"), "the result to close");
        }

        [Fact]
        public void SuitTipsShowTheWornSet()
        {
            OpenFunction(EMod.ModEquip);
            G.Until(() => G.Visible("EquipMain/m_suitBtn"), "the equipment panel");
            G.Click("EquipMain/m_suitBtn");
            G.Until(() => G.Visible("SuitTips/lstEquips/Item0"), "the set's tips");
            // ConfSuitLevel: set 1 of piece 101, the piece's part worn.
            Assert.Equal(ConfSuitLevel.Get(1, 1).suitName, Text("SuitTips/labTitle"));
            // The set's first row names item 101.
            Assert.Equal(ConfItem.Get(101).name, Text("SuitTips/lstEquips/Item0/labItemName"));
            // The row's set label is the set name followed by " Lv.1".
            Assert.Equal(ConfSuitLevel.Get(1, 1).suitName + " Lv.1", Text("SuitTips/lstEquips/Item0/labSuitName"));
            G.Click("SuitTips/m_closeBtn");
            G.Until(() => !G.Visible("SuitTips"), "the tips to close");
        }

        [Fact]
        public void RerolledPropIsRegained()
        {
            // The bag piece is given before the money: each helper logs in again, and both edits
            // are in place before the equipment window opens.
            GiveBagPiece();
            GiveMoney(EMoney.Coin, 100);
            OpenFunction(EMod.ModEquip);
            G.Until(() => G.Visible("EquipMain/bagGrid/Cell/btnItem"), "the equipment bag");
            G.Click("EquipMain/bagGrid/Cell/btnItem");
            G.Until(() => G.Visible("EquipDetail/background/equipTips1/btnWash"), "the bag piece's details");
            G.Click("EquipDetail/background/equipTips1/btnWash");
            // The worn piece's prop rows offer toggles that choose which prop the reroll replaces.
            G.Until(() => G.Visible("EquipChangeProb/lstLeftProps/Item0/tglSelected"), "the worn piece's props");
            // The worn piece's first prop is rerolled, so there is one to take back.
            G.Toggle("EquipChangeProb/lstLeftProps/Item0/tglSelected");
            // The worn pieces' first props are read after the choice and before the reroll, so the
            // regain can be checked against them.
            string before = FirstProps();
            G.Click("EquipChangeProb/btnRefine");
            G.Until(() => G.Visible("ChangeProbResult/layRev/btnRev"), "the result with its regain");
            // btnRev undoes the reroll.
            G.Click("ChangeProbResult/layRev/btnRev");
            // The first props of all worn pieces must match the earlier reading as text.
            G.Until(() => FirstProps() == before, "the old prop back");
            CloseGearPanels();
        }

        /// <summary>
        /// Takes the gift of the welcome mail (the first Mail row) through the chat's mail window,
        /// when it is still there.
        /// </summary>
        internal static void TakeWelcomeGift()
        {
            CloseGearPanels();
            // The mail window opens from the chat; that helper lives in ChatMailTests.
            ChatMailTests.OpenMailWindow();
            // Switches to the tab whose list holds the mails.
            G.Click("MailFriend/m_btns1");
            int row = -1;
            // row is assigned inside the predicate, so after the wait it holds the index of the
            // mail with mailSn 1.
            G.Until(() => (row = MailFriendModel.Instance.Mails.FindIndex(m => m.mailSn == 1)) >= 0, "the welcome mail");
            // The gift is taken only if it has produce and is not yet picked up, so later calls
            // just open and close the window.
            if (MailFriendModel.Instance.Mails[row].produces.Count > 0 && !MailFriendModel.Instance.Mails[row].pickup)
            {
                // The coin before taking the gift; the wait below needs it to have risen.
                long coin = CommonUtils.GetMoney(EMoney.Coin);
                // The row item's index is taken to be the mail's index in the model list.
                G.Until(() => G.Visible("MailFriend/m_mainPanels1/m_mailList/Item" + row), "the welcome mail's row");
                G.Click("MailFriend/m_mainPanels1/m_mailList/Item" + row);
                G.Until(() => G.Visible("MailFriend/m_mainPanels1/m_mailMain/m_button"), "the gift's button");
                G.Click("MailFriend/m_mainPanels1/m_mailMain/m_button");
                // Waits for both the coin rise and the "got" mark.
                G.Until(() => CommonUtils.GetMoney(EMoney.Coin) > coin && G.Visible("MailFriend/m_mainPanels1/m_mailMain/m_hasGet"), "the gift taken");
            }
            G.Click("MailFriend/m_closeBtn");
            G.Until(() => !G.Visible("MailFriend"), "the mail window to close");
        }

        /// <summary>Plays as a new role of a new account, then goes back to the login window.</summary>
        static void AsNewRole(System.Action play)
        {
            CloseGearPanels();
            G.ToLoginWindow();
            // A name of "N" plus 6 hex digits of a Guid serves as both the account and the role
            // name, so each call gets a fresh account; for example "N3fa9c1".
            string name = "N" + System.Guid.NewGuid().ToString("N").Substring(0, 6);
            G.EnterTown(name, name);
            // The finally block runs even when an assertion in play throws, so the following fact
            // never starts inside the throwaway role.
            try
            {
                play();
            }
            finally
            {
                CloseGearPanels();
                G.ToLoginWindow();
            }
        }

        [Fact]
        public void ANewRoleHasFullStaminaAndTakesTheWelcomeGift()
        {
            AsNewRole(() =>
            {
                // A new role starts with 0 coin.
                Assert.Equal(0, CommonUtils.GetMoney(EMoney.Coin));
                // A new role starts with the full stamina of level 1.
                Assert.Equal(ConfLevelUp.Get(1).lvActMax, CommonUtils.GetMoney(EMoney.Act));
                TakeWelcomeGift();
                // The gift gives 300 coin and 100 gold, counted from the new role's 0.
                G.Until(() => CommonUtils.GetMoney(EMoney.Coin) == 300 && CommonUtils.GetMoney(EMoney.Gold) == 100, "the gift's coin and gold");
            });
        }

        [Fact]
        public void ANewRoleIsRefusedTheMoveForWantOfCoin()
        {
            AsNewRole(() =>
            {
                OpenFunction(EMod.ModEquip);
                G.Until(() => G.Visible("EquipMain/bagGrid/Cell/btnItem"), "the equipment bag");
                G.Click("EquipMain/bagGrid/Cell/btnItem");
                G.Until(() => G.Visible("EquipDetail/background/equipTips1/btnTrans"), "the bag piece's details");
                G.Click("EquipDetail/background/equipTips1/btnTrans");
                G.Until(() => G.Visible("EquipTransProb/btnTrans"), "the move panel");
                G.Click("EquipTransProb/btnTrans");
                // With 0 coin the server refuses, and the tip shows system message 5001.
                G.Until(() => Text("Tips/Tip/Text") == SysMsgManager.GetMsg(5001), "the want-of-coin tip");
                // No confirm button means the move never happened.
                Assert.False(G.Visible("EquipTransProb/btnComfirm"));
            });
        }

        /// <summary>A piece's attack: its basic and random props.</summary>
        static int PieceAtk(DItem item)
        {
            // Sums the Atk entries of both the basic and the random props; a piece with none gives
            // 0.
            int atk = 0;
            foreach (DPropValue v in item.dEquip.basicProp) if (v.type == EProp.Atk) atk += v.value;
            foreach (DPropValue v in item.dEquip.plusPropList) if (v.type == EProp.Atk) atk += v.value;
            return atk;
        }

        [Fact]
        public void ABagPieceIsWornAndTheStatsFollow()
        {
            AsNewRole(() =>
            {
                OpenFunction(EMod.ModEquip);
                G.Until(() => G.Visible("EquipMain/bagGrid/Cell/btnItem"), "the equipment bag");
                // The worn piece in slot 0 and the first bag piece are kept before the swap.
                DItem worn = EquipModel.Instance.bodyEquips[0], piece = EquipModel.Instance.bagEquips[0];
                int atk = PlayerModel.Instance.humanInfo.prop.Atk;
                G.Click("EquipMain/bagGrid/Cell/btnItem");
                G.Until(() => G.Visible("EquipDetail/background/equipTips1/btnEquip"), "the bag piece's details");
                G.Click("EquipDetail/background/equipTips1/btnEquip");
                // Waits until body slot 0 holds the bag piece.
                G.Until(() => EquipModel.Instance.bodyEquips[0].itemId == piece.itemId, "the piece worn");
                // The piece taken off is now in the bag.
                Assert.Contains(EquipModel.Instance.bagEquips, e => e.itemId == worn.itemId);
                // Worked example: attack 100, taken-off piece 30, new piece 25 gives 95.
                G.Until(() => PlayerModel.Instance.humanInfo.prop.Atk == atk - PieceAtk(worn) + PieceAtk(piece), "the new piece's attack");
                // The HUD fight value must match the model's combat.
                Assert.Equal(PlayerModel.Instance.humanInfo.combat.ToString(), Text("MainTown/Head/FightVal"));
            });
        }

        [Fact]
        public void ALockedPieceIsKeptAndAnUnlockedOneBrokenDown()
        {
            AsNewRole(() =>
            {
                OpenFunction(EMod.ModEquip);
                G.Until(() => G.Visible("EquipMain/bagGrid/Cell/btnItem"), "the equipment bag");
                // The piece is kept so its sale price can be looked up after it is gone.
                DItem piece = EquipModel.Instance.bagEquips[0];
                int bag = EquipModel.Instance.bagEquips.Count;
                G.Click("EquipMain/bagGrid/Cell/btnItem");
                G.Until(() => G.Visible("EquipDetail/background/equipTips1/btnLock"), "the bag piece's details");
                G.Click("EquipDetail/background/equipTips1/btnLock");
                // The lock state is read from the client model's bag piece.
                G.Until(() => EquipModel.Instance.bagEquips[0].dEquip.isLock, "the piece locked");
                // A locked piece offers no breaking down.
                G.Click("EquipMain/bagGrid/Cell/btnItem");
                G.Until(() => G.Visible("EquipDetail/background/equipTips1/btnLock"), "the locked piece's details");
                // The locked piece's details show no break-down button.
                Assert.False(G.Visible("EquipDetail/background/equipTips1/btnResolve"));
                G.Click("EquipDetail/background/equipTips1/btnLock");
                G.Until(() => !EquipModel.Instance.bagEquips[0].dEquip.isLock, "the piece unlocked");
                G.Click("EquipMain/bagGrid/Cell/btnItem");
                G.Until(() => G.Visible("EquipDetail/background/equipTips1/btnResolve"), "the unlocked piece's details");
                // The new role starts at 0 coin, so afterwards its coin equals the sale price
                // exactly.
                G.Click("EquipDetail/background/equipTips1/btnResolve");
                // It pays its sale price (DataMaker: 10 coin).
                G.Until(() => EquipModel.Instance.bagEquips.Count == bag - 1 && CommonUtils.GetMoney(EMoney.Coin) == ConfItem.Get(piece.itemSn).salePrice, "the piece broken down for its price");
                // The broken-down piece is no longer in the bag.
                Assert.DoesNotContain(EquipModel.Instance.bagEquips, e => e.itemId == piece.itemId);
            });
        }

        [Fact]
        public void ALockedDeploySlotShowsItsUnlockText()
        {
            OpenFunction(EMod.ModHumanProp);
            G.Until(() => G.Visible("PlayerAttr/tglSetup"), "the attribute panel");
            G.Toggle("PlayerAttr/tglSetup");
            // Skill slot 2 is still locked, so tapping it shows a tip instead of the picker.
            G.Click("PlayerAttr/btnSkill2");
            // The tip is the unlockDesc of ModCloakSkillDeploy's row 2.
            G.Until(() => Text("Tips/Tip/Text") == ConfFunction.Get((int)EMod.ModCloakSkillDeploy, 2).unlockDesc, "the skill slot's unlock text");
            G.Click("PlayerAttr/btnHorse12");
            // Assist slot btnHorse12 shows the unlockDesc of ModAssistDeploy's row 1.
            G.Until(() => Text("Tips/Tip/Text") == ConfFunction.Get((int)EMod.ModAssistDeploy, 1).unlockDesc, "the assist slot's unlock text");
            G.Click("PlayerAttr/m_closeBtn");
        }

        /// <summary>The first random prop of each worn piece.</summary>
        static string FirstProps()
        {
            // Joins one entry per worn piece: the itemId, a colon, and the first random prop's
            // type and value, or nothing when the piece has none. For example: "7:Atk=5,8:".
            return string.Join(",", EquipModel.Instance.bodyEquips.ConvertAll(e => e.itemId + ":" + (e.dEquip.plusPropList.Count > 0 ? e.dEquip.plusPropList[0].type + "=" + e.dEquip.plusPropList[0].value : "")));
        }

        /// <summary>The last ConfEquipIntensify level, which has no next row.</summary>
        static int TopStrengthenLevel()
        {
            int top = 0;
            while (ConfEquipIntensify.Get(top + 1) != null) top++;
            return top;
        }

        /// <summary>Sets the worn pieces' strengthen level on the server (with plainBag, the bag
        /// pieces lose their random props), then logs the role in again.</summary>
        static void ReenterWithWornPiecesAt(int level, bool plainBag)
        {
            lock (G.Server.Players.Lock)
            {
                var role = G.Server.Players.GetRole((int)PlayerModel.Instance.humanInfo.id);
                foreach (var e in role.Equips.Values)
                {
                    // Container 0 marks a worn piece here; all other pieces are treated as bag
                    // pieces.
                    if (e.dEquip.container == 0) e.dEquip.intensifyLv = level;
                    else if (plainBag) e.dEquip.plusPropList.Clear();
                }
            }
            // The account and name are read while the role is still logged in, and are used to log
            // the same role back in.
            string account = PlayerModel.Instance.AccountCode, name = PlayerModel.Instance.humanInfo.name;
            G.ToLoginWindow();
            G.EnterTown(account, name);
        }

        [Fact]
        public void WornPiecesAtTheTopStrengthenLevelLeaveTheTownAndTheBagWhole()
        {
            AsNewRole(() =>
            {
                // The worn pieces strengthened to the last level, and the spares in the bag no better
                // than them (no random props).
                int top = TopStrengthenLevel();
                // With plainBag the spares have no random props, so none beats a worn piece.
                ReenterWithWornPiecesAt(top, true);
                // After logging in again, every worn piece is at the top level.
                Assert.All(EquipModel.Instance.bodyEquips, e => Assert.Equal(top, e.dEquip.intensifyLv));
                // The HUD's show goes on past the bag's red dot to the daily rows.
                G.Until(() => G.Visible("MainTown/Widgets/Daily/List/Item0"), "the town's daily rows");
                OpenFunction(EMod.ModEquip);
                G.Until(() => G.Visible("EquipMain/bagGrid/Cell/btnItem"), "the equipment bag");
                // The worn pieces' tips compare with the next level too: the window fills on to the bag.
                Assert.Equal("+" + top, Text("EquipMain/bodyItems/0/labLevel"));
                // The bag label reads "count/max", using GlobalParamConfig.maxItemEquipBagNum1.
                Assert.Equal(EquipModel.Instance.bagEquips.Count + "/" + GlobalParamConfig.maxItemEquipBagNum1, Text("EquipMain/labBagNum"));
            });
        }

        [Fact]
        public void StrengtheningAWornPieceToTheTopLevelEndsWithTheLevelAndTheCombatGainShown()
        {
            AsNewRole(() =>
            {
                // The worn pieces one below the last level, so this strengthen reaches it.
                int top = TopStrengthenLevel();
                // plainBag is false, so the bag pieces keep their props and one can serve as
                // fodder.
                ReenterWithWornPiecesAt(top - 1, false);
                OpenStrengthenOfTheFirstWornPiece();
                PutFodderIn();
                G.Click("EquipStrengthen/btnOK");
                G.Until(() => !G.Visible("EquipStrengthen"), "the strengthen to end");
                // One strengthen takes the first worn piece from top − 1 to the top level.
                Assert.Equal("+" + top, Text("EquipMain/bodyItems/0/labLevel"));
                // The combat gain panel must still appear when the top level is reached.
                G.Until(() => G.Visible("FightValUp"), "the combat gain shown");
            });
        }
    }
}
