// Writes the config tables (src/StreamingAssets/config.bundle/<Table>.bytes) in the layout each
// Conf*.cs Read method reads: an Int32 row count, then the rows. Run from the repository root:
//   dotnet run --project tests/DataMaker [output-directory]
// Field types: i Int32, l Int64, f Single, b Boolean, s String, x[] array (Int16 count, then
// items), L localized (Int16 count, then (locale, text) pairs), La localized string array (pairs
// of locale and s[]); "(...)xN" repeats a group N times, its fields numbered 1..N.
// Row values: "a|b" is an array; a localized value is "Chinese^English" (locales zhCN, enUS).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

static class DataMaker
{
    static string s_dir;

    static void Main(string[] args)
    {
        s_dir = args.Length > 0 ? args[0] : Path.Combine("src", "StreamingAssets", "config.bundle");
        Directory.CreateDirectory(s_dir);

        T("AI", "sn:i SkillAI:i groupID:i moveAiProb:i SkillAIProb:i MoveAIs:i groupCD:i groupDistanceMin:i groupDistanceMax:i groupPriority:i groupLife:i groupProb:i Skills:s[] CD:i ignoreUnderAttack:i batiType:i distanceMin:i distanceMax:i priority:i life:i prob:i",
            "sn=1; SkillAI=1; groupID=1; moveAiProb=50; SkillAIProb=50; MoveAIs=1; groupProb=100; Skills=2001; CD=1000; distanceMax=300; priority=1; life=10000; prob=100");
        T("AIMove", "sn:i groupId:i groupCD:i groupDistanceMin:i groupDistanceMax:i groupPriority:i groupLife:i groupProb:i name:i type:i values:i[] buffSn:i[] CD:i priority:i life:i prob:i",
            "sn=1; groupId=1; groupProb=100; name=1; type=1; values=300; CD=1000; priority=1; life=3000; prob=100");
        T("ActivityConfig", "sn:i name:s desc:s openTip:s (openWeekDay:i[] openHour:i openMinute:i totalMinute:i)x2",
            "sn=1; name=随机副本; desc=每日开放; openTip=10:00-22:00; openWeekDay1=1|2|3|4|5|6|7; openHour1=10; totalMinute1=720");
        T("BattleFlyText", "sn:i color:s type:i text:L",
            "sn=1; color=#FFFFFF; type=1; text=暴击^Critical");
        T("Battlefield", "sn:i name:s mapSn:i type:i value:i[] reliveBuff:i[] reliveTime:i times:i sceneItems:s[]",
            "sn=1; name=战场; mapSn=3; type=1; reliveTime=5; times=3");
        T("ChallengeRepBox", "sn:i index:i limit:i name:L desc:L star:i rewards:s[] res:s model:i",
            "sn=1; index=1; limit=3; name=铜宝箱^Bronze Chest; desc=挑战奖励^Challenge reward; star=3; rewards=1;100; res=icon_box001; model=6001");
        T("ChallengeRep", "sn:i minLevel:i maxLevel:i challengeRepBoxSn:i mapSn:i[] (repLevel:i firstReward:s[])x5",
            "sn=1; minLevel=1; maxLevel=99; challengeRepBoxSn=1; mapSn=2; repLevel1=1; firstReward1=1;100");
        T("ChatEmoji", "sn:i emoCode:s emoRes:s",
            "sn=1; emoCode=#1; emoRes=emoji_001",
            "sn=2; emoCode=#2; emoRes=emoji_002");
        T("ChatShortcut", "sn:i type:i fastReply:L",
            "sn=1; type=1; fastReply=大家好！^Hello everyone!",
            "sn=2; type=1; fastReply=组队吗？^Team up?");
        T("CloakSection", "sn:i section:i name:L icon:s pointDistr:i[] horseAdvanceMax:i horseStar:i weaponSagecraft:i weaponAdv:i weaponStar:i (costItemSn:i costItemNum:i)x2",
            "sn=1; section=1; name=初阶^Novice; icon=icon_cloak_001; costItemSn1=1; costItemNum1=100");
        T("CloakTransform", "sn:i name:L sectionMax:i cloak:s modelSn:i skillSn:i desc:L showAnim:s showAdorning:s[] (costItemSn:i costItemNum:i)x2 (propType:s propValue:i)x3",
            "sn=1; name=见习披风^Apprentice Cloak; sectionMax=5; cloak=icon_cloak_001; modelSn=6001; skillSn=1001; desc=初始披风^The first cloak; propType1=hpMax; propValue1=100");
        T("Dailymatter", "sn:i name:L fun:i icon:s priority:i linkType:i panelType:i linkValue:s[] contentName1:L contentName2:L desc:L (priorityType:i priorityValue:i ifShow:b ifRecommend:b)x7",
            "sn=1; name=随机副本^Random Dungeon; fun=1; icon=icon_daily_001; priority=1; linkType=1; contentName1=每日^Daily; contentName2=组队^Team; desc=与队友挑战副本^Fight a dungeon with a team; priorityType1=1; ifShow1=1");
        T("EquipDecompose", "equipLevel:i quality:i",
            "equipLevel=1; quality=1");
        T("EquipIntensify", "sn:i costQuality:i costEquipLevel:i (intensifyType:s intensifyValue:i)x10",
            "sn=1; costQuality=1; costEquipLevel=1; intensifyType1=atk; intensifyValue1=10");
        T("EquipRandProp", "equipPart:i equipLevel:i propType:s whitePropMin:i whiteProp:i greenPropMin:i greenProp:i bluePropMin:i blueProp:i purpleProp:i goldenProp:i",
            "equipPart=1; equipLevel=1; propType=atk; whitePropMin=1; whiteProp=5; greenPropMin=5; greenProp=10; bluePropMin=10; blueProp=15; purpleProp=20; goldenProp=30");
        T("EquipRefine", "sn:i minLevel:i maxLevel:i costMoney:i costMoneyTransfer:i hpDegree:i atkDegree:i defDegree:i",
            "sn=1; minLevel=1; maxLevel=99; costMoney=100; costMoneyTransfer=200; hpDegree=10; atkDegree=10; defDegree=10");
        T("Function", "sn:i order:i name:L belongSn:i desc:L unlockDesc:L icon:s type:i eStage:i[] repType:i[] value:i positonType:i position:i nextFunction:i priority:i (openType:i openValue:i)x2",
            "sn=2; order=1; name=武器^Weapons; belongSn=0; desc=打造武器^Forge weapons; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_weapon; type=1; eStage=1; value=1; positonType=1; position=1; priority=1; openType1=1; openValue1=1",
            "sn=4; order=1; name=坐骑^Mounts; belongSn=0; desc=培养坐骑^Train mounts; unlockDesc=5级开启^Opens at level 5; icon=icon_fun_horse; type=1; eStage=1; value=2; positonType=1; position=2; priority=2; openType1=1; openValue1=5");
        T("Godhood", "sn:i name:s modelSn:i godSkill:i weaponSkill1:i weaponSkill2:i weaponSkill3:i finishAct:s anims:s[] godInterruptSkill:i godInterruptSkillLimitNum:i godFinalSkill:i",
            "sn=1; name=神化; modelSn=1001; godSkill=1001; finishAct=GodFinish");
        T("Guide", "sn:i prefabName:s triggerType:i triggerValue:i[] content:La",
            "sn=1; prefabName=Guide_001; triggerType=1; triggerValue=1; content=点击这里^Tap here");
        T("Henchman", "henchmanSn:i delayTime:i (henchmansubTriggerType:i henchmansubTriggerParam:i[] henchmansubHenchmanList:s[])x6",
            "henchmanSn=1; delayTime=1000");
        T("Horse", "sn:i name:L desc:L desc1:L icon:s moveAct:s battleStartAct:s order:i next:i type:i age:i elementType:i position:s[] activeModelSn:i modelSn:i uiModelSn:i unlockHorseSn:i unlockScoreLv:i unlockExp:i addExp:i critNum:i[] costCoin:i horseSkill:i passiveSkill:i unlockCloakSn:i unlockCloakSection:i equipQualityLimit:i equipLevelLimit:i pointLimit:i (subPropType:s subPropValue:i)x3",
            "sn=1; name=战马^Warhorse; desc=普通的战马^A common warhorse; desc1=速度快^Fast; icon=icon_horse_001; order=1; type=1; elementType=1; activeModelSn=4001; modelSn=4001; uiModelSn=4001; unlockExp=100; addExp=10; costCoin=100; horseSkill=1; subPropType1=hpMax; subPropValue1=100");
        T("HorseAnimation", "sn:i weaponSn:i stand:s runForward:s attackStand:s attackRun:s runBack:s runLeft:s runRight:s die:s hit:s skills:s[] revive:s victory:s",
            "sn=1; weaponSn=1; stand=horse_stand; runForward=horse_run; attackStand=horse_atk_stand; attackRun=horse_atk_run; die=horse_die; hit=horse_hit");
        T("HorseBoxCritRank", "sn:i rewardItemSn:s[]",
            "sn=1; rewardItemSn=201");
        T("HorseDailyLottery", "sn:i minLevel:i maxLevel:i costItemSn:i costItemNum:i",
            "sn=1; minLevel=1; maxLevel=99; costItemSn=2; costItemNum=10");
        T("HorseEquip", "sn:i point:i itemSn:i openType:i openValue:i[]",
            "sn=1; point=1; itemSn=201; openType=1; openValue=1");
        T("HorseEquipLevelUp", "sn:i exp:i addition:i gradeParam:i",
            "sn=1; exp=100; addition=10; gradeParam=1");
        T("HorseGradeLevel", "sn:i grade:i",
            "sn=1; grade=1");
        T("HorseSkill", "sn:i level:i atkProb:i atkFix:i worldAtkProb:i talentSn:i needScoreLevel:i desc:L",
            "sn=1; level=1; atkProb=100; atkFix=10; talentSn=1; desc=冲锋^Charge");
        T("HorseSkillAct", "sn:i skillSn:i actName:s",
            "sn=1; skillSn=1; actName=HorseCharge");
        T("HorseWeekendLottery", "sn:i minLevel:i maxLevel:i costItemSn:i costItemNum:i costGoldNum:i horseBoxItemSn:i[]",
            "sn=1; minLevel=1; maxLevel=99; costItemSn=2; costItemNum=10; costGoldNum=100; horseBoxItemSn=201");
        T("Icon", "sn:i icon:s",
            "sn=1; icon=icon_head_001");
        T("Item", "sn:i name:L desc:L type:i value:s[] element:i quality:i horseEquipPart:i equipPart:i order:i lvNeed:i canUse:b overlapNum:i saleType:i salePrice:i icon:s modelAsset:s devourExp:i buffList:i[] achieving:i[] (basicPropType:s basicPropValue:i)x3",
            "sn=1; name=金币^Gold; desc=通用货币^Common currency; type=1; quality=1; overlapNum=999999; icon=icon_item_gold; modelAsset=Drop_Gold",
            "sn=2; name=钻石^Diamond; desc=珍贵货币^Precious currency; type=1; quality=4; overlapNum=999999; icon=icon_item_diamond",
            "sn=101; name=铁剑^Iron Sword; desc=新手武器^A beginner weapon; type=2; quality=1; equipPart=1; lvNeed=1; overlapNum=1; saleType=1; salePrice=10; icon=icon_equip_101; basicPropType1=atk; basicPropValue1=10",
            "sn=201; name=马鞍^Saddle; desc=坐骑装备^Mount equipment; type=3; quality=2; horseEquipPart=1; overlapNum=1; icon=icon_horse_equip_201; basicPropType1=hpMax; basicPropValue1=50");
        T("LevelUp", "sn:i turn:i level:i expUpgrade:i lvHpMax:i lvAtk:i lvDef:i lvActMax:i lvActAdd:i combatHpMax:i combatAtk:i combatDef:i",
            "sn=1; level=1; expUpgrade=100; lvHpMax=1000; lvAtk=100; lvDef=50; lvActMax=100; lvActAdd=1",
            "sn=2; level=2; expUpgrade=200; lvHpMax=1100; lvAtk=110; lvDef=55; lvActMax=100; lvActAdd=1",
            "sn=3; level=3; expUpgrade=400; lvHpMax=1200; lvAtk=120; lvDef=60; lvActMax=100; lvActAdd=1");
        T("Mail", "sn:i title:L text:L res:s",
            "sn=1; title=系统邮件^System Mail; text=欢迎来到游戏！^Welcome to the game!; res=icon_mail_001");
        T("Map", "sn:i name:L type:i asset:s multiScene:b music:s fightingMusic:s bossMusic:s musicVolume:f posID:i transferId:i",
            "sn=1; name=主城^Main Town; type=1; asset=MainTown; music=bgm_town; musicVolume=1; posID=1",
            "sn=2; name=幽暗森林^Dark Forest; type=2; asset=Rep_001; music=bgm_rep; fightingMusic=bgm_fight; bossMusic=bgm_boss; musicVolume=1; posID=2",
            "sn=3; name=战场^Battlefield; type=3; asset=Battlefield_001; music=bgm_fight; musicVolume=1; posID=3");
        T("MapPosition", "sn:i humanPos:s[] humanDir:s[]",
            "sn=1; humanPos=0;0;0; humanDir=0;0;100",
            "sn=2; humanPos=0;0;0; humanDir=0;0;100",
            "sn=3; humanPos=0;0;0; humanDir=0;0;100");
        T("Model", "sn:i assetName:s headIcon:s modelScale:f collisionType:i collisionParam:i[] effectScale:f rotate:i[] mass:i",
            "sn=1001; assetName=Player_M; headIcon=icon_head_001; modelScale=1; collisionType=1; collisionParam=50; effectScale=1; mass=100",
            "sn=1002; assetName=Player_F; headIcon=icon_head_002; modelScale=1; collisionType=1; collisionParam=50; effectScale=1; mass=100",
            "sn=2001; assetName=Monster_Goblin; headIcon=icon_head_2001; modelScale=1; collisionType=1; collisionParam=50; effectScale=1; mass=100",
            "sn=3001; assetName=Npc_Elder; headIcon=icon_head_3001; modelScale=1; collisionType=1; collisionParam=50; effectScale=1; mass=100",
            "sn=4001; assetName=Horse_01; headIcon=icon_horse_001; modelScale=1; collisionType=1; collisionParam=60; effectScale=1; mass=200",
            "sn=5001; assetName=Weapon_Sword; modelScale=1; effectScale=1",
            "sn=6001; assetName=Chest_01; modelScale=1; effectScale=1");
        T("Monster", "sn:i name:L type:i element:i level:i propCorrect:s[] armorType:i hpbarSize:s modelSn:i moveSpeed:i skillAll:i[] skillWeight:i[] aiAsset:s aiSn:i canMove:b distWithTarget:i deathAct:s corpseRemainTime:i dropLag:i deathMove:i deathMoveSpeed:i hitAnimPauseTime:i[] delayActiveTime:i bornAct:s[] bornBuff:i[] reviveAct:s",
            "sn=1; name=哥布林^Goblin; type=1; element=1; level=1; armorType=1; hpbarSize=M; modelSn=2001; moveSpeed=300; skillAll=2001; skillWeight=100; aiAsset=Enemy; aiSn=1; canMove=1; distWithTarget=150; deathAct=MonsterDie; corpseRemainTime=2000; dropLag=1000");
        T("MonsterProp", "monsterType:i monsterLevel:i propName:s[] propValue:i[]",
            "monsterType=1; monsterLevel=1; propName=hpMax|atk|def; propValue=500|30|10");
        T("Npc", "sn:i nName:L nTitle:L dialogPosition:i modelSn:i modelNameInScene:s npcType:i npcValue:i npcValue2:i[] position:s[] rotation:i[] story:i[] showName:b interactiveRange:i NpcIcon:s",
            "sn=1; nName=长老^Elder; nTitle=村长^Village Chief; modelSn=3001; npcType=1; position=500;0;500; rotation=180; showName=1; interactiveRange=300; NpcIcon=icon_npc_001");
        T("Param", "sn:s value:s",
            "sn=loginSceneName; value=Login",
            "sn=createRoleSceneName; value=CreateRole",
            "sn=horseSceneName; value=HorseShow",
            "sn=playerAttributeSceneName; value=PlayerAttribute",
            "sn=medalSceneName; value=Medal",
            "sn=WeaponSceneName; value=WeaponShow",
            "sn=TeamSceneName; value=Team",
            "sn=TimeDragonScene; value=TimeDragon",
            "sn=GoblinScene; value=Goblin",
            "sn=DaylotteryScene; value=DayLottery",
            "sn=startGameMusic; value=bgm_login",
            "sn=startGameMusicVolume; value=1",
            "sn=medalPlayerModelSn; value=1001",
            "sn=loginShowPlayerSn; value=1",
            "sn=loginShowPlayerHorseSn; value=1",
            "sn=loginShowPlayerCloakSn; value=1",
            "sn=playerMoveSpeedInMainTown; value=6",
            "sn=weaponNumberMax; value=3",
            "sn=maxItemEquipBagNum1; value=200",
            "sn=chatItemMaxCount; value=50",
            "sn=chatCDInChannelWorld; value=10",
            "sn=chatLengthMax; value=60",
            "sn=playerInteractionActs; value=Greet",
            "sn=selectWeaponAct; value=SelectWeapon",
            "sn=dropSoundRes; value=drop_item",
            "sn=RandomRepActDayBuyMax; value=5",
            "sn=horseBoxGradeRange; value=1;10",
            "sn=RandomRepReliveCost; value=10|20|30",
            "sn=RandomRepActBuyCostGold; value=1;50|2;100",
            "sn=weaponExpParam; value=100|200",
            "sn=holeColor; value=1;1|2;2",
            "sn=SagecraftQuality; value=1|2|3|4",
            "sn=lotteryNpcSn; value=1",
            "sn=horseBoxGradeRatio; value=100",
            "sn=questHardInfo; value=1|2",
            "sn=horseEquipGarde; value=1|2|3",
            "sn=horseEquipAddGarde; value=0|10|20",
            "sn=DaylotteryTier; value=1",
            "sn=WeekBoxModels; value=6001",
            "sn=WeekNpcModel; value=3001",
            "sn=damageCoefficient; value=1",
            "sn=hurtFloatRatio; value=0.1",
            "sn=dailyHourReset; value=05:00",
            "sn=challengeStarLimit; value=3",
            "sn=challengeRepBattleSec; value=300",
            "sn=BattleBeginActTime; value=2000",
            "sn=repFinishAct; value=MissionClear",
            "sn=monsterExpPercent; value=1;100|2;150|3;200",
            "sn=coinModel1; value=1;100;Drop_Gold",
            "sn=coinDropBound; value=1;100",
            "sn=itemDropBound; value=1;3",
            "sn=extractPro; value=100");
        T("Player", "sn:i sex:i modelSn:i icon:i propName:s[] propValue:i[]",
            "sn=1; sex=1; modelSn=1001; icon=1; propName=hpMax|atk|def; propValue=1000|100|50",
            "sn=2; sex=2; modelSn=1002; icon=1; propName=hpMax|atk|def; propValue=1000|100|50");
        T("PlayerAnimation", "sn:i stand:s runForward:s attackStand:s attackRun:s attackIdle:s finishAttack:s die:s hit:s skills:s[] revive:s victory:s runBack:s runLeft:s runRight:s showWeapon:s hideWeapon:s",
            "sn=1; stand=stand; runForward=run; attackStand=attack_stand; attackRun=attack_run; attackIdle=attack_idle; finishAttack=finish_attack; die=die; hit=hit; skills=skill01; revive=revive; victory=victory; runBack=run_back; runLeft=run_left; runRight=run_right; showWeapon=show_weapon; hideWeapon=hide_weapon");
        T("Prop", "sn:s nName:L icon:s isShow:b desc:s",
            "sn=hpMax; nName=生命^HP; icon=icon_prop_hp; isShow=1",
            "sn=atk; nName=攻击^Attack; icon=icon_prop_atk; isShow=1",
            "sn=def; nName=防御^Defense; icon=icon_prop_def; isShow=1");
        T("PublicScene", "sn:i nName:L type:i mapSn:i randomRep:i npc:i[]",
            "sn=1; nName=主城^Main Town; type=1; mapSn=1; npc=1");
        T("Quest", "sn:i type:i finishType:i icon:i nName:L desc:s levelLimit:i order:i npc:i followUp:i customId:i[] task:i[] reward:s[] isQuestFinish:b isToCamp:b",
            "sn=1; type=1; finishType=1; icon=1; nName=初入森林^Into the Forest; desc=击败森林里的哥布林; levelLimit=1; order=1; npc=1; task=1; reward=1;100|101;1");
        T("QuestChapter", "sn:i name:L desc:L res:s point:i[]",
            "sn=1; name=第一章^Chapter 1; desc=旅程开始^The journey begins; res=ui_chapter_001; point=1");
        T("QuestPoint", "sn:i name:L mapName:L icon:s position:i startId:i endId:i reward:s[] blockDesc:L unblockDesc:L",
            "sn=1; name=幽暗森林^Dark Forest; mapName=森林^Forest; icon=icon_point_001; position=1; startId=1; endId=1; reward=1;100; blockDesc=未解锁^Locked; unblockDesc=已解锁^Unlocked");
        T("RandomRep", "sn:i tier:i name:L desc:L scenceSn:i roomNumbers:i healthCount:i cosumption:i modeId:i modeMonsterType:i[] reward:s[] dropItem:s[] dropItemNum:i[] maxMultiple:i mapSn:i[] npcSn:i[] element:i monsterPropCorrect1:s[] monsterPropCorrect2:s[] monsterPropCorrect3:s[] monsterPropCorrect4:s[]",
            "sn=1; tier=1; name=随机地下城^Random Dungeon; desc=随机房间^Random rooms; scenceSn=2; roomNumbers=3; healthCount=3; cosumption=10; modeId=1; reward=1;100; maxMultiple=3; mapSn=2; element=1");
        T("RandomRepDrop", "sn:i times:i",
            "sn=1; times=1");
        T("RandomRepModeExact", "sn:i type:i startRoom:i exactPro:i minExact:i maxExact:i repSn:i[]",
            "sn=1; type=1; startRoom=1; exactPro=100; minExact=1; maxExact=1; repSn=1");
        T("RepAct", "sn:i name:s desc:s lvEnter:i repSn:i numMin:i numMax:i numFit:i pvpMatchSec:i dayAwardNum:i openHour:i[] openMinute:i[] totalMinute:i[] openWeekDay:i[] openTip:s",
            "sn=1; name=随机副本; desc=组队挑战; lvEnter=1; repSn=1; numMin=1; numMax=3; numFit=3; pvpMatchSec=30; dayAwardNum=5; openHour=0; openMinute=0; totalMinute=1440; openWeekDay=1|2|3|4|5|6|7; openTip=全天开放");
        T("RepZoneGroup", "sn:i zoneGroupSn:i type:i typeParams:i[] starMode:i starModeParams:i[] zones:i[] winConditions:i[] winParams:s[] failConditions:i[] failParams:s[] timeModeFailedAct:s timeModeTitle:s guardModeMonsterPropCorrect:s[] weaponList:i[] scale:s monsterSearchRange:i triggerNextWaveMonsterNum:i dragon:i",
            "sn=1; zoneGroupSn=1; type=1; starMode=1; zones=1; winConditions=1; winParams=0; monsterSearchRange=1000");
        T("RepZone", "sn:i zoneGroupSn:i zoneSn:i zoneWaveSn:i parameterType:i parameterValue:i (monsterSn:i birthIndex:i friendType:i count:i soulForAvg:i soulForRnd:i soulDrops:i bornActIndex:i monsterLevel:i monsterPropCorrect:s[] henchmanSn:i henchmanLevel:i henchmanPropCorrect:s[])x4",
            "sn=1; zoneGroupSn=1; zoneSn=1; zoneWaveSn=1; parameterType=1; monsterSn1=1; birthIndex1=1; friendType1=2; count1=3; monsterLevel1=1");
        T("Rep", "sn:i name:L type:i idleMapSn:i canResurrect:b healthCount:i mapSn:i zoneGroupLimit:i buffs:i[] monsterlv:i eliteLv:i bossLv:i npc:i[] needFight:b needEnterAnimation:b sceneItems:s[] cameraIndex:i playerPosition:s[] playerRotation:i monsterDropCoinAverage:i eliteDropCoinAverage:i bossDropCoinAverage:i exp:i weaponPveExp:i desc:L playingDesc:L modeType:i res:s (winConditions:i winParams:i)x5",
            "sn=1; name=幽暗森林^Dark Forest; type=1; idleMapSn=1; canResurrect=1; healthCount=3; mapSn=2; zoneGroupLimit=1; monsterlv=1; eliteLv=1; bossLv=1; needFight=1; playerPosition=0;0;0|0;0;100; exp=100; weaponPveExp=10; desc=击败所有敌人^Defeat all enemies; playingDesc=清除哥布林^Clear the goblins; modeType=1; res=ui_rep_001; winConditions1=1");
        T("ResourceGet", "sn:i index:i max:i ifRecommend:b priority:i name:L icon:s type:i panel:i typelink:s[]",
            "sn=1; index=1; max=1; priority=1; name=主线任务^Main Quest; icon=icon_get_001; type=1; panel=1");
        T("RoleName", "sn:i xing:L ming:L xingFemale:L mingFemale:L",
            "sn=1; xing=李^Li; ming=逍遥^Xiaoyao; xingFemale=赵^Zhao; mingFemale=灵儿^Ling'er",
            "sn=2; xing=王^Wang; ming=天^Tian; xingFemale=林^Lin; mingFemale=月如^Yueru");
        T("SensitiveWord", "sn:i word:L",
            "sn=1; word=坏人^badword");
        T("Shop", "sn:i shopSn:i itemSn:i itemNum:i saleType:i saleValue:i times:i pos:i",
            "sn=1; shopSn=1; itemSn=101; itemNum=1; saleType=1; saleValue=100; times=10; pos=1");
        T("Skill", "sn:i nextSkillSn:i name:L desc:L baseDamage:i demageGrowPLv:i icon:s active:b type:i operateType:i showMark:b needTarget:b castEndTime:i totalTime:i coolTime:i initCoolTime:i normalAttackIntervalTime:i energyCost:i energyGet:i targetFriend:i hits:i[] actName:s attackRange:i tarNumType:i scopeType:i scopeParam:i[] offset:i[] atkMoveType:i attackMove:s[] attackMoveIgnoreCollision:b canMove:b moveSpeedPct:i passiveEvent:i detectSkillType:i detectNum:i detectPct:i detectSelfBuff:i[] detectTargetBuff:i[] redetectTarget:i isConjureSkill:b critSkill:i ignoreSpasticityType:i batiType:i skillCost:i hitMoveMaxDist:i",
            "sn=1001; name=斩击^Slash; desc=普通攻击^Basic attack; baseDamage=100; icon=icon_skill_1001; active=1; type=1; operateType=1; needTarget=1; castEndTime=300; totalTime=600; coolTime=0; normalAttackIntervalTime=600; energyGet=10; hits=1; actName=Attack01; attackRange=200; tarNumType=1; scopeType=1; scopeParam=200; canMove=1",
            "sn=2001; name=爪击^Claw; desc=哥布林攻击^Goblin attack; baseDamage=30; icon=icon_skill_2001; active=1; type=1; operateType=1; needTarget=1; castEndTime=500; totalTime=1000; coolTime=2000; hits=1; actName=MonsterAttack01; attackRange=150; tarNumType=1; scopeType=1; scopeParam=150");
        T("SkillBloodBall", "skillID:i sn:i name:s assetName:s totalTime:i shootInterval:i buffs:i[] shootHit:i bindPoint:s",
            "skillID=1001; sn=1; name=血球; assetName=BloodBall; totalTime=5000; shootInterval=500; shootHit=1; bindPoint=t_head");
        T("SkillBuff", "skillID:i buffID:i name:L desc:s icon:s actName:s[] type:i multiple:i initMultiNum:i maxMultiNum:i convertBuff:i[] priority:i isbeneficial:b totalTime:i growthTime:i isMultiOff:b skillNumLimit:i hitNumLimit:i timePeriod:i propName:s[] propValue:s[] isPropAdd:b battleFlyTextSn:i[]",
            "skillID=1001; buffID=1; name=加速^Haste; desc=移动加速; icon=icon_buff_001; type=1; multiple=1; initMultiNum=1; maxMultiNum=1; priority=1; isbeneficial=1; totalTime=3000");
        T("SkillBullet", "skillID:i bulletID:i modelSn:i type:i param:i[] ignoreCollision:b elasticNum:i elasticRange:i elasticWaitTime:i totalTime:i speed:i speedAdd:i distance:i height:i width:i minRange:i birthOffset:i[] hit:i bombHit:i[] autoHit:i autoIntervalTime:i bombActName:s",
            "skillID=1001; bulletID=1; modelSn=5001; type=1; totalTime=1000; speed=1000; distance=1000; height=50; width=50; hit=1");
        T("SkillDot", "skillID:i dotID:i totalTime:i delayTime:i interval:i hit:i isRemoveBuff:b modelSn:i actName:s",
            "skillID=1001; dotID=1; totalTime=3000; interval=1000; hit=1; modelSn=5001; actName=Burn");
        T("SkillEffect", "skillID:i skillHitID:i sn:i triggerPct:i triggerPctPerTarget:i logicSn:i logicParam:s[]",
            "skillID=1001; skillHitID=1; sn=1; triggerPct=10000; triggerPctPerTarget=10000; logicSn=1; logicParam=10000",
            "skillID=2001; skillHitID=1; sn=1; triggerPct=10000; triggerPctPerTarget=10000; logicSn=1; logicParam=10000");
        T("SkillHit", "skillID:i sn:i effects:i[] triggerTime:i pretriggerTime:i scopeType:i scopeParam:i[] offset:i[] warningTypes:i[] warningParam:s[] warningOffset:s[] maxHitNum:i targetFriend:i hitAct:s[] hitActIndex:i hitMove:i[] killMove:i isCanMove:b spasticityLevel:i spasticityTime:i hitMoveType:i",
            "skillID=1001; sn=1; effects=1; triggerTime=300; scopeType=1; scopeParam=200; maxHitNum=5; spasticityLevel=1; spasticityTime=300",
            "skillID=2001; sn=1; effects=1; triggerTime=500; scopeType=1; scopeParam=150; maxHitNum=1; spasticityLevel=1; spasticityTime=300");
        T("SkillTalent", "sn:i triggerCondition:i triggerParams:i[] triggerPercent:i targetSkillSn:i targetEffects:i[] talentType:i talentParams:i[]",
            "sn=1; triggerCondition=1; triggerPercent=100; targetSkillSn=1001; talentType=1");
        T("Story", "sn:i nextSn:i ifFirstSn:b triggerType:i triggerValue:i[] showType:i textTime:i position:i chapterPointName:L name:L color:i resource:s content:L option1:L optionSn1:i option2:L optionSn2:i option3:L optionSn3:i showValue:i voice:s Volume:f arriveType:i leaveType:i isShake:b",
            "sn=1; nextSn=0; ifFirstSn=1; triggerType=1; triggerValue=1; showType=1; textTime=3000; position=0; chapterPointName=第一章^Chapter 1; name=长老^Elder; resource=npc_elder; content=勇士，森林里出现了哥布林。^Hero, goblins have appeared in the forest.; Volume=1");
        T("SuitLevel", "suitId:i suitName:L suitLevel:i SuitPropDesc1:L SuitPropDesc2:L SuitEquip:i[]",
            "suitId=1; suitName=新手套装^Novice Set; suitLevel=1; SuitPropDesc1=攻击+10^Attack +10; SuitPropDesc2=生命+100^HP +100; SuitEquip=101");
        T("SysMsg", "sn:i title:L data:L btnType:i btnName:La maxWidth:i",
            "sn=39; title=提示^Notice; data=确定要退出吗？^Are you sure you want to quit?; btnType=2; btnName=确定^OK; maxWidth=600",
            "sn=40; title=提示^Notice; data=网络连接已断开^Connection lost; btnType=1; btnName=重试^Retry; maxWidth=600",
            "sn=97; title=提示^Notice; data=公开^Public; btnType=0; maxWidth=600",
            "sn=123; title=提示^Notice; data=的队伍^'s Team; btnType=0; maxWidth=600",
            "sn=124; title=提示^Notice; data=队伍名称^Team Name; btnType=0; maxWidth=600",
            "sn=125; title=提示^Notice; data=设置密码^Set Password; btnType=0; maxWidth=600",
            "sn=126; title=提示^Notice; data=队伍^Teams; btnType=0; maxWidth=600",
            "sn=127; title=提示^Notice; data=搜索队伍^Search Team; btnType=0; maxWidth=600",
            "sn=128; title=提示^Notice; data=创建队伍^Create Team; btnType=0; maxWidth=600",
            "sn=129; title=提示^Notice; data=快速加入^Quick Join; btnType=0; maxWidth=600",
            "sn=130; title=提示^Notice; data=队伍设置^Team Settings; btnType=0; maxWidth=600",
            "sn=131; title=提示^Notice; data=修改^Modify; btnType=0; maxWidth=600",
            "sn=132; title=提示^Notice; data=允许快速加入^Open to quick join; btnType=0; maxWidth=600",
            "sn=136; title=提示^Notice; data=不允许快速加入^Closed to quick join; btnType=0; maxWidth=600",
            "sn=139; title=提示^Notice; data=确认^Confirm; btnType=0; maxWidth=600",
            "sn=181; title=提示^Notice; data=未上榜^Unranked; btnType=0; maxWidth=600",
            "sn=15011; title=提示^Notice; data=密码须为四位数字^The password must be four digits; btnType=0; maxWidth=600",
            "sn=15012; title=提示^Notice; data=队伍名称过长^The team name is too long; btnType=0; maxWidth=600",
            "sn=15015; title=提示^Notice; data=队伍名称含有敏感字^The team name contains a banned word; btnType=0; maxWidth=600",
            "sn=15016; title=提示^Notice; data=设置密码的队伍不能快速加入^A team with a password can't be open to quick join; btnType=0; maxWidth=600",
            "sn=15019; title=提示^Notice; data=你已在该队伍中^You are already in this team; btnType=0; maxWidth=600",
            "sn=15030; title=提示^Notice; data=加入^Join; btnType=0; maxWidth=600",
            "sn=15031; title=提示^Notice; data=已满^Full; btnType=0; maxWidth=600",
            "sn=15032; title=提示^Notice; data=已在队伍中^In team; btnType=0; maxWidth=600",
            "sn=15033; title=提示^Notice; data=挑战中^In battle; btnType=0; maxWidth=600",
            "sn=19008; title=坐骑装备^Mount Gear; data=马鞍|马镫|缰绳|马铠^Saddle|Stirrup|Rein|Barding; btnType=1; maxWidth=600",
            "sn=20001; title=提示^Notice; data=功能未开启^Not available yet; btnType=1; btnName=确定^OK; maxWidth=600");
        T("TierConfig", "sn:i levelUpSn:i publicSceneSn:i acessName:s equipChipNumMax:i lvSn:i lvDesc:L questComplete:b questDesc:L npcSn:i weaponAll:i[]",
            "sn=1; levelUpSn=1; publicSceneSn=1; acessName=见习|Apprentice; equipChipNumMax=10; lvSn=1; lvDesc=1级^Level 1; questComplete=0; questDesc=完成主线^Finish the main quest; npcSn=1; weaponAll=1");
        T("WeaponAdvance", "sn:i advLv:i advCost:s[] starLimit:i (weaponBasicSn0:i skill0:i skillPower0:i)x3",
            "sn=1; advLv=1; advCost=1;100; starLimit=5; weaponBasicSn01=1; skill01=1001");
        T("WeaponBasic", "sn:i quality:i name:L icon:s desc:L unlockExp:i addExp:i critNum:i[] costCoin:i openType:i openValue:i[] openDesc:s type:i attributeType:i assetSn:i assetBattleSn:i WeaponSkillTriggerPct:i[] WeaponSkillChainTime:s[] WeaponSkillResetTime:i energyGet:i showBindPoint:s[] hideBindPoint:s[] showWeaponTime:i hideWeaponTime:i changeWeaponTime:i ancientSkill:i[] critPct:i useNumLimit:i showHitNum:i showElementType:i tier:i levelLimit:i advanceLvLimit:i nextWeaponSn:i costWeaponLevel:i costWeaponAdvanceLv:i costItemSn:i costItemNum:i shiftSkill:i changeSkill:i passiveSkill:i WeaponAttackSpeedInfo:i powerSkill:i (propType:s propValue:i)x3 (nomalSkill:i)x5 (weaponSkill:i)x3 (genreSn:i genreName:s genreIcon:s genreDesc:s talentIcon:s talentInfoText:s genreSkill:i[])x2",
            "sn=1; quality=1; name=铁剑^Iron Sword; icon=icon_weapon_001; desc=新手的剑^A beginner's sword; unlockExp=0; critNum=1; costCoin=0; openType=1; openValue=1; openDesc=初始武器; type=1; attributeType=1; assetSn=5001; assetBattleSn=5001; WeaponSkillTriggerPct=10000; energyGet=10; showWeaponTime=300; hideWeaponTime=300; changeWeaponTime=500; critPct=1000; tier=1; levelLimit=99; advanceLvLimit=5; propType1=atk; propValue1=10; nomalSkill1=1001; weaponSkill1=1001; genreSn1=1; genreName1=剑术; genreIcon1=icon_genre_001; genreDesc1=基础剑术; genreSkill1=1001");
        T("WeaponHole", "sn:i level:i hole:i propType:s propValue:i",
            "sn=1; level=1; hole=1; propType=atk; propValue=10");
        T("WeaponLevelUp", "sn:i level:i atkProb:i atkFix:i worldAtkProb:i atkPowerInfo:i talent:i desc:L grde:i atkPowerFix:i",
            "sn=1; level=1; atkProb=100; atkFix=10; desc=1级^Level 1; grde=1",
            "sn=1; level=2; atkProb=110; atkFix=12; desc=2级^Level 2; grde=1");
        T("WeaponProp", "sn:i num:i",
            "sn=1; num=1");
        T("WeaponSagecraft", "sn:i level:i name:L icon:s exp:i propSn:i costItemSn:i costItemNum:i (propType:s propValue:i)x3",
            "sn=1; level=1; name=初级^Basic; icon=icon_sage_001; exp=100; propSn=1; costItemSn=1; costItemNum=100; propType1=atk; propValue1=10");
        T("WeaponStar", "sn:i advLv:i star:i costItemSn:i costItemNum:i weaponLevel:i (propType:s propValue:i)x3",
            "sn=1; advLv=1; star=1; costItemSn=1; costItemNum=100; weaponLevel=1; propType1=atk; propValue1=10");
        T("WeaponTalent", "sn:i type:i name:L desc:L icon:s (effectType:i effectParams:s[])x2",
            "sn=1; type=1; name=锋利^Sharp; desc=攻击提高^More attack; icon=icon_talent_001; effectType1=1; effectParams1=atk;10");
    }

    static void T(string table, string schema, params string[] rows)
    {
        // Expand "(a:i b:s)x2" into "a1:i b1:s a2:i b2:s".
        schema = Regex.Replace(schema, @"\(([^)]*)\)x(\d+)", m =>
        {
            var parts = new List<string>();
            for (int n = 1; n <= int.Parse(m.Groups[2].Value); n++)
            {
                parts.Add(Regex.Replace(m.Groups[1].Value, @"(\w+):", "${1}" + n + ":"));
            }
            return string.Join(" ", parts);
        });
        var fields = new List<string[]>();
        foreach (var f in schema.Split(' '))
        {
            fields.Add(f.Split(':'));
        }
        using (var writer = new BinaryWriter(File.Create(Path.Combine(s_dir, table + ".bytes"))))
        {
            writer.Write(rows.Length);
            foreach (var row in rows)
            {
                var values = new Dictionary<string, string>();
                foreach (var pair in row.Split("; "))
                {
                    int eq = pair.IndexOf('=');
                    values.Add(pair.Substring(0, eq), pair.Substring(eq + 1));
                }
                foreach (var f in fields)
                {
                    string v;
                    values.TryGetValue(f[0], out v);
                    values.Remove(f[0]);
                    Write(writer, f[1], v ?? "");
                }
                if (values.Count > 0)
                {
                    throw new Exception(table + ": unknown field " + string.Join(",", values.Keys));
                }
            }
        }
    }

    static void Write(BinaryWriter writer, string type, string v)
    {
        if (type == "L" || type == "La")
        {
            var texts = v.Split('^');
            writer.Write((short)(v == "" ? 0 : 2));
            if (v != "")
            {
                writer.Write("zhCN");
                Write(writer, type == "L" ? "s" : "s[]", texts[0]);
                writer.Write("enUS");
                Write(writer, type == "L" ? "s" : "s[]", texts[texts.Length - 1]);
            }
        }
        else if (type.EndsWith("[]"))
        {
            var items = v == "" ? new string[0] : v.Split('|');
            writer.Write((short)items.Length);
            foreach (var item in items)
            {
                Write(writer, type.Substring(0, type.Length - 2), item);
            }
        }
        else if (type == "i") writer.Write(v == "" ? 0 : int.Parse(v));
        else if (type == "l") writer.Write(v == "" ? 0L : long.Parse(v));
        else if (type == "f") writer.Write(v == "" ? 0f : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
        else if (type == "b") writer.Write(v == "1" || v == "true");
        else if (type == "s") writer.Write(v);
        else throw new Exception("unknown type " + type);
    }
}
