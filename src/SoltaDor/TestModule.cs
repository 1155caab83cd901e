/*
 * Builds a local test dungeon session without server data. EnterTestRep reads settings from
 * PlayerPrefs, with defaults, and looks them up in config tables to build the player, two weapons,
 * their deployments and skills. It then hands server-style messages to MsgHandler under each
 * message's own id, ending with SCInstEnterEnd for the chosen dungeon. RestartRep sends only that
 * final message again, reusing the scene's current dungeon config.
 */
namespace SoltaDor
{
    public class TestModule : BaseModule
    {
        public static TestModule Instance;

        public static bool IsTestRep;
        public override void Init()
        {
            base.Init();
            Instance = this;
            Enable = true;
        }

        public override void Update()
        {
            base.Update();
        }

        public void EnterTestRep(bool isFirst = true)
        {
            // On a first entry the dungeon sn comes from the TestRepSn pref, defaulting to 103.
            // Otherwise the dungeon already loaded in SceneModule is reused.
            ConfRep cfgRep = isFirst ? ConfRep.Get(UnityEngine.PlayerPrefs.GetInt("TestRepSn", 103)) : SceneModule.Instance.CfgRep;
            if (cfgRep == null)
                return;
            int playerSn = 1;
            ConfPlayer cfgPlayer = ConfPlayer.Get(playerSn);
            if (cfgPlayer == null)
                return;
            msg.DProp prop = new msg.DProp();
            // Only as many properties are set as the shorter of the two config arrays allows, so
            // any unpaired name or value is ignored.
            for (int i = 0, imax = cfgPlayer.propName.Length < cfgPlayer.propValue.Length ? cfgPlayer.propName.Length : cfgPlayer.propValue.Length; i < imax; ++i)
            {
                // Each config name is matched by reflection to a DProp property. Names with no
                // matching property are skipped, and each value must fit its property's type.
                System.Reflection.PropertyInfo field = prop.GetType().GetProperty(cfgPlayer.propName[i]);
                if (null != field)
                    field.SetValue(prop, cfgPlayer.propValue[i], null);
            }
            int palyerLevel = UnityEngine.PlayerPrefs.GetInt("TestRepPlayerLevel", 1);
            ConfLevelUp cfgLevelUp = ConfLevelUp.Get(palyerLevel);
            // These assignments come after the reflection loop, so level-up values replace any
            // HpMax, Atk or Def set from the player config.
            if (cfgLevelUp != null)
            {
                prop.HpMax = cfgLevelUp.lvHpMax;
                prop.Atk = cfgLevelUp.lvAtk;
                prop.Def = cfgLevelUp.lvDef;
            }
            msg.DHuman human = new msg.DHuman{playerSn = playerSn, prop = prop, level = palyerLevel, money = new msg.DMoney()};
            PlayerModel.Instance.humanInfo = human;

            BattleLogicModule.Instance.setFightType(msg.EFight.FightExtInst);

            // The weapons model is cleared before the new weapon list is dispatched.
            WeaponsModel.Instance.Clear();
            msg.SCGetWeapon scGetWeapon = new msg.SCGetWeapon();
            scGetWeapon.weapon.Add(GetWeapon(1));
            scGetWeapon.weapon.Add(GetWeapon(2));
            MsgHandler.Call(scGetWeapon._msgid(), scGetWeapon);
            if (scGetWeapon.weapon[0].type == scGetWeapon.weapon[1].type)
                GameLog.Sytabex.Error($"测试副本配置了两把相同护甲的兵器，只有一把有效");

            msg.SCWeaponDeploy scWeaponDeploy = new msg.SCWeaponDeploy();
            msg.DDeploy deploy = new msg.DDeploy();
            deploy.num = 1;
            // Deployment indexes 1 and 2 read the same weapon prefs as GetWeapon, so each
            // deployment refers to the weapon built for the same index.
            deploy.info.Add(GetWeaponDeploy(1));
            deploy.info.Add(GetWeaponDeploy(2));
            deploy.skillSn.AddRange(GetSpecialSkillList());
            scWeaponDeploy.info.Add(deploy);
            MsgHandler.Call(scWeaponDeploy._msgid(), scWeaponDeploy);

            MedalModel.Instance.CloakInfo = new msg.DCloakInfo() { sn = 1 };

            msg.SCInstEnterEnd scInstEnterEnd = new msg.SCInstEnterEnd();
            scInstEnterEnd.repSn = cfgRep.sn;
            // A single empty drop entry goes with the enter-end message.
            scInstEnterEnd.drops.Add(new msg.DDropProduce());
            MsgHandler.Call(scInstEnterEnd._msgid(), scInstEnterEnd);
        }

        msg.DWeapon GetWeapon(int index)
        {
            msg.DWeapon weapon = new msg.DWeapon();
            // The weapon sn comes from TestRepWeaponSn1 or TestRepWeaponSn2, defaulting to 9302
            // for index 1 and 9306 otherwise. If that sn has no config, the weapon is returned
            // with all fields at their defaults.
            ConfWeaponBasic cfgWeaponBasic = ConfWeaponBasic.Get(UnityEngine.PlayerPrefs.GetInt($"TestRepWeaponSn{index}", index == 1 ? 9302 : 9306));
            if (cfgWeaponBasic != null)
            {
                weapon.type = cfgWeaponBasic.attributeType;
                weapon.sn = cfgWeaponBasic.sn;
                // The break leaves only the inner loop. If several advance entries match both the
                // type and the weapon sn, the last one sets advanceLv.
                foreach (var cfgItem in ConfWeaponAdvance.array)
                {
                    if (cfgItem.sn == weapon.type)
                    {
                        foreach (var subItem in cfgItem.confWeaponAdvancesub)
                        {
                            if(subItem.weaponBasicSn == weapon.sn)
                            {
                                weapon.advanceLv = cfgItem.advLv;
                                break;
                            }
                        }
                    }
                }
                weapon.starLv = UnityEngine.PlayerPrefs.GetInt($"TestRepWeaponStarLv{index}", 1);
                weapon.sagecraftLv = UnityEngine.PlayerPrefs.GetInt($"TestRepWeaponSagecraftLv{index}", 1);
            }
            return weapon;
        }

        msg.DWeaponDeploy GetWeaponDeploy(int index)
        {
            ConfWeaponBasic cfgWeaponBasic = ConfWeaponBasic.Get(UnityEngine.PlayerPrefs.GetInt($"TestRepWeaponSn{index}", index == 1 ? 9302 : 9306));
            msg.DWeaponDeploy deploy = new msg.DWeaponDeploy();
            if (cfgWeaponBasic != null)
            {
                deploy.weaponType = cfgWeaponBasic.attributeType;
                deploy.weaponSn = cfgWeaponBasic.sn;
            }
            int horseSn = 0;
            horseSn = UnityEngine.PlayerPrefs.GetInt($"TestRepHorseSn{index}", 0);
            if (horseSn != 0)
                deploy.horse = new msg.DHorseScore { horseSn = horseSn, score = GetHorseScore($"TestRepHorseLevel{index}") };
            // The pref key joins the index and the slot number. For index 2, slot 1 reads
            // TestRepAssistHorseSn21. A value of 0 leaves that slot empty.
            horseSn = UnityEngine.PlayerPrefs.GetInt($"TestRepAssistHorseSn{index}{1}", 0);
            if (horseSn != 0)
                deploy.assist.Add(new msg.DHorseScore { horseSn = horseSn, score = GetHorseScore($"TestRepAssistHorseLevel{index}{1}") });
            horseSn = UnityEngine.PlayerPrefs.GetInt($"TestRepAssistHorseSn{index}{2}", 0);
            if (horseSn != 0)
                deploy.assist.Add(new msg.DHorseScore { horseSn = horseSn, score = GetHorseScore($"TestRepAssistHorseLevel{index}{2}") });
            return deploy;
        }

        int GetHorseScore(string prefsName)
        {
            int horseLevel = UnityEngine.PlayerPrefs.GetInt(prefsName, 1);
            int horseScore = 0;
            var cfgHorseLevel = ConfHorseGradeLevel.Get(horseLevel);
            if (cfgHorseLevel != null)
                horseScore = cfgHorseLevel.grade - 1;
            return horseScore;
        }

        System.Collections.Generic.List<int> GetSpecialSkillList()
        {
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
            // Up to three skill sns are read from TestRepSpecialSkillSn1 to
            // TestRepSpecialSkillSn3, keeping only positive values.
            for (int i = 1; i <= 3; ++i)
            {
                int sn = UnityEngine.PlayerPrefs.GetInt($"TestRepSpecialSkillSn{i}", 0);
                if (sn > 0)
                    list.Add(sn);
            }
            return list;
        }

        public void RestartRep()
        {
            // Only the enter-end message is dispatched again. The player, weapons and deployments
            // set by EnterTestRep stay as they are.
            if(IsTestRep)
            {
                msg.SCInstEnterEnd scInstEnterEnd = new msg.SCInstEnterEnd();
                scInstEnterEnd.repSn = SceneModule.Instance.CfgRep.sn;
                scInstEnterEnd.drops.Add(new msg.DDropProduce());
                MsgHandler.Call(scInstEnterEnd._msgid(), scInstEnterEnd);
            }
        }
    }
}
