/*
 * Loads game-wide tuning values from the ConfParam table into public static fields when Init runs,
 * so every field holds only its C# default until then. Each field is filled by a typed reader that
 * returns the row's value when the key exists and parses, and a fallback default otherwise.
 * Composite values are stored as text: '|' separates list items and ';' separates the parts inside
 * one item, and the array, dictionary, coin-model and monster-experience parsers split them apart.
 * Horse equipment names come from a system message instead, and coin model bands and monster
 * experience percentages live in private collections reached through lookup methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UniCore;

namespace SoltaDor
{
    public static class GlobalParamConfig
    {
        /// <summary>
        /// One coin-amount band read from a coinModel entry; min and max are both inclusive bounds,
        /// and modelAsset is the asset name returned for amounts inside them.
        /// </summary>
        private struct CoinModelInfo
        {
            public int min;
            public int max;
            public string modelAsset;
        }
        /// <summary>
        /// Read by GetFloatParam, so it is 1.5 when the critValue row is missing or is not a valid
        /// invariant-culture number.
        /// </summary>
        public static float critValue;
        public static float armorAntiPct;
        public static float godWeaponArmorAntiPct;
        public static int minBulletParaCurveDist;
        public static int initWeaponEnergy;
        public static int maxWeaponEnergy;
        public static int changeWeaponCoolTime;
        public static int autoNotAttackStateTime;
        public static int godSkillDuration;
        public static int godSkillPowerMax;
        public static int godSkillPowerCost;
        public static int godWeaponSkillCoolTime;
        public static int ancientSkillCoolTime;
        public static float healthBottleTime;
        public static float healthBottleRecoverPct;
        public static int notRepZoneBuff;
        public static int soulStayTime;
        public static int soulGetRange;
        public static int soulFlySpeed;
        public static int dropStayTime;
        public static int dropFlySpeed;
        public static int dropDetectRange;
        public static int dropParaCurveHeight;
        public static int dropParaCurveRange;
        public static int dropParaCurveTime;
        public static string dropWhiteEffect;
        public static string dropBlueEffect;
        public static string dropPurpleEffect;
        public static string dropGoldEffect;
        public static float dropForcePickupFlyTime;
        public static int spawnMonsterInterval;
        public static int reLiveAddGodEnergy;
        /// <summary>
        /// Stored as a fraction: the config holds a whole number out of 10000, so the default 5000
        /// becomes 0.5 and 2500 would become 0.25.
        /// </summary>
        public static float godStateWeaponSkillCDPct;
        public static int autoRecoverEnergy;
        public static int autoRecoverEnergyInterval;
        public static float playerMoveSpeedInMainTown;
        public static float dropCoinFloatRatio;
        public static string dropQualityBlueIcon;
        public static string dropQualityPurpleIcon;
        public static string dropQualityGoldIcon;
        public static string repFinishAct;
        public static float repFinishCanControlTime;
        /// <summary>
        /// Filled by splitting one '|'-separated string; when the key is missing, splitting the
        /// empty default yields a single empty-string element, not an empty array. The other string
        /// arrays split in Init behave the same way.
        /// </summary>
        public static string[] playerInteractionActs;
        public static string playerBackMainTownFirstAct;
        public static string playerBackMainTownSecondAct;
        public static string playerLevelUpAct;
        public static float levelUpShowInterval;
        public static float invincibleMillisec;
        /// <summary>
        /// Held in seconds: the config value is in milliseconds and Init divides it by 1000, so the
        /// default 1000 becomes 1.
        /// </summary>
        public static float rankOpenTime;
        /// <summary>
        /// Also converted from milliseconds to seconds; the default 5000 gives 5.
        /// </summary>
        public static float rankBtnReFreshTime;
        public static string instRevive;
        public static string[] selectWeaponAct;
        public static int reviveSkillId;
        public static string[] dropSoundRes;
        public static int RandomRepActRecover;
        public static int RandomRepTimesCostGold;
        public static int RandomRepActCost;
        /// <summary>
        /// Parsed by GetIntArrParam, so the key must be present with only integer items or Init
        /// throws.
        /// </summary>
        public static int[] RandomRepReliveCost;
        /// <summary>
        /// Built by GetDictIIParam from "key;value" pairs; a missing key gives an empty dictionary
        /// rather than null.
        /// </summary>
        public static Dictionary<int, int> RandomRepActBuyCostGold;
        public static int RandomRepActBuyValue;
        public static string[] RandomRepActDayBuyMax;
        public static int initAncientEnergy;
        public static int maxAncientEnergy;
        public static int perCostAncientEnergy;
        public static int autoRecoverAncientEnergy;
        public static int autoRecoverAncientEnergyInterval;
        public static int initShiftEnergy;
        public static int maxShiftEnergy;
        public static int perCostShiftEnergy;
        public static int autoRecoverShiftEnergy;
        public static int autoRecoverShiftEnergyInterval;
        public static int maxShapeshiftEnergy;
        public static int shapeshiftDuration;
        public static int maxHorseDuntEnergy;
        public static int perCostHorseDuntEnergy;
        public static int autoRecoverHorseDuntEnergy;
        public static int autoRecoverHorseDuntEnergyInterval;
        public static int weaponTalentReset;
        public static int weaponNumberMax;
        public static int repDefendModeGodhoodCoolTimePct;
        /// <summary>
        /// In milliseconds: the config value is in seconds and Init multiplies it by 1000, so 5
        /// becomes 5000.
        /// </summary>
        public static int repTimeModeReviveRecoverTime;
        public static int repGuardModeFailedSelfBuff;
        public static int repGuardModeFailedEnemyBuff;
        public static int repGuardModeReviveRecoverTargetHpPct;
        public static int mountCoolTime;
        public static int dismountCoolTime;
        public static int horseGetHurtParam;
        public static int petSummonSkillID;
        public static int petSummonTimes;
        public static int alternateTime;
        /// <summary>
        /// Filled from the key chatItemMaxCount, whose first letter is lower case, unlike the
        /// field.
        /// </summary>
        public static int ChatItemMaxCount;
        public static int chatCDInChannelWorld;
        public static int chatLengthMax;
        public static int monsterGlobalActiveTime;
        public static string monsterSpecialBornAct1;
        /// <summary>
        /// Read through GetDoubleParam with no explicit default, so it is 0 when the key is missing
        /// or unparsable; hurtFloatRatio is read the same way.
        /// </summary>
        public static MnDouble damageCoefficient;
        public static int[] weaponExpParam;
        public static Dictionary<int, int> holeColor;
        public static string battleVictoryAct;
        public static MnDouble hurtFloatRatio;
        public static int horseSpecialSkillLimitNum;
        public static int weaponResetCostGold;
        public static int[] SagecraftQuality;
        public static string[] horseBoxGradeRange;
        public static int[] lotteryNpcSn;
        public static int[] horseBoxGradeRatio;
        public static int[] questHardInfo;
        public static string dailyHourReset;
        public static int[] horseEquipGarde;
        public static int[] horseEquipAddGarde;
        /// <summary>
        /// Not a ConfParam value: Init and FreshHorseEquip split the text of system message 19008
        /// on '|'.
        /// </summary>
        public static string[] horseEquipName;
        public static int challengeStarLimit;
        public static string createRoleSceneName;
        public static string horseSceneName;
        public static string playerAttributeSceneName;
        public static string medalSceneName;
        public static int medalPlayerModelSn;
        public static int challengeRepBattleSec;
        public static int[] DaylotteryTier;
        public static string startGameMusic;
        public static float startGameMusicVolume;
        public static string TeamSceneName;
        public static int[] WeekBoxModels;
        public static string TimeDragonScene;
        public static string GoblinScene;
        public static string DaylotteryScene;
        public static int playEnterRepAnimTime;
        public static int WeekNpcModel;
        public static int maxItemEquipBagNum1;
        public static int WeekLotteryStartNoticeSn;
        public static int WeekLotteryEndNoticeSn;
        public static int WeekLotteryWillOpenNoticeSn;
        public static int WeekLotteryWillCloseNoticeSn;
        public static int ChallRepStartNoticeSn;
        public static int ChallRepEndNoticeSn;
        public static int ChallOverNoticeSn;
        public static int ChallEndFourOutNoticeSn;
        public static int ChallEndFourInNoticeSn;
        public static int ChallEndFivemInNoticeSn;
        public static string loginSceneName;
        public static int loginShowPlayerSn;
        public static int loginShowPlayerHorseSn;
        public static int loginShowPlayerCloakSn;
        public static string WeaponSceneName;
        public static float startMoveRecallDelay;
        // Same limit as CreateTeamCtrl's team name check.
        public const int TEAM_NAME_LIMIT = 16;

        /// <summary>
        /// Filled only by InitCoinModel and searched in insertion order by GetCoinModelAsset.
        /// </summary>
        private static List<CoinModelInfo> m_coinModelList = new List<CoinModelInfo>();
        
        /// <summary>
        /// Maps an integer monster type to a fraction derived from an integer percentage; filled by
        /// InitMonsterExpPct and read by GetMonsterExpPct.
        /// </summary>
        private static Dictionary<int, float> m_monsterExpPct = new Dictionary<int, float>();

        /// <summary>
        /// Must run before any field here is read, since none has a config value until then. Every
        /// reader goes through ConfParam.Get, so the parameter table has to be available first; the
        /// system message lookup and the two private collections are filled last.
        /// </summary>
        public static void Init()
        {
            critValue = GetFloatParam("critValue", 1.5f);
            armorAntiPct = GetFloatParam("armorAntiPct");
            godWeaponArmorAntiPct = GetFloatParam("godWeaponArmorAntiPct", 0.5f);
            minBulletParaCurveDist = GetIntParam("minBulletParaCurveDist", 100);
            initWeaponEnergy = GetIntParam("initWeaponEnergy", 100);
            maxWeaponEnergy = GetIntParam("maxWeaponEnergy", 100);
            changeWeaponCoolTime = GetIntParam("changeWeaponCoolTime", 1000);
            autoNotAttackStateTime = GetIntParam("autoNotAttackStateTime", 10000);
            godSkillDuration = GetIntParam("godSkillDuration", 10000);
            godSkillPowerMax = GetIntParam("godSkillPowerMax", 400);
            godSkillPowerCost = GetIntParam("godSkillPowerCost", 0);
            godWeaponSkillCoolTime = GetIntParam("godWeaponSkillCoolTime", 0);
            ancientSkillCoolTime = GetIntParam("ancientSkillCoolTime", 10000);
            healthBottleTime = GetFloatParam("healthBottleTime", 10);
            healthBottleRecoverPct = GetFloatParam("healthBottleRecoverPct", 0.7f);
            notRepZoneBuff = GetIntParam("notRepZoneBuff");
            soulStayTime = GetIntParam("soulStayTime", 1000);
            soulGetRange = GetIntParam("soulGetRange", 200);
            soulFlySpeed = GetIntParam("soulFlySpeed", 2000);
            dropStayTime = GetIntParam("dropStayTime", 1000);
            dropFlySpeed = GetIntParam("dropFlySpeed", 2000);
            dropDetectRange = GetIntParam("dropDetectRange", 500);
            dropParaCurveHeight = GetIntParam("dropParaCurveHeight", 300);
            dropParaCurveRange = GetIntParam("dropParaCurveRange", 200);
            dropParaCurveTime = GetIntParam("dropParaCurveTime", 1000);
            dropWhiteEffect = GetStringParam("dropWhiteEffect");
            dropBlueEffect = GetStringParam("dropBlueEffect");
            dropPurpleEffect = GetStringParam("dropPurpleEffect");
            dropGoldEffect = GetStringParam("dropGoldEffect");
            dropForcePickupFlyTime = GetFloatParam("dropForcePickupFlyTime", 1);
            spawnMonsterInterval = GetIntParam("spawnMonsterInterval", 300);
            reLiveAddGodEnergy = GetIntParam("reLiveAddGodEnergy", 100);
            // The int is divided by 10000f, giving a float fraction rather than an integer result.
            godStateWeaponSkillCDPct = GetIntParam("godStateWeaponSkillCDPct", 5000) / 10000f;
            autoRecoverEnergy = GetIntParam("autoRecoverEnergy", 50);
            autoRecoverEnergyInterval = GetIntParam("autoRecoverEnergyInterval", 1000);
            playerMoveSpeedInMainTown = GetFloatParam("playerMoveSpeedInMainTown", 6);
            dropCoinFloatRatio = GetFloatParam("dropCoinFloatRatio", 0.1f);
            dropQualityBlueIcon = GetStringParam("dropQualityBlueIcon");
            dropQualityPurpleIcon = GetStringParam("dropQualityPurpleIcon");
            dropQualityGoldIcon = GetStringParam("dropQualityGoldIcon");
            repFinishAct = GetStringParam("repFinishAct", "MissionClear");
            repFinishCanControlTime = GetFloatParam("repFinishCanControlTime", 0.0f);
            // With a missing key, GetStringParam returns the empty default and Split gives [""],
            // one empty item.
            playerInteractionActs = GetStringParam("playerInteractionActs").Split('|');
            playerBackMainTownFirstAct = GetStringParam("playerBackMainTownFirstAct");
            playerBackMainTownSecondAct = GetStringParam("playerBackMainTownSecondAct");
            playerLevelUpAct = GetStringParam("playerLevelUpAct");
            levelUpShowInterval = GetFloatParam("levelUpShowInterval", 1f);
            // Dividing by 1000 converts milliseconds into seconds.
            rankOpenTime = GetFloatParam("rankOpenTime", 1000) / 1000f;
            rankBtnReFreshTime = GetFloatParam("rankBtnReFreshTime", 5000) / 1000f;
            instRevive = GetStringParam("instRevive");

            selectWeaponAct = GetStringParam("selectWeaponAct").Split('|');
            reviveSkillId = GetIntParam("reviveSkillId");

            dropSoundRes = GetStringParam("dropSoundRes").Split('|');

            RandomRepActRecover = GetIntParam("RandomRepActRecover");
            RandomRepTimesCostGold = GetIntParam("RandomRepTimesCostGold");
            RandomRepActCost = GetIntParam("RandomRepActCost");
            // GetIntArrParam calls int.Parse on every item, so a missing key, an empty item or a
            // non-integer item throws here and stops the rest of Init.
            RandomRepReliveCost = GetIntArrParam("RandomRepReliveCost");
            RandomRepActBuyCostGold = GetDictIIParam("RandomRepActBuyCostGold");
            RandomRepActBuyValue = GetIntParam("RandomRepActBuyValue");
            RandomRepActDayBuyMax = GetStringParam("RandomRepActDayBuyMax").Split('|');

            initAncientEnergy = GetIntParam("initAncientEnergy");
            maxAncientEnergy = GetIntParam("maxAncientEnergy", 100);
            perCostAncientEnergy = GetIntParam("perCostAncientEnergy");
            autoRecoverAncientEnergy = GetIntParam("autoRecoverAncientEnergy");
            autoRecoverAncientEnergyInterval = GetIntParam("autoRecoverAncientEnergyInterval", 1000);
            initShiftEnergy = GetIntParam("initShiftEnergy");
            maxShiftEnergy = GetIntParam("maxShiftEnergy", 100);
            perCostShiftEnergy = GetIntParam("perCostShiftEnergy");
            autoRecoverShiftEnergy = GetIntParam("autoRecoverShiftEnergy");
            autoRecoverShiftEnergyInterval = GetIntParam("autoRecoverShiftEnergyInterval", 1000);
            maxShapeshiftEnergy = GetIntParam("maxShapeshiftEnergy", 100);
            shapeshiftDuration = GetIntParam("shapeshiftDuration", 10000);

            maxHorseDuntEnergy = GetIntParam("maxHorseDuntEnergy", 100);
            perCostHorseDuntEnergy = GetIntParam("perCostHorseDuntEnergy");
            autoRecoverHorseDuntEnergy = GetIntParam("autoRecoverHorseDuntEnergy");
            autoRecoverHorseDuntEnergyInterval = GetIntParam("autoRecoverHorseDuntEnergyInterval", 1000);

            weaponTalentReset = GetIntParam("weaponTalentReset");
            weaponNumberMax = GetIntParam("weaponNumberMax");

            repDefendModeGodhoodCoolTimePct = GetIntParam("repDefendModeGodhoodCoolTimePct");
            // Seconds converted to milliseconds.
            repTimeModeReviveRecoverTime = GetIntParam("repTimeModeReviveRecoverTime") * 1000;
            repGuardModeFailedSelfBuff = GetIntParam("repGuardModeFailedSelfBuff");
            repGuardModeFailedEnemyBuff = GetIntParam("repGuardModeFailedEnemyBuff");
            repGuardModeReviveRecoverTargetHpPct = GetIntParam("repGuardModeReviveRecoverTargetHpPct");

            mountCoolTime = GetIntParam("mountCoolTime");
            dismountCoolTime = GetIntParam("dismountCoolTime");
            horseGetHurtParam = GetIntParam("horseGetHurtParam");

            petSummonTimes = GetIntParam("petSummonTimes");
            petSummonSkillID = GetIntParam("petSummonSkillID");
            alternateTime = GetIntParam("alternateTime");
            
            ChatItemMaxCount = GetIntParam("chatItemMaxCount");
            chatCDInChannelWorld = GetIntParam("chatCDInChannelWorld");
            chatLengthMax = GetIntParam("chatLengthMax");

            monsterGlobalActiveTime = GetIntParam("monsterGlobalActiveTime");
            monsterSpecialBornAct1 = GetStringParam("monsterSpecialBornAct1");

            damageCoefficient = GetDoubleParam("damageCoefficient");
            weaponExpParam = GetIntArrParam("weaponExpParam");

            holeColor = GetDictIIParam("holeColor");

            battleVictoryAct = GetStringParam("battleVictoryAct");
            hurtFloatRatio = GetDoubleParam("hurtFloatRatio");
            
            horseSpecialSkillLimitNum = GetIntParam("horseSpecialSkillLimitNum");

            weaponResetCostGold = GetIntParam("weaponResetCostGold", 20);

            SagecraftQuality = GetIntArrParam("SagecraftQuality");

            horseBoxGradeRange = GetStringParam("horseBoxGradeRange").Split('|');

            lotteryNpcSn = GetIntArrParam("lotteryNpcSn");
            horseBoxGradeRatio = GetIntArrParam("horseBoxGradeRatio");

            questHardInfo = GetIntArrParam("questHardInfo");

            dailyHourReset = GetStringParam("dailyHourReset");

            horseEquipGarde = GetIntArrParam("horseEquipGarde");
            horseEquipAddGarde = GetIntArrParam("horseEquipAddGarde");
            challengeStarLimit = GetIntParam("challengeStarLimit");

            createRoleSceneName = GetStringParam("createRoleSceneName");

            horseSceneName = GetStringParam("horseSceneName");

            playerAttributeSceneName = GetStringParam("playerAttributeSceneName");

            medalSceneName = GetStringParam("medalSceneName");

            medalPlayerModelSn = GetIntParam("medalPlayerModelSn");


            WeaponSceneName = GetStringParam("WeaponSceneName");

            challengeRepBattleSec = GetIntParam("challengeRepBattleSec");

            DaylotteryTier = GetIntArrParam("DaylotteryTier");

            startGameMusic =GetStringParam("startGameMusic");
            startGameMusicVolume = GetFloatParam("startGameMusicVolume",1);

            TeamSceneName = GetStringParam("TeamSceneName");

            WeekBoxModels = GetIntArrParam("WeekBoxModels");

            TimeDragonScene = GetStringParam("TimeDragonScene");
            GoblinScene = GetStringParam("GoblinScene");
            DaylotteryScene = GetStringParam("DaylotteryScene");

            // The key name differs from the field name, so renaming either side breaks the link.
            playEnterRepAnimTime = GetIntParam("BattleBeginActTime");

            WeekNpcModel = GetIntParam("WeekNpcModel");
            maxItemEquipBagNum1 = GetIntParam("maxItemEquipBagNum1");

            WeekLotteryStartNoticeSn = GetIntParam("WeekLotteryStartNoticeSn");
            WeekLotteryEndNoticeSn = GetIntParam("WeekLotteryEndNoticeSn");
            WeekLotteryWillOpenNoticeSn = GetIntParam("WeekLotteryWillOpenNoticeSn");
            WeekLotteryWillCloseNoticeSn = GetIntParam("WeekLotteryWillCloseNoticeSn");
            ChallRepStartNoticeSn = GetIntParam("ChallRepStartNoticeSn");
            ChallRepEndNoticeSn = GetIntParam("ChallRepEndNoticeSn");
            ChallOverNoticeSn = GetIntParam("ChallOverNoticeSn");
            ChallEndFourOutNoticeSn = GetIntParam("ChallEndFourOutNoticeSn");
            ChallEndFourInNoticeSn = GetIntParam("ChallEndFourInNoticeSn");
            ChallEndFivemInNoticeSn = GetIntParam("ChallEndFivemInNoticeSn");

            loginSceneName = GetStringParam("loginSceneName");

            loginShowPlayerSn = GetIntParam("loginShowPlayerSn");
            loginShowPlayerHorseSn = GetIntParam("loginShowPlayerHorseSn");

            loginShowPlayerCloakSn = GetIntParam("loginShowPlayerCloakSn");
            startMoveRecallDelay = GetFloatParam("startMoveRecallDelay", 0.5f);

            // System message 19008 holds the equipment names as one '|'-separated text;
            // FreshHorseEquip repeats this same read.
            ConfSysMsg confSysMsg = ConfSysMsg.Get(19008);
            horseEquipName = confSysMsg.data.Split('|');

            // Both helpers add into collections created with the class; InitCoinModel appends
            // without clearing, and GetCoinModelAsset takes the first matching band.
            InitCoinModel();

            InitMonsterExpPct();
        }

        /// <summary>
        /// Reloads only horseEquipName from system message 19008 and re-reads no ConfParam value,
        /// so every other field keeps what Init stored.
        /// </summary>
        public static void FreshHorseEquip()
        {
            ConfSysMsg EquipName;

            EquipName = ConfSysMsg.Get(19008);
            horseEquipName = EquipName.data.Split('|');
        }

        /// <summary>
        /// Turns text such as "1;10|2;20" into {1:10, 2:20}. Items that do not split into exactly
        /// two parts are skipped, so a missing key (one empty item) gives an empty dictionary. A
        /// repeated key keeps the later value, and a non-numeric part throws from Convert.ToInt32.
        /// </summary>
        private static Dictionary<int, int> GetDictIIParam(string strName)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            var str = GetStringParam(strName);

            var strarr = str.Split('|');

            foreach (var item in strarr)
            {
                var strarr2 = item.Split(';');

                if (strarr2.Length == 2)
                    dic[Convert.ToInt32(strarr2[0])] = Convert.ToInt32(strarr2[1]);
            }

            return dic;
        }

        /// <summary>
        /// Turns "3|5|8" into [3, 5, 8], keeping the order and count of the '|' items. There is no
        /// default: a missing key yields one empty item, which int.Parse rejects with an exception,
        /// as it does any non-integer item.
        /// </summary>
        public static int[] GetIntArrParam(string key)
        {
            var str = GetStringParam(key);
            var strArr = str.Split('|');
            var intArr = new int[strArr.Length];
            for (int i = 0; i < strArr.Length; ++i)
            {
                intArr[i] = int.Parse(strArr[i]);
            }

            return intArr;
        }

        /// <summary>
        /// Returns the default when the key has no row or its text is not a whole number; for
        /// example, "1.5" or an empty value falls back to the default rather than throwing.
        /// </summary>
        public static int GetIntParam(string key, int defaultValue = 0)
        {
            ConfParam param = ConfParam.Get(key);
            if (param != null)
            {
                int result;
                if (int.TryParse(param.value, out result))
                {
                    return result;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// float.TryParse here uses the invariant culture, so "0.7" parses with '.' as the
        /// decimal separator on every system. Otherwise the default is used.
        /// </summary>
        public static float GetFloatParam(string key, float defaultValue = 0)
        {
            ConfParam param = ConfParam.Get(key);
            if (param != null)
            {
                float result;
                // AllowThousands lets "1,000.5" parse as 1000.5 instead of falling back to the
                // default.
                if (float.TryParse(param.value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result))
                {
                    return result;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Follows the same lookup and fallback rules as GetFloatParam, parsed at double precision
        /// with the invariant culture.
        /// </summary>
        public static double GetDoubleParam(string key, double defaultValue = 0)
        {
            ConfParam param = ConfParam.Get(key);
            if (param != null)
            {
                double result;
                if (double.TryParse(param.value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result))
                {
                    return result;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Returns the stored text as is, with no trimming; the default is used only when the key
        /// has no row.
        /// </summary>
        public static string GetStringParam(string key, string defaultValue = "")
        {
            ConfParam param = ConfParam.Get(key);
            if (param != null)
            {
                return param.value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Reads the keys coinModel1 to coinModel3, each written as "min;max;asset"; for example,
        /// "0;99;coinA" gives min 0 and max 99. Empty or missing keys are skipped, while a value
        /// with fewer than three parts or non-numeric bounds throws. Entries are appended in key
        /// order.
        /// </summary>
        private static void InitCoinModel()
        {
            string[] strArray = { "coinModel1", "coinModel2", "coinModel3" };
            foreach (var str in strArray)
            {
                var infoStr = GetStringParam(str);
                if (!string.IsNullOrEmpty(infoStr))
                {
                    var npos = infoStr.Split(';');
                    m_coinModelList.Add(new CoinModelInfo()
                    {
                        min = Convert.ToInt32(npos[0]),
                        max = Convert.ToInt32(npos[1]),
                        modelAsset = npos[2]
                    });
                }
            }
        }

        /// <summary>
        /// Returns the asset of the first band whose inclusive range contains coin, so overlapping
        /// bands resolve in coinModel1-to-3 order. With bands 0–99 and 100–999, a coin of 99 picks
        /// the first, 100 picks the second, and 1000 matches none and returns an empty string.
        /// </summary>
        public static string GetCoinModelAsset(int coin)
        {
            foreach (var e in m_coinModelList)
            {
                if (coin >= e.min && coin <= e.max) return e.modelAsset;
            }
            return string.Empty;
        }

        /// <summary>
        /// Parses monsterExpPercent text such as "1;50|2;150" into type 1 → 0.5 and type 2 → 1.5 by
        /// dividing the integer percentage by 100. Malformed items are skipped, later duplicates
        /// overwrite earlier ones, and a non-integer part throws.
        /// </summary>
        private static void InitMonsterExpPct()
        {
            var str = GetStringParam("monsterExpPercent");
            var strarr = str.Split('|');

            foreach (var item in strarr)
            {
                var strarr2 = item.Split(';');
                if (strarr2.Length == 2)
                    m_monsterExpPct[Convert.ToInt32(strarr2[0])] = Convert.ToInt32(strarr2[1])/100f;
            }
        }
        /// <summary>
        /// Looks up the monster type by its integer value; a type with no entry gives 0, and so
        /// does every type when the key is missing.
        /// </summary>
        public static float GetMonsterExpPct(MonsterType t)
        {
            float pct;
            if (m_monsterExpPct.TryGetValue((int)t, out pct)) {
                return pct;
            }
            return 0;
        }

    }
}
