// Writes the config tables (src/StreamingAssets/config.bundle/<Table>.bytes) in the layout each
// Conf*.cs Read method reads: an Int32 row count, then the rows. Run from the repository root:
//   dotnet run --project tests/DataMaker [output-directory]
// Field types: i Int32, l Int64, f Single, b Boolean, s String, x[] array (Int16 count, then
// items), L localized (Int16 count, then (locale, text) pairs), La localized string array (pairs
// of locale and s[]); "(...)xN" repeats a group N times, its fields numbered 1..N.
// Row values: "a|b" is an array; a localized value is "Chinese^English" (locales zhCN, enUS); its
// zhTW text is the ZhTW pair "简体=繁體" of the Chinese (each item of an La array, each on its own
// line at the end of this file). A Chinese text with no pair fails the run and lists the pairs to add.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// Everything is static. Main fills the zhTW map, then each T call writes one table file, and the
/// missing-pair check runs last, after every file has been written.
/// </summary>
static class DataMaker
{
    /// <summary>
    /// Set once at the start of Main, before any T call, because T builds every file path from it.
    /// </summary>
    static string s_dir;

    /// <summary>
    /// The pair map must be filled before the first T call, because Write looks up each Chinese
    /// text while it writes. A missing pair does not stop the tables from being written; it only
    /// makes the run fail at the end, so every .bytes file is still produced.
    /// </summary>
    static void Main(string[] args)
    {
        // With no argument the path is relative and resolves against the working directory, which
        // is why the run is made from the repository root. For example, the AI table lands in
        // src/StreamingAssets/config.bundle/AI.bytes.
        s_dir = args.Length > 0 ? args[0] : Path.Combine("src", "StreamingAssets", "config.bundle");
        // Creates any missing folders on the path and does nothing if the folder already exists.
        // File.Create in T needs the folder to be there.
        Directory.CreateDirectory(s_dir);
        // The verbatim string starts with a line break and ends with one. RemoveEmptyEntries drops
        // the empty entries that Split leaves at those ends.
        foreach (var line in ZhTWPairs.Split('\n', StringSplitOptions.RemoveEmptyEntries))
        {
            // Splits at the first '=' only, so a traditional text may itself contain '='. A line
            // with no '=' gives -1, and Substring then throws, which stops the run before any
            // table is written.
            int eq = line.IndexOf('=');
            // Add throws on a key that is already present, so each simplified text may appear on
            // only one line. TrimEnd('\r') removes the carriage return that a CRLF copy of this
            // file leaves at the end of each line; the key needs no trim because it ends at the
            // '='. A line like 件=件 maps a text to itself, and that still counts as a pair.
            s_zhTW.Add(line.Substring(0, eq), line.Substring(eq + 1).TrimEnd('\r'));
        }

        // Skills=2001 is a string array, so it is written as an Int16 count of 1 and the string
        // "2001", not as an integer. Fields the row leaves out (groupCD, groupDistanceMin,
        // groupPriority, groupLife, ignoreUnderAttack, batiType, distanceMin) are written as Int32
        // 0.
        T("AI", "sn:i SkillAI:i groupID:i moveAiProb:i SkillAIProb:i MoveAIs:i groupCD:i groupDistanceMin:i groupDistanceMax:i groupPriority:i groupLife:i groupProb:i Skills:s[] CD:i ignoreUnderAttack:i batiType:i distanceMin:i distanceMax:i priority:i life:i prob:i",
            "sn=1; SkillAI=1; groupID=1; moveAiProb=3000; SkillAIProb=7000; MoveAIs=1; groupDistanceMax=300; groupProb=100; Skills=2001; CD=1000; distanceMax=300; priority=1; life=10000; prob=100");
        // values=300 becomes an Int16 count of 1 followed by one Int32. buffSn is absent, so it is
        // written as an Int16 count of 0 with no items.
        T("AIMove", "sn:i groupId:i groupCD:i groupDistanceMin:i groupDistanceMax:i groupPriority:i groupLife:i groupProb:i name:i type:i values:i[] buffSn:i[] CD:i priority:i life:i prob:i",
            "sn=1; groupId=1; groupProb=100; name=1; type=1; values=300; CD=1000; priority=1; life=3000; prob=100");
        // The group expands to openWeekDay1, openHour1, openMinute1 and totalMinute1, then the
        // same four with 2. The row fills group 1 only, leaving openMinute1 at 0, so group 2
        // writes an empty array and three zeros. name, desc and openTip are plain s fields: they
        // are written as given, with no zhTW lookup, so they need no pair line.
        T("ActivityConfig", "sn:i name:s desc:s openTip:s (openWeekDay:i[] openHour:i openMinute:i totalMinute:i)x2",
            "sn=1; name=随机副本; desc=每日开放; openTip=10:00-22:00; openWeekDay1=1|2|3|4|5|6|7; openHour1=10; totalMinute1=720");
        // Only sn=1 has a text. For the other three rows the L field writes an Int16 0 and no
        // locale pairs. The first row writes 3, then zhCN with the Chinese, zhTW with the text
        // from its pair line, and enUS with Critical.
        T("BattleFlyText", "sn:i color:s type:i text:L",
            "sn=1; color=#FFFFFF; type=1; text=暴击^Critical",
            "sn=5; color=#FF4040; type=0",
            "sn=6; color=#FF8000; type=1",
            "sn=7; color=#40FF40; type=0");
        // value=60000|10000 writes an Int16 2 and then two Int32s. reliveBuff and sceneItems are
        // absent and each gets a count of 0. name is s, so the Chinese is stored as it is.
        T("Battlefield", "sn:i name:s mapSn:i type:i value:i[] reliveBuff:i[] reliveTime:i times:i sceneItems:s[]",
            "sn=1; name=战场; mapSn=3; type=1; value=5; reliveTime=5; times=5000",
            "sn=4002; name=单人战场; mapSn=3; type=2; value=60000|10000; reliveTime=5; times=180000");
        // All three rows share sn=1 and differ by index. T keeps them in the order given and
        // checks no key for duplicates. rewards=1;100 is one s[] item, "1;100", because only '|'
        // separates array items and a row splits only at '; '.
        T("ChallengeRepBox", "sn:i index:i limit:i name:L desc:L star:i rewards:s[] res:s model:i",
            "sn=1; index=1; limit=3; name=铜宝箱^Bronze Chest; desc=挑战奖励^Challenge reward; star=3; rewards=1;100; res=icon_box001; model=6001",
            "sn=1; index=2; limit=3; name=银宝箱^Silver Chest; desc=挑战奖励^Challenge reward; star=6; rewards=1;200; res=icon_box002; model=6001",
            "sn=1; index=3; limit=3; name=金宝箱^Gold Chest; desc=挑战奖励^Challenge reward; star=9; rewards=1;300; res=icon_box003; model=6001");
        // The x5 group gives repLevel1..5 and firstReward1..5. Groups 4 and 5 are not set, so each
        // writes an Int32 0 and an empty array. mapSn=3|5|4 keeps its order as written: 3, 5, 4.
        T("ChallengeRep", "sn:i minLevel:i maxLevel:i challengeRepBoxSn:i mapSn:i[] (repLevel:i firstReward:s[])x5",
            "sn=1; minLevel=1; maxLevel=99; challengeRepBoxSn=1; mapSn=3|5|4; repLevel1=1; firstReward1=1;100; repLevel2=1; firstReward2=1;200; repLevel3=1; firstReward3=1;300");
        // emoCode values such as #1 are ordinary strings; '#' means nothing to this parser.
        T("ChatEmoji", "sn:i emoCode:s emoRes:s",
            "sn=1; emoCode=#1; emoRes=emoji_001",
            "sn=2; emoCode=#2; emoRes=emoji_002");
        // Lookups match the whole text, fullwidth marks included, so each of these texts needs its
        // own pair line, written exactly as in the row.
        T("ChatShortcut", "sn:i type:i fastReply:L",
            "sn=1; type=1; fastReply=大家好！^Hello everyone!",
            "sn=2; type=1; fastReply=组队吗？^Team up?");
        // Key order inside a row does not matter. Row 1 gives costItemSn1 before pointDistr and
        // row 2 gives it last, yet both rows are written in schema order: pointDistr before
        // horseAdvanceMax, and the two cost groups after weaponStar.
        T("CloakSection", "sn:i section:i name:L icon:s pointDistr:i[] horseAdvanceMax:i horseStar:i weaponSagecraft:i weaponAdv:i weaponStar:i (costItemSn:i costItemNum:i)x2",
            "sn=1; section=1; name=初阶^Novice; icon=icon_cloak_001; costItemSn1=2; costItemNum1=10; costItemSn2=1; costItemNum2=100; pointDistr=1|2|3; horseAdvanceMax=5; horseStar=5; weaponSagecraft=5; weaponAdv=2; weaponStar=5",
            "sn=2; section=1; name=初阶^Novice; icon=icon_cloak_002; pointDistr=1|2|3; horseAdvanceMax=5; horseStar=5; weaponSagecraft=5; weaponAdv=2; weaponStar=5; costItemSn1=2; costItemNum1=20; costItemSn2=1; costItemNum2=200");
        // The groups expand to costItemSn1, costItemNum1, costItemSn2, costItemNum2, then
        // propType1 propValue1 through propType3 propValue3. Only the first prop group is given,
        // so propType2/3 write empty strings and their values 0. showAnim writes an empty string
        // and showAdorning an empty array.
        T("CloakTransform", "sn:i name:L sectionMax:i cloak:s modelSn:i skillSn:i desc:L showAnim:s showAdorning:s[] (costItemSn:i costItemNum:i)x2 (propType:s propValue:i)x3",
            "sn=1; name=见习披风^Apprentice Cloak; sectionMax=1; cloak=icon_cloak_001; modelSn=6001; skillSn=1004; desc=初始披风^The first cloak; costItemSn1=2; costItemNum1=10; costItemSn2=1; costItemNum2=100; propType1=HpMax; propValue1=100",
            "sn=2; name=骑士披风^Knight Cloak; sectionMax=1; cloak=icon_cloak_002; modelSn=6001; skillSn=1004; desc=第二件披风^The second cloak; costItemSn1=2; costItemNum1=20; costItemSn2=1; costItemNum2=200; propType1=Atk; propValue1=20");
        // The x7 group expands to 28 fields, and every row sets all of them. ifShow and
        // ifRecommend are b fields: "1" writes true and "0" writes false, since only "1" and
        // "true" give true. On sn=3, linkValue=1;21|2;23 is two strings, "1;21" and "2;23". Rows
        // with no linkValue write an empty array.
        T("Dailymatter", "sn:i name:L fun:i icon:s priority:i linkType:i panelType:i linkValue:s[] contentName1:L contentName2:L desc:L (priorityType:i priorityValue:i ifShow:b ifRecommend:b)x7",
            "sn=1; name=主线任务^Main Quest; fun=1; icon=icon_daily_task; priority=1; linkType=1; linkValue=1;4; contentName1=任务^Quest; contentName2=进行中^In progress; desc=继续主线任务^Go on with the main quest; priorityType1=0; priorityValue1=1; ifShow1=1; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1",
            "sn=2; name=主线任务^Main Quest; fun=2; icon=icon_daily_task; priority=2; linkType=1; contentName1=任务^Quest; contentName2=等级不足^Level too low; desc=提升等级继续任务^Level up to go on; priorityType1=0; priorityValue1=1; ifShow1=0; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1",
            "sn=3; name=随机副本^Random Dungeon; fun=3; icon=icon_daily_001; priority=3; linkType=1; linkValue=1;21|2;23; contentName1=每日^Daily; contentName2=组队^Team; desc=与队友挑战副本^Fight a dungeon with a team; priorityType1=0; priorityValue1=1; ifShow1=0; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1",
            "sn=4; name=随机副本^Random Dungeon; fun=4; icon=icon_daily_001; priority=4; linkType=1; contentName1=每日^Daily; contentName2=魔晶不足^Low on crystals; desc=魔晶不足时也可挑战^Fight even when low on crystals; priorityType1=0; priorityValue1=1; ifShow1=0; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1",
            "sn=5; name=挑战副本^Challenge; fun=5; icon=icon_daily_chall; priority=5; linkType=1; contentName1=宝箱^Chest; contentName2=可领取^Ready; desc=领取挑战宝箱^Claim the challenge chest; priorityType1=0; priorityValue1=1; ifShow1=0; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1",
            "sn=6; name=挑战副本^Challenge; fun=6; icon=icon_daily_chall; priority=6; linkType=1; contentName1=挑战^Challenge; contentName2=未完成^Not done; desc=完成挑战副本^Finish a challenge dungeon; priorityType1=0; priorityValue1=1; ifShow1=0; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1",
            "sn=7; name=每日转盘^Daily Draw; fun=7; icon=icon_daily_lottery; priority=7; linkType=1; linkValue=1;13; contentName1=转盘^Draw; contentName2=免费^Free; desc=每日免费抽奖^A free draw each day; priorityType1=0; priorityValue1=1; ifShow1=0; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1",
            "sn=8; name=每周转盘^Weekly Draw; fun=8; icon=icon_daily_week; priority=8; linkType=1; linkValue=1;14; contentName1=情人票^Tickets; contentName2=可用^Usable; desc=使用情人票抽奖^Draw with tickets; priorityType1=0; priorityValue1=1; ifShow1=0; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1",
            "sn=9; name=每周转盘^Weekly Draw; fun=9; icon=icon_daily_week; priority=9; linkType=1; linkValue=1;14; contentName1=宝箱^Chests; contentName2=可开^Openable; desc=开启宝箱^Open the chests; priorityType1=0; priorityValue1=1; ifShow1=0; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1",
            "sn=10; name=每周转盘^Weekly Draw; fun=10; icon=icon_daily_week; priority=10; linkType=1; linkValue=1;14; contentName1=免费^Free; contentName2=可抽^Ready; desc=每周免费抽奖^A free draw each week; priorityType1=0; priorityValue1=1; ifShow1=0; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1",
            "sn=11; name=传奇升级^Tier Up; fun=11; icon=icon_daily_tier; priority=11; linkType=1; linkValue=1;1; contentName1=传奇^Tier; contentName2=可提升^Ready; desc=提升传奇等级^Raise the tier; priorityType1=0; priorityValue1=1; ifShow1=1; ifRecommend1=0; priorityType2=1; priorityValue2=2; ifShow2=1; ifRecommend2=0; priorityType3=5; priorityValue3=3; ifShow3=1; ifRecommend3=0; priorityType4=10; priorityValue4=4; ifShow4=1; ifRecommend4=1; priorityType5=20; priorityValue5=5; ifShow5=1; ifRecommend5=1; priorityType6=50; priorityValue6=6; ifShow6=1; ifRecommend6=1; priorityType7=999999; priorityValue7=7; ifShow7=1; ifRecommend7=1");
        // A table with no sn column: after the row count, each row is just two Int32s.
        T("EquipDecompose", "equipLevel:i quality:i",
            "equipLevel=1; quality=1");
        // The x10 group gives 20 fields: intensifyType1..10 as strings and intensifyValue1..10 as
        // Int32. Each row fills only the first pair, so the other nine write an empty string and 0
        // each.
        T("EquipIntensify", "sn:i costQuality:i costEquipLevel:i (intensifyType:s intensifyValue:i)x10",
            "sn=1; costQuality=1; costEquipLevel=1; intensifyType1=Atk; intensifyValue1=10",
            "sn=2; costQuality=1; costEquipLevel=1; intensifyType1=Atk; intensifyValue1=20",
            "sn=3; costQuality=2; costEquipLevel=1; intensifyType1=Atk; intensifyValue1=30",
            "sn=4; costQuality=1; costEquipLevel=1; intensifyType1=Atk; intensifyValue1=40",
            "sn=5; costQuality=1; costEquipLevel=1; intensifyType1=Atk; intensifyValue1=50");
        // Every field is given and none is an array or localized. Each row therefore has a fixed
        // layout: two Int32s, the propType string, then eight Int32s.
        T("EquipRandProp", "equipPart:i equipLevel:i propType:s whitePropMin:i whiteProp:i greenPropMin:i greenProp:i bluePropMin:i blueProp:i purpleProp:i goldenProp:i",
            "equipPart=1; equipLevel=1; propType=Atk; whitePropMin=1; whiteProp=5; greenPropMin=5; greenProp=10; bluePropMin=10; blueProp=15; purpleProp=20; goldenProp=30");
        // All eight fields are Int32 and all are given, so each row is 32 bytes.
        T("EquipRefine", "sn:i minLevel:i maxLevel:i costMoney:i costMoneyTransfer:i hpDegree:i atkDegree:i defDegree:i",
            "sn=1; minLevel=1; maxLevel=99; costMoney=100; costMoneyTransfer=200; hpDegree=10; atkDegree=10; defDegree=10");
        // Rows are written in the listed order, which is not sorted by sn, and sn is not unique:
        // sn=16 appears with order 1, 2 and 3, and sn=14 with order 1 and 2. T checks neither.
        // Keys must be spelled as in the schema, positonType included, or the row fails as an
        // unknown field. Rows without positonType, position or priority write 0 for them.
        T("Function", "sn:i order:i name:L belongSn:i desc:L unlockDesc:L icon:s type:i eStage:i[] repType:i[] value:i positonType:i position:i nextFunction:i priority:i (openType:i openValue:i)x2",
            "sn=2; order=1; name=武器^Weapons; belongSn=0; desc=打造武器^Forge weapons; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_weapon; type=1; eStage=1; value=1; positonType=1; position=1; priority=1; openType1=1; openValue1=1",
            "sn=4; order=1; name=坐骑^Mounts; belongSn=0; desc=培养坐骑^Train mounts; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_horse; type=1; eStage=1; value=2; positonType=1; position=2; priority=2; openType1=1; openValue1=1",
            "sn=1; order=1; name=装备^Equipment; belongSn=0; desc=强化装备^Improve equipment; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_equip; type=1; eStage=1; value=1; positonType=1; position=3; priority=3; openType1=1; openValue1=1",
            "sn=6; order=1; name=升星^Star Up; belongSn=2; desc=升星^Star Up; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=1",
            "sn=7; order=1; name=神铸^Sagecraft; belongSn=2; desc=神铸^Sagecraft; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=1",
            "sn=8; order=1; name=坐骑进阶^Horse Gear; belongSn=4; desc=坐骑进阶^Horse Gear; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=1",
            "sn=9; order=1; name=坐骑强化^Horse Gear Level; belongSn=4; desc=坐骑强化^Horse Gear Level; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=1",
            "sn=16; order=1; name=出征战技^Deploy Skills; belongSn=12; desc=出征战技^Deploy skills; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=1",
            "sn=16; order=2; name=出征战技^Deploy Skills; belongSn=12; desc=第二战技栏^Second skill slot; unlockDesc=5级开启^Opens at level 5; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=5",
            "sn=16; order=3; name=出征战技^Deploy Skills; belongSn=12; desc=第三战技栏^Third skill slot; unlockDesc=8级开启^Opens at level 8; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=8",
            "sn=14; order=1; name=助战坐骑^Assist Mount; belongSn=12; desc=第一助战位^First assist slot; unlockDesc=4级开启^Opens at level 4; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=4",
            "sn=14; order=2; name=助战坐骑^Assist Mount; belongSn=12; desc=第二助战位^Second assist slot; unlockDesc=6级开启^Opens at level 6; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=6",
            "sn=13; order=1; name=出征配置^Deploy; belongSn=12; desc=出征配置^Deploy; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=1",
            "sn=17; order=1; name=装备强化^Strengthen; belongSn=1; desc=装备强化^Strengthen; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=1",
            "sn=18; order=1; name=装备洗炼^Reroll; belongSn=1; desc=装备洗炼^Reroll; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_sub; type=0; eStage=1; value=1; openType1=1; openValue1=1",
            "sn=12; order=1; name=角色^Character; belongSn=0; desc=角色属性^Character attributes; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_attr; type=1; eStage=1; value=1; positonType=1; position=4; priority=4; openType1=1; openValue1=1",
            "sn=22; order=1; name=勋章^Medals; belongSn=0; desc=点亮勋章^Light medals; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_medal; type=1; eStage=1; value=1; positonType=1; position=5; priority=5; openType1=1; openValue1=1",
            "sn=3; order=1; name=随机地下城^Random Dungeon; belongSn=0; desc=随机房间^Random rooms; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_randrep; type=3; eStage=1; value=1; positonType=2; position=1; priority=3; openType1=1; openValue1=1",
            "sn=19; order=0; name=排行榜^Rankings; belongSn=0; desc=战力排行^Combat rankings; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_rank; type=2; eStage=1; value=19; positonType=1; position=5; priority=5; openType1=1; openValue1=1",
            "sn=10; order=0; name=每日抽奖^Daily Lottery; belongSn=0; desc=龙龙抽奖^Dragon draws; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_lottery; type=2; eStage=1; value=10; positonType=1; position=6; priority=6; openType1=1; openValue1=1",
            "sn=11; order=0; name=周末抽奖^Weekend Lottery; belongSn=0; desc=周末马术^Weekend horse draws; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_lottery; type=2; eStage=1; value=11; positonType=1; position=7; priority=7; openType1=1; openValue1=1",
            "sn=21; order=1; name=组队^Team; belongSn=0; desc=组队挑战^Team up; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_team; type=1; eStage=11; value=3; positonType=1; position=3; priority=3; openType1=1; openValue1=1",
            "sn=23; order=1; name=单人讨贼^Solo Battlefield; belongSn=0; desc=单人战场^Solo battlefield; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_battlefield; type=1; eStage=11; value=4002; positonType=1; position=4; priority=4; openType1=1; openValue1=1",
            "sn=15; order=1; name=挑战秘境^Challenge Realm; belongSn=0; desc=渡海挑战^Cross the sea to a challenge; unlockDesc=2级开启^Opens at level 2; icon=icon_fun_chall; type=2; eStage=1; value=15; positonType=1; position=3; priority=3; openType1=1; openValue1=2",
            "sn=30; order=1; name=主城^Main Town; belongSn=0; desc=返回主城^Back to the main town; unlockDesc=1级开启^Opens at level 1; icon=icon_fun_town; type=2; eStage=4; value=1; positonType=1; position=4; priority=4; openType1=1; openValue1=1");
        // Only five fields are set. weaponSkill1..3 are plain schema fields, not an expanded
        // group, and each writes 0; anims writes an empty array. name is s and is stored without a
        // zhTW text.
        T("Godhood", "sn:i name:s modelSn:i godSkill:i weaponSkill1:i weaponSkill2:i weaponSkill3:i finishAct:s anims:s[] godInterruptSkill:i godInterruptSkillLimitNum:i godFinalSkill:i",
            "sn=1; name=神化; modelSn=1001; godSkill=1001; finishAct=GodFinish");
        // content is La. For the one row it writes an Int16 3, then for each of zhCN, zhTW and
        // enUS an Int16 1 and one string; the zhTW string comes from the pair list.
        T("Guide", "sn:i prefabName:s triggerType:i triggerValue:i[] content:La",
            "sn=1; prefabName=Guide_001; triggerType=1; triggerValue=1; content=点击这里^Tap here");
        // Only the first two fields are set. Each of the six expanded groups writes a 0, an empty
        // Int32 array and an empty string array, so the row is two Int32s followed by eighteen
        // empty values.
        T("Henchman", "henchmanSn:i delayTime:i (henchmansubTriggerType:i henchmansubTriggerParam:i[] henchmansubHenchmanList:s[])x6",
            "henchmanSn=1; delayTime=1000");
        // sn=998 sets only name, type and the three model fields. Its desc and desc1 are L fields
        // left empty, so each writes a count of 0, not three empty strings. The x3 prop group is
        // filled only in slot 1 on the other rows.
        T("Horse", "sn:i name:L desc:L desc1:L icon:s moveAct:s battleStartAct:s order:i next:i type:i age:i elementType:i position:s[] activeModelSn:i modelSn:i uiModelSn:i unlockHorseSn:i unlockScoreLv:i unlockExp:i addExp:i critNum:i[] costCoin:i horseSkill:i passiveSkill:i unlockCloakSn:i unlockCloakSection:i equipQualityLimit:i equipLevelLimit:i pointLimit:i (subPropType:s subPropValue:i)x3",
            "sn=1; name=战马^Warhorse; desc=普通的战马^A common warhorse; desc1=速度快^Fast; icon=icon_horse_001; order=1; type=1; elementType=1; activeModelSn=4001; modelSn=4001; uiModelSn=4001; unlockExp=100; addExp=10; costCoin=100; horseSkill=1; passiveSkill=1004; equipQualityLimit=3; equipLevelLimit=2; pointLimit=1; subPropType1=HpMax; subPropValue1=100",
            "sn=2; name=赤兔^Red Hare; desc=千里马^A famous steed; desc1=耐力强^Tough; icon=icon_horse_002; order=2; type=1; elementType=1; activeModelSn=4001; modelSn=4001; uiModelSn=4001; unlockHorseSn=1; unlockScoreLv=1; unlockExp=100; addExp=50; costCoin=10; horseSkill=1; passiveSkill=1004; equipQualityLimit=3; equipLevelLimit=2; pointLimit=1; subPropType1=Atk; subPropValue1=30",
            "sn=3; name=的卢^Dilu; desc=披风带来的马^Brought by the cloak; desc1=跳跃强^Leaps far; icon=icon_horse_003; order=3; type=1; elementType=1; activeModelSn=4001; modelSn=4001; uiModelSn=4001; unlockCloakSn=2; unlockCloakSection=1; horseSkill=1; passiveSkill=1004; equipQualityLimit=3; equipLevelLimit=2; pointLimit=1; subPropType1=Def; subPropValue1=20",
            "sn=998; name=步行^On foot; type=1; activeModelSn=4001; modelSn=4001; uiModelSn=4001");
        // runBack, runLeft, runRight, revive and victory are absent and write empty strings;
        // skills writes an empty array.
        T("HorseAnimation", "sn:i weaponSn:i stand:s runForward:s attackStand:s attackRun:s runBack:s runLeft:s runRight:s die:s hit:s skills:s[] revive:s victory:s",
            "sn=1; weaponSn=1; stand=horse_stand; runForward=horse_run; attackStand=horse_atk_stand; attackRun=horse_atk_run; die=horse_die; hit=horse_hit");
        // rewardItemSn=201;1 is a single string item, not two, because ';' does not split arrays.
        T("HorseBoxCritRank", "sn:i rewardItemSn:s[]",
            "sn=1; rewardItemSn=201;1");
        // Five rows that differ only by sn and costItemNum; the row count written first is 5.
        T("HorseDailyLottery", "sn:i minLevel:i maxLevel:i costItemSn:i costItemNum:i",
            "sn=1; minLevel=1; maxLevel=99; costItemSn=2; costItemNum=10",
            "sn=2; minLevel=1; maxLevel=99; costItemSn=2; costItemNum=20",
            "sn=3; minLevel=1; maxLevel=99; costItemSn=2; costItemNum=30",
            "sn=4; minLevel=1; maxLevel=99; costItemSn=2; costItemNum=40",
            "sn=5; minLevel=1; maxLevel=99; costItemSn=2; costItemNum=50");
        // openValue is an Int32 array holding one item on each row.
        T("HorseEquip", "sn:i point:i itemSn:i openType:i openValue:i[]",
            "sn=1; point=1; itemSn=201; openType=1; openValue=1",
            "sn=2; point=1; itemSn=201; openType=1; openValue=1");
        // sn=0 is an ordinary row. A 0 written out, as in addition=0, and a 0 from a missing key
        // produce the same bytes.
        T("HorseEquipLevelUp", "sn:i exp:i addition:i gradeParam:i",
            "sn=0; exp=100; addition=0; gradeParam=0",
            "sn=1; exp=200; addition=1000; gradeParam=5000",
            "sn=2; exp=0; addition=2000; gradeParam=10000");
        // Three rows of two Int32s each, 24 bytes after the count.
        T("HorseGradeLevel", "sn:i grade:i",
            "sn=1; grade=10",
            "sn=2; grade=100",
            "sn=3; grade=1000");
        // sn repeats once for each level. needScoreLevel is left out of the level-1 rows and
        // writes 0 there. The sn=1004 rows also leave atkFix and talentSn at 0.
        T("HorseSkill", "sn:i level:i atkProb:i atkFix:i worldAtkProb:i talentSn:i needScoreLevel:i desc:L",
            "sn=1; level=1; atkProb=100; atkFix=10; talentSn=1; desc=冲锋^Charge",
            "sn=1; level=2; atkProb=100; atkFix=20; talentSn=1; needScoreLevel=2; desc=猛冲^Rush",
            "sn=1; level=3; atkProb=100; atkFix=30; talentSn=1; needScoreLevel=3; desc=狂奔^Stampede",
            "sn=1004; level=1; atkProb=100; desc=怒吼^Roar",
            "sn=1004; level=2; atkProb=100; needScoreLevel=2; desc=战吼^War Cry",
            "sn=1004; level=3; atkProb=100; needScoreLevel=3; desc=震天吼^Thundering Roar");
        // actName is a plain string written as given.
        T("HorseSkillAct", "sn:i skillSn:i actName:s",
            "sn=1; skillSn=1; actName=HorseCharge");
        // horseBoxItemSn=201 is an Int32 array of one item.
        T("HorseWeekendLottery", "sn:i minLevel:i maxLevel:i costItemSn:i costItemNum:i costGoldNum:i horseBoxItemSn:i[]",
            "sn=1; minLevel=1; maxLevel=99; costItemSn=2; costItemNum=10; costGoldNum=100; horseBoxItemSn=201");
        // The smallest table: one row of an Int32 and a string.
        T("Icon", "sn:i icon:s",
            "sn=1; icon=icon_head_001");
        // canUse is never set, so it writes false on every row. basicPropType1 is set only on the
        // sn=101 and sn=201 rows; the other rows write the group as three empty strings and three
        // zeros. achieving=1|6 gives two Int32s.
        T("Item", "sn:i name:L desc:L type:i value:s[] element:i quality:i horseEquipPart:i equipPart:i order:i lvNeed:i canUse:b overlapNum:i saleType:i salePrice:i icon:s modelAsset:s devourExp:i buffList:i[] achieving:i[] (basicPropType:s basicPropValue:i)x3",
            "sn=1; name=金币^Gold; desc=通用货币^Common currency; type=1; quality=1; overlapNum=999999; icon=icon_item_gold; modelAsset=Drop_Gold; achieving=1|6",
            "sn=2; name=钻石^Diamond; desc=珍贵货币^Precious currency; type=1; quality=4; overlapNum=999999; icon=icon_item_diamond; achieving=1",
            "sn=3; name=体力^Stamina; desc=挑战消耗^Spent on challenges; type=1; quality=1; overlapNum=999999; icon=icon_item_act",
            "sn=4; name=经验^Experience; desc=角色经验^Character experience; type=1; quality=1; overlapNum=999999; icon=icon_item_exp",
            "sn=6; name=武器经验^Weapon Experience; desc=武器经验^Weapon experience; type=1; quality=1; overlapNum=999999; icon=icon_item_wexp",
            "sn=101; name=铁剑^Iron Sword; desc=新手武器^A beginner weapon; type=2; quality=1; equipPart=1; lvNeed=1; overlapNum=1; saleType=1; salePrice=10; icon=icon_equip_101; basicPropType1=Atk; basicPropValue1=10",
            "sn=201; name=马鞍^Saddle; desc=坐骑装备^Mount equipment; type=6; element=1; quality=2; horseEquipPart=1; overlapNum=99; icon=icon_horse_equip_201; devourExp=60; basicPropType1=HpMax; basicPropValue1=50");
        // turn is absent from every row and writes 0.
        T("LevelUp", "sn:i turn:i level:i expUpgrade:i lvHpMax:i lvAtk:i lvDef:i lvActMax:i lvActAdd:i combatHpMax:i combatAtk:i combatDef:i",
            "sn=1; level=1; expUpgrade=100; lvHpMax=1000; lvAtk=100; lvDef=50; lvActMax=100; lvActAdd=1; combatHpMax=100; combatAtk=100; combatDef=50",
            "sn=2; level=2; expUpgrade=200; lvHpMax=1100; lvAtk=110; lvDef=55; lvActMax=100; lvActAdd=1; combatHpMax=110; combatAtk=110; combatDef=55",
            "sn=3; level=3; expUpgrade=400; lvHpMax=1200; lvAtk=120; lvDef=60; lvActMax=100; lvActAdd=1; combatHpMax=120; combatAtk=120; combatDef=60");
        // The Chinese texts end in a fullwidth full stop, which is inside U+3000–U+303F, and the
        // pair keys include it.
        T("Mail", "sn:i title:L text:L res:s",
            "sn=1; title=系统邮件^System Mail; text=欢迎来到游戏！^Welcome to the game!; res=icon_mail_001",
            "sn=2; title=每日转盘^Daily Draw; text=驯龙师的转盘每天免费一次。^The Dragon Tamer's draw is free once a day.; res=icon_mail_001");
        // musicVolume is f: "1" parses with the invariant culture to 1.0f and is written as 4
        // bytes. A missing fightingMusic or bossMusic writes an empty string, and multiScene is
        // never set, so it writes false.
        T("Map", "sn:i name:L type:i asset:s multiScene:b music:s fightingMusic:s bossMusic:s musicVolume:f posID:i transferId:i",
            "sn=1; name=主城^Main Town; type=1; asset=MainTown; music=bgm_town; musicVolume=1; posID=1",
            "sn=2; name=幽暗森林^Dark Forest; type=2; asset=Rep_001; music=bgm_rep; fightingMusic=bgm_fight; bossMusic=bgm_boss; musicVolume=1; posID=2",
            "sn=3; name=战场^Battlefield; type=3; asset=Battlefield_001; music=bgm_fight; musicVolume=1; posID=3",
            "sn=15; name=港口^Harbor; type=4; asset=Harbor; music=bgm_town; musicVolume=1; posID=1",
            "sn=16; name=秘境营地^Dungeon Camp; type=4; asset=Camp; music=bgm_town; musicVolume=1; posID=1");
        // humanPos=0|0|-300 is a string array of three items ("0", "0", "-300"), kept as text and
        // not parsed.
        T("MapPosition", "sn:i humanPos:s[] humanDir:s[]",
            "sn=1; humanPos=0|0|-300; humanDir=0|0|100",
            "sn=2; humanPos=0|0|0; humanDir=0|0|100",
            "sn=3; humanPos=0|0|0; humanDir=0|0|100");
        // modelScale and effectScale are f. rotate is never set and writes an empty array. The
        // 5001 and 6001 rows leave headIcon, collisionType, collisionParam and mass unset, so they
        // write an empty string, 0, an empty array and 0.
        T("Model", "sn:i assetName:s headIcon:s modelScale:f collisionType:i collisionParam:i[] effectScale:f rotate:i[] mass:i",
            "sn=1001; assetName=Player_M; headIcon=icon_head_001; modelScale=1; collisionType=1; collisionParam=50|200; effectScale=1; mass=100",
            "sn=1002; assetName=Player_F; headIcon=icon_head_002; modelScale=1; collisionType=1; collisionParam=50|200; effectScale=1; mass=100",
            "sn=2001; assetName=Monster_Goblin; headIcon=icon_head_2001; modelScale=1; collisionType=1; collisionParam=50|200; effectScale=1; mass=100",
            "sn=3001; assetName=Npc_Elder; headIcon=icon_head_3001; modelScale=1; collisionType=1; collisionParam=50|200; effectScale=1; mass=100",
            "sn=3002; assetName=Npc_Dragon; headIcon=icon_head_3002; modelScale=1; collisionType=1; collisionParam=150|400; effectScale=1; mass=500",
            "sn=4001; assetName=Horse_01; headIcon=icon_horse_001; modelScale=1; collisionType=1; collisionParam=60|200; effectScale=1; mass=200",
            "sn=5001; assetName=Weapon_Sword; modelScale=1; effectScale=1",
            "sn=6001; assetName=Chest_01; modelScale=1; effectScale=1");
        // The single row sets the main fields. propCorrect, hitAnimPauseTime, bornAct and bornBuff
        // write empty arrays; reviveAct writes an empty string.
        T("Monster", "sn:i name:L type:i element:i level:i propCorrect:s[] armorType:i hpbarSize:s modelSn:i moveSpeed:i skillAll:i[] skillWeight:i[] aiAsset:s aiSn:i canMove:b distWithTarget:i deathAct:s corpseRemainTime:i dropLag:i deathMove:i deathMoveSpeed:i hitAnimPauseTime:i[] delayActiveTime:i bornAct:s[] bornBuff:i[] reviveAct:s",
            "sn=1; name=哥布林^Goblin; type=1; element=1; level=1; armorType=1; hpbarSize=M; modelSn=2001; moveSpeed=300; skillAll=2001; skillWeight=100; aiAsset=Enemy; aiSn=1; canMove=1; distWithTarget=150; deathAct=MonsterDie; corpseRemainTime=2000; dropLag=1000");
        // propName and propValue are separate arrays of three items each. T does not check that
        // their lengths match.
        T("MonsterProp", "monsterType:i monsterLevel:i propName:s[] propValue:i[]",
            "monsterType=1; monsterLevel=1; propName=HpMax|Atk|Def; propValue=500|30|10");
        // Each position item keeps its ';' separators, so 100;0;0 is one string. npcValue2=3|30 on
        // sn=21 is two Int32s, while 3 on sn=22 is one. sn=104 sets showName=0, which writes
        // false, the same as leaving it out, and it has no position, so that array is empty.
        T("Npc", "sn:i nName:L nTitle:L dialogPosition:i modelSn:i modelNameInScene:s npcType:i npcValue:i npcValue2:i[] position:s[] rotation:i[] story:i[] showName:b interactiveRange:i NpcIcon:s",
            "sn=1; nName=长老^Elder; nTitle=村长^Village Chief; modelSn=3001; npcType=0; position=100;0;0; rotation=180; story=1; showName=1; interactiveRange=2; NpcIcon=icon_npc_001",
            "sn=2; nName=船夫^Boatman; nTitle=渡口^Ferry; modelSn=3001; npcType=4; npcValue=4; npcValue2=15; position=0;0;400; rotation=180; showName=1; interactiveRange=2; NpcIcon=icon_npc_001",
            "sn=3; nName=船夫^Boatman; nTitle=回城^To Town; modelSn=3001; npcType=4; npcValue=5; npcValue2=30; position=100;0;0; rotation=180; showName=1; interactiveRange=2; NpcIcon=icon_npc_001",
            "sn=4; nName=传令官^Herald; nTitle=主线^Main Quest; modelSn=3001; npcType=3; npcValue=1; position=-400;0;0; rotation=180; showName=1; interactiveRange=2; NpcIcon=icon_npc_001",
            "sn=11; nName=史官^Chronicler; nTitle=排行榜^Rankings; modelSn=3001; npcType=5; position=-1000;0;0; rotation=180; showName=1; interactiveRange=4; NpcIcon=icon_npc_001",
            "sn=12; nName=守关人^Warden; nTitle=挑战秘境^Challenge Realm; modelSn=3001; npcType=4; npcValue=3; npcValue2=15; position=1000;0;0; rotation=180; showName=1; interactiveRange=4; NpcIcon=icon_npc_001",
            "sn=13; nName=驯龙师^Dragon Tamer; nTitle=每日抽奖^Daily Lottery; modelSn=3001; npcType=0; position=0;0;-1000; rotation=180; showName=1; interactiveRange=4; NpcIcon=icon_npc_001",
            "sn=14; nName=马术师^Horse Master; nTitle=周末抽奖^Weekend Lottery; modelSn=3001; npcType=0; position=-1000;0;-1000; rotation=180; showName=1; interactiveRange=4; NpcIcon=icon_npc_001",
            "sn=21; nName=秘境向导^Dungeon Guide; nTitle=随机地下城^Random Dungeon; modelSn=3001; npcType=4; npcValue=5; npcValue2=3|30; position=200;0;200; rotation=180; showName=1; interactiveRange=2; NpcIcon=icon_npc_001",
            "sn=22; nName=秘境守卫^Dungeon Warden; nTitle=挑战^Challenge; modelSn=3001; npcType=4; npcValue=3; npcValue2=3; position=-200;0;-200; rotation=180; showName=1; interactiveRange=2; NpcIcon=icon_npc_001",
            "sn=23; nName=队长^Captain; nTitle=组队^Teams; modelSn=3001; npcType=7; position=0;0;300; rotation=180; showName=1; interactiveRange=4; NpcIcon=icon_npc_001",
            "sn=24; nName=将军^General; nTitle=战场^Battlefield; modelSn=3001; npcType=9; position=200;0;-200; rotation=180; showName=1; interactiveRange=2; NpcIcon=icon_npc_001",
            "sn=104; nName=巨龙^Dragon; nTitle=登录^Login; modelSn=3002; npcType=0; showName=0");
        // Both columns are s, so every value is stored verbatim as one string, whatever it looks
        // like. Values such as 0.1, -50|0|20|50|80|100 and 1;100;Drop_Gold are neither split nor
        // parsed here. sn is a text key.
        T("Param", "sn:s value:s",
            "sn=loginSceneName; value=Login",
            "sn=createRoleSceneName; value=CreateRole",
            "sn=horseSceneName; value=HorseShow",
            "sn=playerAttributeSceneName; value=PlayerAttribute",
            "sn=medalSceneName; value=Medal",
            "sn=WeaponSceneName; value=WeaponShow",
            "sn=TeamSceneName; value=Team",
            "sn=RandomRepTimesCostGold; value=10",
            "sn=RandomRepActCost; value=10",
            "sn=RandomRepActRecover; value=60",
            "sn=RandomRepActBuyValue; value=50",
            "sn=initAncientEnergy; value=100",
            "sn=perCostAncientEnergy; value=100",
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
            "sn=repTimeModeReviveRecoverTime; value=2",
            "sn=RandomRepActBuyCostGold; value=1;50|2;100",
            "sn=weaponExpParam; value=1000|10000|10000",
            "sn=holeColor; value=1;1|2;2",
            "sn=SagecraftQuality; value=1|2|3|4",
            "sn=lotteryNpcSn; value=13|14",
            "sn=horseBoxGradeRatio; value=1|100000",
            "sn=questHardInfo; value=-50|0|20|50|80|100",
            "sn=horseEquipGarde; value=1|2|3",
            "sn=horseEquipAddGarde; value=0|10|20",
            "sn=DaylotteryTier; value=3002|3002|3002|3002|3002",
            "sn=WeekBoxModels; value=6001",
            "sn=WeekNpcModel; value=3001",
            "sn=damageCoefficient; value=1",
            "sn=hurtFloatRatio; value=0.1",
            "sn=dailyHourReset; value=5",
            "sn=challengeStarLimit; value=3",
            "sn=challengeRepBattleSec; value=300",
            "sn=BattleBeginActTime; value=2000",
            "sn=repFinishAct; value=MissionClear",
            "sn=monsterExpPercent; value=1;100|2;150|3;200",
            "sn=coinModel1; value=1;100;Drop_Gold",
            "sn=coinDropBound; value=1;1;100",
            "sn=itemDropBound; value=1;1;3",
            "sn=extractPro; value=1;100");
        // propName and propValue each give three items in the same order. The names are lower case
        // here, and T compares no keys across tables.
        T("Player", "sn:i sex:i modelSn:i icon:i propName:s[] propValue:i[]",
            "sn=1; sex=1; modelSn=1001; icon=1; propName=hpMax|atk|def; propValue=1000|100|50",
            "sn=2; sex=2; modelSn=1002; icon=1; propName=hpMax|atk|def; propValue=1000|100|50");
        // sn=99900 sets only four names. Every other string writes empty, and skills writes an
        // empty array.
        T("PlayerAnimation", "sn:i stand:s runForward:s attackStand:s attackRun:s attackIdle:s finishAttack:s die:s hit:s skills:s[] revive:s victory:s runBack:s runLeft:s runRight:s showWeapon:s hideWeapon:s",
            "sn=1; stand=stand; runForward=run; attackStand=attack_stand; attackRun=attack_run; attackIdle=attack_idle; finishAttack=finish_attack; die=die; hit=hit; skills=skill01; revive=revive; victory=victory; runBack=run_back; runLeft=run_left; runRight=run_right; showWeapon=show_weapon; hideWeapon=hide_weapon",
            "sn=99900; stand=town_stand; runForward=town_run; attackStand=town_stand; attackRun=town_run");
        // sn is a string key. desc is s and left empty, so each row ends with an empty string.
        T("Prop", "sn:s nName:L icon:s isShow:b desc:s",
            "sn=HpMax; nName=生命^HP; icon=icon_prop_hp; isShow=1",
            "sn=Atk; nName=攻击^Attack; icon=icon_prop_atk; isShow=1",
            "sn=Def; nName=防御^Defense; icon=icon_prop_def; isShow=1");
        // npc=1|2|4|11|12|13|14|21 writes an Int16 8 and then eight Int32s. randomRep is set only
        // on the last row.
        T("PublicScene", "sn:i nName:L type:i mapSn:i randomRep:i npc:i[]",
            "sn=1; nName=主城^Main Town; type=1; mapSn=1; npc=1|2|4|11|12|13|14|21",
            "sn=15; nName=港口^Harbor; type=2; mapSn=15; npc=3",
            "sn=2; nName=秘境营地^Dungeon Camp; type=11; mapSn=16; randomRep=1; npc=21|22|23|24");
        // desc is s, not L, so its Chinese is stored as it is, with no zhTW lookup; nName is L and
        // needs a pair. reward=1;100|4;150|2;20 gives three string items. followUp is absent on
        // sn=2 and writes 0.
        T("Quest", "sn:i type:i finishType:i icon:i nName:L desc:s levelLimit:i order:i npc:i followUp:i customId:i[] task:i[] reward:s[] isQuestFinish:b isToCamp:b",
            "sn=1; type=1; finishType=2; icon=1; nName=长老的嘱托^The Elder's Errand; desc=与长老交谈; levelLimit=1; order=1; npc=1; followUp=2; customId=1; task=1; reward=1;100|4;150|2;20; isQuestFinish=1; isToCamp=1",
            "sn=2; type=1; finishType=1; icon=1; nName=初入森林^Into the Forest; desc=击败森林里的哥布林; levelLimit=1; order=2; npc=1; customId=1; task=1; reward=1;100|101;1|2;30; isQuestFinish=1; isToCamp=1");
        // point=1 on each row is an Int32 array of one item.
        T("QuestChapter", "sn:i name:L desc:L res:s point:i[]",
            "sn=1; name=第一章^Chapter 1; desc=旅程开始^The journey begins; res=ui_chapter_001; point=1",
            "sn=2; name=第二章^Chapter 2; desc=勇士之路^The warrior's road; res=ui_chapter_002; point=1",
            // the novice tier (0) reads its chapter too; last, so a point's chapter stays the first one
            "sn=0; name=序章^Prologue; desc=新手之路^The novice's road; res=ui_chapter_000; point=1");
        // Five of the fields are L, and each Chinese text among them needs a pair line.
        T("QuestPoint", "sn:i name:L mapName:L icon:s position:i startId:i endId:i reward:s[] blockDesc:L unblockDesc:L",
            "sn=1; name=幽暗森林^Dark Forest; mapName=森林^Forest; icon=icon_point_001; position=1; startId=1; endId=2; reward=1;100; blockDesc=未解锁^Locked; unblockDesc=已解锁^Unlocked");
        // Keys such as scenceSn and cosumption must match the schema spelling. The four
        // monsterPropCorrect arrays, dropItem, dropItemNum, modeMonsterType and npcSn are unset
        // and write a count of 0.
        T("RandomRep", "sn:i tier:i name:L desc:L scenceSn:i roomNumbers:i healthCount:i cosumption:i modeId:i modeMonsterType:i[] reward:s[] dropItem:s[] dropItemNum:i[] maxMultiple:i mapSn:i[] npcSn:i[] element:i monsterPropCorrect1:s[] monsterPropCorrect2:s[] monsterPropCorrect3:s[] monsterPropCorrect4:s[]",
            "sn=1; tier=1; name=随机地下城^Random Dungeon; desc=随机房间^Random rooms; scenceSn=2; roomNumbers=1; healthCount=3; cosumption=10; modeId=1; reward=1;100; maxMultiple=3; mapSn=2; element=1");
        // Two Int32s per row.
        T("RandomRepDrop", "sn:i times:i",
            "sn=1; times=1");
        // repSn is an Int32 array of one item.
        T("RandomRepModeExact", "sn:i type:i startRoom:i exactPro:i minExact:i maxExact:i repSn:i[]",
            "sn=1; type=1; startRoom=1; exactPro=100; minExact=1; maxExact=1; repSn=1");
        // name, desc and openTip are s and are stored without a zhTW text. Rows 2 and 3 leave
        // openHour and openMinute out and write empty arrays, whereas row 1 writes one-item arrays
        // holding 0. These differ in the bytes.
        T("RepAct", "sn:i name:s desc:s lvEnter:i repSn:i numMin:i numMax:i numFit:i pvpMatchSec:i dayAwardNum:i openHour:i[] openMinute:i[] totalMinute:i[] openWeekDay:i[] openTip:s",
            "sn=1; name=随机副本; desc=组队挑战; lvEnter=1; repSn=1; numMin=1; numMax=3; numFit=3; pvpMatchSec=30; dayAwardNum=5; openHour=0; openMinute=0; totalMinute=1440; openWeekDay=1|2|3|4|5|6|7; openTip=全天开放",
            "sn=2; name=战场; desc=组队战场; lvEnter=1; repSn=1; numMin=1; numMax=4; numFit=4; pvpMatchSec=30; dayAwardNum=5; totalMinute=1440; openWeekDay=1|2|3|4|5|6|7; openTip=全天开放",
            "sn=3; name=随机副本; desc=组队挑战; lvEnter=1; repSn=1; numMin=1; numMax=4; numFit=4; pvpMatchSec=30; dayAwardNum=5; totalMinute=1440; openWeekDay=1|2|3|4|5|6|7; openTip=全天开放");
        // timeModeTitle is s, so 坚持^Hold on is written as one string with the '^' inside; it is
        // not split into locales and not looked up in the pair list. winParams and failParams are
        // string arrays, so winParams=10000 is the text "10000".
        T("RepZoneGroup", "sn:i zoneGroupSn:i type:i typeParams:i[] starMode:i starModeParams:i[] zones:i[] winConditions:i[] winParams:s[] failConditions:i[] failParams:s[] timeModeFailedAct:s timeModeTitle:s guardModeMonsterPropCorrect:s[] weaponList:i[] scale:s monsterSearchRange:i triggerNextWaveMonsterNum:i dragon:i",
            "sn=1; zoneGroupSn=1; type=1; starMode=1; zones=1; winConditions=1; winParams=0; monsterSearchRange=1000",
            "sn=2; zoneGroupSn=1; type=3; typeParams=3; timeModeTitle=坚持^Hold on; winConditions=6; winParams=10000; monsterSearchRange=1000",
            "sn=3; zoneGroupSn=1; type=1; starMode=4; starModeParams=180|120|60; zones=1; winConditions=1; winParams=0; monsterSearchRange=1000",
            "sn=4; zoneGroupSn=1; type=1; starMode=4; starModeParams=180|120|60; zones=1; winConditions=7; winParams=1; failConditions=6; failParams=3000; monsterSearchRange=1000",
            "sn=5; zoneGroupSn=1; type=3; typeParams=3; starMode=4; starModeParams=180|120|60; timeModeTitle=坚持^Hold on; winConditions=6; winParams=4500; monsterSearchRange=1000");
        // The x4 group has 13 fields, 52 in all. Only monsterSn1, birthIndex1, friendType1, count1
        // and monsterLevel1 are set; every other group field writes 0 or an empty array.
        T("RepZone", "sn:i zoneGroupSn:i zoneSn:i zoneWaveSn:i parameterType:i parameterValue:i (monsterSn:i birthIndex:i friendType:i count:i soulForAvg:i soulForRnd:i soulDrops:i bornActIndex:i monsterLevel:i monsterPropCorrect:s[] henchmanSn:i henchmanLevel:i henchmanPropCorrect:s[])x4",
            "sn=1; zoneGroupSn=1; zoneSn=1; zoneWaveSn=1; parameterType=1; monsterSn1=1; birthIndex1=1; friendType1=2; count1=3; monsterLevel1=1");
        // playerPosition=0;0;0|0;0;100 gives two string items. Of the x5 group, only
        // winConditions1 is set, plus winParams1 on three rows. An explicit exp=0 and a missing
        // monsterlv both write 0.
        T("Rep", "sn:i name:L type:i idleMapSn:i canResurrect:b healthCount:i mapSn:i zoneGroupLimit:i buffs:i[] monsterlv:i eliteLv:i bossLv:i npc:i[] needFight:b needEnterAnimation:b sceneItems:s[] cameraIndex:i playerPosition:s[] playerRotation:i monsterDropCoinAverage:i eliteDropCoinAverage:i bossDropCoinAverage:i exp:i weaponPveExp:i desc:L playingDesc:L modeType:i res:s (winConditions:i winParams:i)x5",
            "sn=1; name=幽暗森林^Dark Forest; type=1; idleMapSn=1; canResurrect=1; healthCount=3; mapSn=2; zoneGroupLimit=1; monsterlv=1; eliteLv=1; bossLv=1; needFight=1; playerPosition=0;0;0|0;0;100; monsterDropCoinAverage=20; exp=100; weaponPveExp=10; desc=击败所有敌人^Defeat all enemies; playingDesc=清除哥布林^Clear the goblins; modeType=1; res=ui_rep_001; winConditions1=1",
            "sn=2; name=时之试炼^Trial of Time; type=1; idleMapSn=1; canResurrect=1; healthCount=3; mapSn=2; zoneGroupLimit=1; needFight=1; playerPosition=0;0;0|0;0;100; exp=50; weaponPveExp=5; desc=坚持到时限^Last until the time limit; playingDesc=坚持^Hold on; modeType=1; res=ui_rep_002; winConditions1=6; winParams1=10",
            "sn=3; name=挑战秘境^Challenge Realm; type=1; idleMapSn=1; canResurrect=1; healthCount=3; mapSn=2; zoneGroupLimit=1; monsterlv=1; eliteLv=1; bossLv=1; needFight=1; playerPosition=0;0;0|0;0;100; exp=0; weaponPveExp=0; desc=击败所有敌人^Defeat all enemies; playingDesc=越快星越多^Faster gives more stars; modeType=1; res=ui_rep_003; winConditions1=1",
            "sn=4; name=限时秘境^Timed Realm; type=1; idleMapSn=1; canResurrect=1; healthCount=3; mapSn=2; zoneGroupLimit=1; monsterlv=1; eliteLv=1; bossLv=1; needFight=1; playerPosition=0;0;0|0;0;100; exp=0; weaponPveExp=0; desc=限时击败守卫^Defeat the guard in time; playingDesc=时间到即失败^Lost when time runs out; modeType=1; res=ui_rep_004; winConditions1=7; winParams1=1",
            "sn=5; name=坚守秘境^Enduring Realm; type=1; idleMapSn=1; canResurrect=1; healthCount=3; mapSn=2; zoneGroupLimit=1; needFight=1; playerPosition=0;0;0|0;0;100; exp=0; weaponPveExp=0; desc=坚持到时限^Last until the time limit; playingDesc=倒下可复活^A fall can be revived; modeType=1; res=ui_rep_005; winConditions1=6; winParams1=4500");
        // sn repeats with index 1..3. ifRecommend is never set and writes false; typelink writes
        // an empty array.
        T("ResourceGet", "sn:i index:i max:i ifRecommend:b priority:i name:L icon:s type:i panel:i typelink:s[]",
            "sn=1; index=1; max=1; priority=1; name=主线任务^Main Quest; icon=icon_get_001; type=1; panel=1",
            "sn=1; index=2; max=1; priority=1; name=精英任务^Elite Quest; icon=icon_get_001; type=1; panel=1",
            "sn=1; index=3; max=1; priority=1; name=升级解锁任务^Level up for the quest; icon=icon_get_001; type=1; panel=1",
            "sn=6; index=1; max=1; priority=2; name=分解橙装^Break down orange gear; icon=icon_get_006; type=1; panel=1",
            "sn=6; index=2; max=1; priority=2; name=分解紫装^Break down purple gear; icon=icon_get_006; type=1; panel=1",
            "sn=6; index=3; max=1; priority=2; name=挑战副本得装备^Win gear in dungeons; icon=icon_get_006; type=1; panel=1");
        // Each of the four L fields holds one name. An apostrophe in an English name needs no
        // escaping, since only '; ' and '^' split a row value.
        T("RoleName", "sn:i xing:L ming:L xingFemale:L mingFemale:L",
            "sn=1; xing=李^Li; ming=逍遥^Xiaoyao; xingFemale=赵^Zhao; mingFemale=灵儿^Ling'er",
            "sn=2; xing=王^Wang; ming=天^Tian; xingFemale=林^Lin; mingFemale=月如^Yueru");
        // word is L, so its zhCN, zhTW and enUS texts are all written.
        T("SensitiveWord", "sn:i word:L",
            "sn=1; word=坏人^badword");
        // All eight fields are Int32, so the row is 32 bytes.
        T("Shop", "sn:i shopSn:i itemSn:i itemNum:i saleType:i saleValue:i times:i pos:i",
            "sn=1; shopSn=1; itemSn=101; itemNum=1; saleType=1; saleValue=100; times=10; pos=1");
        // Most fields are unset on most rows; sn=1 sets only name, desc, icon and type. The b
        // fields active, showMark, needTarget, attackMoveIgnoreCollision, canMove and
        // isConjureSkill are true only where a row sets them to 1.
        T("Skill", "sn:i nextSkillSn:i name:L desc:L baseDamage:i demageGrowPLv:i icon:s active:b type:i operateType:i showMark:b needTarget:b castEndTime:i totalTime:i coolTime:i initCoolTime:i normalAttackIntervalTime:i energyCost:i energyGet:i targetFriend:i hits:i[] actName:s attackRange:i tarNumType:i scopeType:i scopeParam:i[] offset:i[] atkMoveType:i attackMove:s[] attackMoveIgnoreCollision:b canMove:b moveSpeedPct:i passiveEvent:i detectSkillType:i detectNum:i detectPct:i detectSelfBuff:i[] detectTargetBuff:i[] redetectTarget:i isConjureSkill:b critSkill:i ignoreSpasticityType:i batiType:i skillCost:i hitMoveMaxDist:i",
            "sn=1; name=冲锋^Charge; desc=坐骑冲锋^The horse charges; icon=icon_skill_horse_001; type=1",
            "sn=1001; name=斩击^Slash; desc=普通攻击^Basic attack; baseDamage=100; icon=icon_skill_1001; active=1; type=1; operateType=1; needTarget=1; castEndTime=300; totalTime=600; coolTime=0; normalAttackIntervalTime=600; energyGet=10; targetFriend=3; hits=1; actName=Attack01; attackRange=200; tarNumType=1; scopeType=1; scopeParam=200; canMove=1",
            "sn=2001; name=爪击^Claw; desc=哥布林攻击^Goblin attack; baseDamage=30; icon=icon_skill_2001; active=1; type=1; operateType=1; needTarget=1; castEndTime=500; totalTime=1000; coolTime=2000; targetFriend=3; hits=1; actName=MonsterAttack01; attackRange=150; tarNumType=1; scopeType=1; scopeParam=150",
            "sn=1002; name=回春^Renewal; desc=治疗自身并召来帮手^Heals self and calls a helper; icon=icon_skill_1002; active=1; type=5; castEndTime=300; totalTime=500; coolTime=5000; targetFriend=1; hits=1; actName=Skill01; attackRange=500; tarNumType=1; scopeType=1; scopeParam=200",
            "sn=1003; name=疾风箭^Gale Shot; desc=闪身射箭并留下火焰^Dodges, shoots an arrow and leaves fire; icon=icon_skill_1003; active=1; type=10; castEndTime=300; totalTime=500; targetFriend=1; hits=1; actName=Skill02; attackRange=500; tarNumType=1; scopeType=1; scopeParam=200",
            "sn=1004; name=战吼^War Cry; desc=坐骑怒吼唤起异兽之力^The mount roars and stirs the beast's power; icon=icon_skill_1004; active=1; type=16; castEndTime=300; totalTime=500; targetFriend=1; hits=1; actName=Skill03; attackRange=500; tarNumType=1; scopeType=1; scopeParam=200");
        // name is s and stored untranslated. Both rows share sn=1 under different skillIDs.
        T("SkillBloodBall", "skillID:i sn:i name:s assetName:s totalTime:i shootInterval:i buffs:i[] shootHit:i bindPoint:s",
            "skillID=1001; sn=1; name=血球; assetName=BloodBall; totalTime=5000; shootInterval=500; shootHit=1; bindPoint=t_head",
            "skillID=1002; sn=1; name=血球; assetName=BloodBall; totalTime=5000; shootInterval=500; buffs=2; bindPoint=t_head");
        // name is L but desc is s, so only the name needs a pair. propName and propValue are empty
        // arrays on every row.
        T("SkillBuff", "skillID:i buffID:i name:L desc:s icon:s actName:s[] type:i multiple:i initMultiNum:i maxMultiNum:i convertBuff:i[] priority:i isbeneficial:b totalTime:i growthTime:i isMultiOff:b skillNumLimit:i hitNumLimit:i timePeriod:i propName:s[] propValue:s[] isPropAdd:b battleFlyTextSn:i[]",
            "skillID=1001; buffID=1; name=加速^Haste; desc=移动加速; icon=icon_buff_001; type=1; multiple=1; initMultiNum=1; maxMultiNum=1; priority=1; isbeneficial=1; totalTime=3000",
            "skillID=1002; buffID=1; name=加速^Haste; desc=移动加速; icon=icon_buff_001; type=1; multiple=1; initMultiNum=1; maxMultiNum=1; priority=1; isbeneficial=1; totalTime=3000",
            "skillID=1002; buffID=2; name=血球^Blood Ball; desc=血球护体; icon=icon_buff_002; type=2; multiple=1; initMultiNum=1; maxMultiNum=1; priority=1; isbeneficial=1; totalTime=5000");
        // ignoreCollision is set only on the second row; param, birthOffset and bombHit write
        // empty arrays.
        T("SkillBullet", "skillID:i bulletID:i modelSn:i type:i param:i[] ignoreCollision:b elasticNum:i elasticRange:i elasticWaitTime:i totalTime:i speed:i speedAdd:i distance:i height:i width:i minRange:i birthOffset:i[] hit:i bombHit:i[] autoHit:i autoIntervalTime:i bombActName:s",
            "skillID=1001; bulletID=1; modelSn=5001; type=1; totalTime=1000; speed=1000; distance=1000; height=50; width=50; hit=1",
            "skillID=1003; bulletID=1; modelSn=5001; type=1; ignoreCollision=1; totalTime=1000; speed=1000; distance=1000; height=50; width=50; hit=2");
        // isRemoveBuff is never set and writes false.
        T("SkillDot", "skillID:i dotID:i totalTime:i delayTime:i interval:i hit:i isRemoveBuff:b modelSn:i actName:s",
            "skillID=1001; dotID=1; totalTime=3000; interval=1000; hit=1; modelSn=5001; actName=Burn",
            "skillID=1003; dotID=1; totalTime=3000; interval=1000; hit=2; modelSn=5001; actName=Burn");
        // logicParam is a string array: 1|0|100|1|5000 gives five items and 1002;1 gives one. Rows
        // are written in the listed order, where skillID 1003 comes back after 1004.
        T("SkillEffect", "skillID:i skillHitID:i sn:i triggerPct:i triggerPctPerTarget:i logicSn:i logicParam:s[]",
            "skillID=1001; skillHitID=1; sn=1; triggerPct=10000; triggerPctPerTarget=10000; logicSn=1; logicParam=10000",
            "skillID=2001; skillHitID=1; sn=1; triggerPct=10000; triggerPctPerTarget=10000; logicSn=1; logicParam=10000",
            "skillID=1002; skillHitID=1; sn=1; triggerPct=10000; triggerPctPerTarget=10000; logicSn=12; logicParam=0|500",
            "skillID=1002; skillHitID=1; sn=2; triggerPct=10000; triggerPctPerTarget=10000; logicSn=4; logicParam=1002;1",
            "skillID=1002; skillHitID=1; sn=3; triggerPct=10000; triggerPctPerTarget=10000; logicSn=6; logicParam=1|2",
            "skillID=1002; skillHitID=1; sn=4; triggerPct=10000; triggerPctPerTarget=10000; logicSn=5; logicParam=1|0|100|1|5000",
            "skillID=1003; skillHitID=1; sn=1; triggerPct=10000; triggerPctPerTarget=10000; logicSn=3; logicParam=1",
            "skillID=1003; skillHitID=1; sn=2; triggerPct=10000; triggerPctPerTarget=10000; logicSn=2; logicParam=1|100|1",
            "skillID=1004; skillHitID=1; sn=1; triggerPct=10000; triggerPctPerTarget=10000; logicSn=11; logicParam=2|50",
            "skillID=1003; skillHitID=2; sn=1; triggerPct=10000; triggerPctPerTarget=10000; logicSn=1; logicParam=10000");
        // effects=1|2|3|4 writes four Int32s. targetFriend is set only on the last row, and the
        // warning arrays are empty on every row.
        T("SkillHit", "skillID:i sn:i effects:i[] triggerTime:i pretriggerTime:i scopeType:i scopeParam:i[] offset:i[] warningTypes:i[] warningParam:s[] warningOffset:s[] maxHitNum:i targetFriend:i hitAct:s[] hitActIndex:i hitMove:i[] killMove:i isCanMove:b spasticityLevel:i spasticityTime:i hitMoveType:i",
            "skillID=1001; sn=1; effects=1; triggerTime=300; scopeType=2; scopeParam=250; maxHitNum=5; spasticityLevel=1; spasticityTime=300",
            "skillID=2001; sn=1; effects=1; triggerTime=500; scopeType=2; scopeParam=250; maxHitNum=1; spasticityLevel=1; spasticityTime=300",
            "skillID=1002; sn=1; effects=1|2|3|4; triggerTime=100; scopeType=1; scopeParam=200; maxHitNum=1",
            "skillID=1003; sn=1; effects=1|2; triggerTime=100; scopeType=1; scopeParam=200; maxHitNum=1",
            "skillID=1004; sn=1; effects=1; triggerTime=100; scopeType=1; scopeParam=200; maxHitNum=1",
            "skillID=1003; sn=2; effects=1; triggerTime=0; scopeType=1; scopeParam=100; maxHitNum=5; targetFriend=3");
        // triggerParams, targetEffects and talentParams write empty arrays.
        T("SkillTalent", "sn:i triggerCondition:i triggerParams:i[] triggerPercent:i targetSkillSn:i targetEffects:i[] talentType:i talentParams:i[]",
            "sn=1; triggerCondition=1; triggerPercent=100; targetSkillSn=1001; talentType=1");
        // Of the eight L fields, only chapterPointName, name and content are set. option1..3 are
        // plain L fields, not an expanded group, and each writes a count of 0. Volume is f.
        T("Story", "sn:i nextSn:i ifFirstSn:b triggerType:i triggerValue:i[] showType:i textTime:i position:i chapterPointName:L name:L color:i resource:s content:L option1:L optionSn1:i option2:L optionSn2:i option3:L optionSn3:i showValue:i voice:s Volume:f arriveType:i leaveType:i isShake:b",
            "sn=1; nextSn=0; ifFirstSn=1; triggerType=1; triggerValue=1; showType=1; textTime=3000; position=0; chapterPointName=第一章^Chapter 1; name=长老^Elder; resource=npc_elder; content=勇士，森林里出现了哥布林。^Hero, goblins have appeared in the forest.; Volume=1");
        // Lookups match the text exactly, the '+10' included, so each such description needs a
        // pair line of its own.
        T("SuitLevel", "suitId:i suitName:L suitLevel:i SuitPropDesc1:L SuitPropDesc2:L SuitEquip:i[]",
            "suitId=1; suitName=新手套装^Novice Set; suitLevel=1; SuitPropDesc1=攻击+10^Attack +10; SuitPropDesc2=生命+100^HP +100; SuitEquip=101");
        // Every title and data is L and looked up whole. A repeated text such as 确定 needs only one
        // pair line. A leading or trailing space before or after '^' (" Lv", "Talent ") is kept,
        // because only '; ' ends a value. btnName is La: 确定|取消^OK|Cancel writes, for each locale,
        // an Int16 2 and two strings. The '|' in sn=19008's data stays inside one string, so its
        // pair key is the whole text, bars included.
        T("SysMsg", "sn:i title:L data:L btnType:i btnName:La maxWidth:i",
            "sn=18; title=提示^Notice; data=数据接收不完整，请重新登录^Not all data arrived. Please log in again; btnType=1; btnName=确定^OK; maxWidth=600",
            "sn=22; title=提示^Notice; data=级^ Lv; btnType=0; maxWidth=600",
            "sn=23; title=提示^Notice; data=暂未开放^Not available yet; btnType=0; maxWidth=600",
            "sn=215; title=提示^Notice; data=暂无公告^No notice; btnType=0; maxWidth=600",
            "sn=28; title=提示^Notice; data=确定^OK; btnType=0; maxWidth=600",
            "sn=35; title=提示^Notice; data=请选择目的地^Choose where to go; btnType=0; maxWidth=600",
            "sn=39; title=购买体力^Buy Stamina; data=购买{0}点体力^Buy {0} stamina; btnType=2; btnName=确定^OK; maxWidth=600",
            "sn=40; title=提示^Notice; data=今日还可购买{0}次^{0} purchases left today; btnType=1; btnName=确定^OK; maxWidth=600",
            "sn=63; title=提示^Notice; data=晋升条件^Promotion conditions; btnType=0; maxWidth=600",
            "sn=64; title=提示^Notice; data=需要等级^Level needed; btnType=0; maxWidth=600",
            "sn=65; title=提示^Notice; data=晋升^Promote; btnType=0; maxWidth=600",
            "sn=66; title=提示^Notice; data=传送^Travel; btnType=0; maxWidth=600",
            "sn=67; title=提示^Notice; data=未满足晋升条件^The promotion conditions are not met; btnType=0; maxWidth=600",
            "sn=135; title=提示^Notice; data=交付^Hand over; btnType=0; maxWidth=600",
            "sn=11000; title=提示^Notice; data=新^New; btnType=0; maxWidth=600",
            "sn=11008; title=提示^Notice; data=前往^Go; btnType=0; maxWidth=600",
            "sn=11010; title=提示^Notice; data=如何提升等级^How to level up; btnType=0; maxWidth=600",
            "sn=10612; title=提示^Notice; data={0}级开启^Opens at level {0}; btnType=0; maxWidth=600",
            "sn=80; title=提示^Notice; data=账号^Account; btnType=0; maxWidth=600",
            "sn=81; title=提示^Notice; data=登录^Login; btnType=0; maxWidth=600",
            "sn=82; title=提示^Notice; data=请输入账号^Enter account; btnType=0; maxWidth=600",
            "sn=83; title=提示^Notice; data=版本^Version; btnType=0; maxWidth=600",
            "sn=84; title=提示^Notice; data=服务器^Server; btnType=0; maxWidth=600",
            "sn=85; title=提示^Notice; data=体验服^Trial server; btnType=0; maxWidth=600",
            "sn=86; title=提示^Notice; data=角色^Roles; btnType=0; maxWidth=600",
            "sn=87; title=提示^Notice; data=返回^Back; btnType=0; maxWidth=600",
            "sn=88; title=提示^Notice; data=帮助^Help; btnType=0; maxWidth=600",
            "sn=89; title=提示^Notice; data=公告^Notice; btnType=0; maxWidth=600",
            "sn=90; title=提示^Notice; data=角色名^Role name; btnType=0; maxWidth=600",
            "sn=91; title=提示^Notice; data=请输入角色名^Enter a role name; btnType=0; maxWidth=600",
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
            "sn=186; title=提示^Notice; data=创建角色^New role; btnType=0; maxWidth=600",
            "sn=207; title=提示^Notice; data=伤害^Damage; btnType=0; maxWidth=600",
            "sn=216; title=提示^Notice; data=Google登录^Google; btnType=0; maxWidth=600",
            "sn=217; title=提示^Notice; data=游客登录^Guest; btnType=0; maxWidth=600",
            "sn=5201; title=提示^Notice; data=角色数量已满^No room for another role; btnType=0; maxWidth=600",
            "sn=5202; title=提示^Notice; data=角色名已存在^That name is taken; btnType=0; maxWidth=600",
            "sn=5203; title=提示^Notice; data=名字含有敏感字^The name contains a banned word; btnType=0; maxWidth=600",
            "sn=5205; title=提示^Notice; data=没有可用的服务器^No server available; btnType=0; maxWidth=600",
            "sn=12001; title=提示^Notice; data=角色名已存在^That name is taken; btnType=0; maxWidth=600",
            "sn=12004; title=提示^Notice; data=创建角色失败：网络错误^Could not create the role: network error; btnType=0; maxWidth=600",
            "sn=12005; title=提示^Notice; data=名字含有敏感字^The name contains a banned word; btnType=0; maxWidth=600",
            "sn=12007; title=提示^Notice; data=创建角色失败，错误码：^Could not create the role, code: ; btnType=0; maxWidth=600",
            "sn=12008; title=提示^Notice; data=创建角色出错：^Error creating the role: ; btnType=0; maxWidth=600",
            "sn=14002; title=提示^Notice; data=连接服务器失败^Could not connect to the server; btnType=0; maxWidth=600",
            "sn=14003; title=提示^Notice; data=登录失败^Login failed; btnType=0; maxWidth=600",
            "sn=14004; title=提示^Notice; data=服务器维护^Server maintenance; btnType=0; maxWidth=600",
            "sn=15011; title=提示^Notice; data=密码须为四位数字^The password must be four digits; btnType=0; maxWidth=600",
            "sn=15012; title=提示^Notice; data=队伍名称过长^The team name is too long; btnType=0; maxWidth=600",
            "sn=15015; title=提示^Notice; data=队伍名称含有敏感字^The team name contains a banned word; btnType=0; maxWidth=600",
            "sn=15016; title=提示^Notice; data=设置密码的队伍不能快速加入^A team with a password can't be open to quick join; btnType=0; maxWidth=600",
            "sn=15019; title=提示^Notice; data=你已在该队伍中^You are already in this team; btnType=0; maxWidth=600",
            "sn=15030; title=提示^Notice; data=加入^Join; btnType=0; maxWidth=600",
            "sn=15031; title=提示^Notice; data=已满^Full; btnType=0; maxWidth=600",
            "sn=15032; title=提示^Notice; data=已在队伍中^In team; btnType=0; maxWidth=600",
            "sn=15033; title=提示^Notice; data=挑战中^In battle; btnType=0; maxWidth=600",
            "sn=15501; title=提示^Notice; data=队伍不存在^The team is gone; btnType=0; maxWidth=600",
            "sn=15502; title=提示^Notice; data=口令错误^Wrong password; btnType=0; maxWidth=600",
            "sn=15503; title=提示^Notice; data=只有队长可以操作^Only the leader can do that; btnType=0; maxWidth=600",
            "sn=15504; title=提示^Notice; data=没有可加入的队伍^No team to join; btnType=0; maxWidth=600",
            "sn=15505; title=提示^Notice; data=队伍已解散^The team was dismissed; btnType=0; maxWidth=600",
            "sn=15506; title=提示^Notice; data=还有队员未准备^Not every member is ready; btnType=0; maxWidth=600",
            "sn=15507; title=提示^Notice; data=自动分解{0}件装备^{0} pieces of gear broken down; btnType=0; maxWidth=600",
            "sn=15000; title=提示^Notice; data=加入队伍还是创建队伍？^Join a team or create one?; btnType=2; btnName=加入|创建^Join|Create; maxWidth=600",
            "sn=15001; title=提示^Notice; data=组队还是单人挑战？^Team up or go alone?; btnType=2; btnName=组队|单人^Team|Solo; maxWidth=600",
            "sn=15002; title=提示^Notice; data=确定离开队伍吗？^Leave the team?; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15003; title=提示^Notice; data=确定解散队伍吗？^Dismiss the team?; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15004; title=提示^Notice; data=加入新队伍将离开当前队伍^Joining leaves your current team; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15005; title=提示^Notice; data=加入新队伍将解散当前队伍^Joining dismisses your current team; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15006; title=提示^Notice; data=你被请出了队伍^You were removed from the team; btnType=1; btnName=确定^OK; maxWidth=600",
            "sn=15007; title=提示^Notice; data=创建新队伍将离开当前队伍^Creating a team leaves your current team; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15008; title=提示^Notice; data=创建新队伍将解散当前队伍^Creating a team dismisses your current team; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15009; title=提示^Notice; data=确定请出该队员吗？^Remove this member?; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15010; title=提示^Notice; data=体力不足，仍要开始吗？^Not enough stamina. Start anyway?; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15014; title=提示^Notice; data={0}取消了^{0} cancelled; btnType=0; maxWidth=600",
            "sn=15020; title=提示^Notice; data=你已在队伍中^You are already in a team; btnType=0; maxWidth=600",
            "sn=15021; title=提示^Notice; data=体力不足，仍要进入吗？^Not enough stamina. Enter anyway?; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15024; title=提示^Notice; data=连接战斗服务器失败^Could not reach the fight server; btnType=0; maxWidth=600",
            "sn=15025; title=提示^Notice; data=开始^Start; btnType=0; maxWidth=600",
            "sn=15026; title=提示^Notice; data=准备^Ready; btnType=0; maxWidth=600",
            "sn=15027; title=提示^Notice; data=取消准备^Not ready; btnType=0; maxWidth=600",
            "sn=15028; title=提示^Notice; data=解散^Dismiss; btnType=0; maxWidth=600",
            "sn=15029; title=提示^Notice; data=离开^Leave; btnType=0; maxWidth=600",
            "sn=15035; title=提示^Notice; data=已达最大倍数^The multiplier is at its maximum; btnType=0; maxWidth=600",
            "sn=15036; title=提示^Notice; data=至少需要{0}人^At least {0} members are needed; btnType=0; maxWidth=600",
            "sn=15037; title=提示^Notice; data=倍^x; btnType=0; maxWidth=600",
            "sn=15038; title=提示^Notice; data=等待战斗结束^Waiting for the fight to end; btnType=0; maxWidth=600",
            "sn=15039; title=提示^Notice; data=队员数据未同步^The members did not get ready in time; btnType=0; maxWidth=600",
            "sn=15048; title=提示^Notice; data=网络断开，重新连接？^Connection lost. Reconnect?; btnType=1; btnName=重连^Reconnect; maxWidth=600",
            "sn=5002; title=提示^Notice; data=元宝不足^Not enough gold; btnType=0; maxWidth=600",
            "sn=5003; title=提示^Notice; data=体力不足^Not enough stamina; btnType=0; maxWidth=600",
            "sn=17012; title=提示^Notice; data=世界^World; btnType=0; maxWidth=600",
            "sn=17013; title=提示^Notice; data=队伍^Team; btnType=0; maxWidth=600",
            "sn=17014; title=提示^Notice; data=招募^Recruit; btnType=0; maxWidth=600",
            "sn=17015; title=提示^Notice; data=系统^System; btnType=0; maxWidth=600",
            "sn=17016; title=提示^Notice; data=发送^Send; btnType=0; maxWidth=600",
            "sn=178; title=提示^Notice; data=系统^System; btnType=0; maxWidth=600",
            "sn=179; title=提示^Notice; data=我^Me; btnType=0; maxWidth=600",
            "sn=17002; title=提示^Notice; data=发送太快了^Sending too fast; btnType=0; maxWidth=600",
            "sn=17008; title=提示^Notice; data=刚刚^Just now; btnType=0; maxWidth=600",
            "sn=17009; title=提示^Notice; data=分钟前^ min ago; btnType=0; maxWidth=600",
            "sn=17010; title=提示^Notice; data=小时前^ h ago; btnType=0; maxWidth=600",
            "sn=17011; title=提示^Notice; data=天前^ days ago; btnType=0; maxWidth=600",
            "sn=17502; title=提示^Notice; data=请输入内容^Enter a message; btnType=0; maxWidth=600",
            "sn=30000; title=提示^Notice; data=好友^Friends; btnType=0; maxWidth=600",
            "sn=30001; title=提示^Notice; data=邮件^Mail; btnType=0; maxWidth=600",
            "sn=30002; title=提示^Notice; data=请输入内容^Enter a message; btnType=0; maxWidth=600",
            "sn=30003; title=提示^Notice; data=客服^Support; btnType=0; maxWidth=600",
            "sn=30004; title=提示^Notice; data=有问题请留言^Leave a message for support; btnType=0; maxWidth=600",
            "sn=30005; title=提示^Notice; data=请选择对话^Choose a conversation; btnType=0; maxWidth=600",
            "sn=30006; title=提示^Notice; data=暂无邮件^No mail; btnType=0; maxWidth=600",
            "sn=30007; title=提示^Notice; data=可领取^Claimable; btnType=0; maxWidth=600",
            "sn=30008; title=提示^Notice; data=请选择邮件^Choose a mail; btnType=0; maxWidth=600",
            "sn=30009; title=提示^Notice; data=已领取^Claimed; btnType=0; maxWidth=600",
            "sn=30010; title=提示^Notice; data=点击输入^Tap to type; btnType=0; maxWidth=600",
            "sn=17017; title=提示^Notice; data=自动播放世界语音^Auto-play world voice; btnType=0; maxWidth=600",
            "sn=17018; title=提示^Notice; data=自动播放队伍语音^Auto-play team voice; btnType=0; maxWidth=600",
            "sn=17019; title=提示^Notice; data=你还没有队伍^You have no team; btnType=0; maxWidth=600",
            "sn=17020; title=提示^Notice; data=表情^Emoji; btnType=0; maxWidth=600",
            "sn=17021; title=提示^Notice; data=快捷语^Quick phrases; btnType=0; maxWidth=600",
            "sn=17022; title=提示^Notice; data=历史^History; btnType=0; maxWidth=600",
            "sn=19008; title=坐骑装备^Mount Gear; data=马鞍|马镫|缰绳|马铠^Saddle|Stirrup|Rein|Barding; btnType=1; maxWidth=600",
            "sn=20001; title=坐骑装备^Mount Gear; data=全部装备达到{0}品质时，评分加成{1}%^With all gear at {0} quality, the score gains {1}%; btnType=1; btnName=确定^OK; maxWidth=600",
            "sn=29000; title=提示^Notice; data=返回主城^Back to town; btnType=0; maxWidth=600",
            "sn=29001; title=提示^Notice; data=下一关^Next stage; btnType=0; maxWidth=600",
            "sn=30011; title=提示^Notice; data=切换语言后界面文字将重新加载，确定吗？^Switching the language reloads the texts. Continue?; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=31000; title=提示^Notice; data=可做^To do; btnType=0; maxWidth=600",
            "sn=18013; title=提示^Notice; data=单抽^Single draw; btnType=0; maxWidth=600",
            "sn=18014; title=提示^Notice; data=十连抽^Ten draws; btnType=0; maxWidth=600",
            "sn=18015; title=提示^Notice; data=暂无^None; btnType=0; maxWidth=600",
            "sn=18018; title=提示^Notice; data={0}后开始^Starts in {0}; btnType=0; maxWidth=600",
            "sn=18020; title=提示^Notice; data={0}后结束^Ends in {0}; btnType=0; maxWidth=600",
            "sn=18021; title=提示^Notice; data=品级^Grade; btnType=0; maxWidth=600",
            "sn=18030; title=提示^Notice; data=周末马场^Weekend Stables; btnType=0; maxWidth=600",
            "sn=18031; title=提示^Notice; data=我的^Mine; btnType=0; maxWidth=600",
            "sn=18032; title=提示^Notice; data=暴击排行^Crit ranking; btnType=0; maxWidth=600",
            "sn=18033; title=提示^Notice; data=开启宝箱^Open box; btnType=0; maxWidth=600",
            "sn=18034; title=提示^Notice; data=周末结束后开启^Opens after the weekend; btnType=0; maxWidth=600",
            "sn=18035; title=提示^Notice; data=我的奖励^My rewards; btnType=0; maxWidth=600",
            "sn=18038; title=提示^Notice; data=十连^Ten; btnType=0; maxWidth=600",
            "sn=18039; title=提示^Notice; data=不足十连,改为单抽^Not enough for ten, back to one; btnType=0; maxWidth=600",
            "sn=18040; title=提示^Notice; data=大暴击!^Big crit!; btnType=0; maxWidth=600",
            "sn=18041; title=提示^Notice; data=暴击!^Crit!; btnType=0; maxWidth=600",
            "sn=18044; title=提示^Notice; data={0}天{1}小时^{0} d {1} h; btnType=0; maxWidth=600",
            "sn=18045; title=提示^Notice; data={0}小时{1}分^{0} h {1} min; btnType=0; maxWidth=600",
            "sn=18046; title=提示^Notice; data={0}分{1}秒^{0} min {1} s; btnType=0; maxWidth=600",
            "sn=18050; title=提示^Notice; data=开启^Open; btnType=0; maxWidth=600",
            "sn=18052; title=提示^Notice; data=周末结束后开启^Opens after the weekend; btnType=0; maxWidth=600",
            "sn=15509; title=提示^Notice; data={0}招募队友,点击加入^Recruiting for {0}, tap to join; btnType=0; maxWidth=600",
            "sn=31010; title=提示^Notice; data=更多^More; btnType=0; maxWidth=600",
            "sn=10; title=提示^Notice; data=背包已满，请先整理背包^The bag is full. Make room first; btnType=0; maxWidth=600",
            "sn=21; title=提示^Notice; data=转^ rebirth; btnType=0; maxWidth=600",
            "sn=36; title=提示^Notice; data=未激活^Inactive; btnType=0; maxWidth=600",
            "sn=41; title=提示^Notice; data=今日购买次数已用完^No purchases left today; btnType=0; maxWidth=600",
            "sn=43; title=提示^Notice; data=主线任务已全部完成，前往时空之龙还是打开地图？^All main quests are done. Visit the time dragon or open the map?; btnType=2; btnName=时空之龙|地图^Time Dragon|Map; maxWidth=600",
            "sn=45; title=提示^Notice; data=退出^Exit; btnType=0; maxWidth=600",
            "sn=51; title=提示^Notice; data=强化^Strengthen; btnType=0; maxWidth=600",
            "sn=52; title=提示^Notice; data=传承^Transfer; btnType=0; maxWidth=600",
            "sn=53; title=提示^Notice; data=已装备^Equipped; btnType=0; maxWidth=600",
            "sn=54; title=提示^Notice; data=已激活^Activated; btnType=0; maxWidth=600",
            "sn=92; title=提示^Notice; data=修改倍数^Change Multiplier; btnType=0; maxWidth=600",
            "sn=93; title=提示^Notice; data=我的倍数^My multiplier; btnType=0; maxWidth=600",
            "sn=94; title=提示^Notice; data=队伍总倍数^Team total; btnType=0; maxWidth=600",
            "sn=98; title=提示^Notice; data=总倍数^Total multiplier; btnType=0; maxWidth=600",
            "sn=116; title=提示^Notice; data=创建^Create; btnType=0; maxWidth=600",
            "sn=133; title=提示^Notice; data=领取^Claim; btnType=0; maxWidth=600",
            "sn=134; title=提示^Notice; data=剧情奖励^Story rewards; btnType=0; maxWidth=600",
            "sn=137; title=提示^Notice; data=营地^Camp; btnType=0; maxWidth=600",
            "sn=138; title=提示^Notice; data=任务完成^Quest complete; btnType=0; maxWidth=600",
            "sn=143; title=提示^Notice; data=再次挑战^Challenge again; btnType=0; maxWidth=600",
            "sn=153; title=提示^Notice; data=洗炼结果^Reroll Result; btnType=0; maxWidth=600",
            "sn=154; title=提示^Notice; data=洗炼前^Before; btnType=0; maxWidth=600",
            "sn=155; title=提示^Notice; data=洗炼后^After; btnType=0; maxWidth=600",
            "sn=156; title=提示^Notice; data=还原^Restore; btnType=0; maxWidth=600",
            "sn=157; title=提示^Notice; data=确定^OK; btnType=0; maxWidth=600",
            "sn=158; title=提示^Notice; data=装备洗炼^Reroll; btnType=0; maxWidth=600",
            "sn=159; title=提示^Notice; data=装备^Equip; btnType=0; maxWidth=600",
            "sn=160; title=提示^Notice; data=强化^Strengthen; btnType=0; maxWidth=600",
            "sn=161; title=提示^Notice; data=分解^Decompose; btnType=0; maxWidth=600",
            "sn=162; title=提示^Notice; data=传承^Transfer; btnType=0; maxWidth=600",
            "sn=163; title=提示^Notice; data=洗炼^Reroll; btnType=0; maxWidth=600",
            "sn=164; title=提示^Notice; data=需要等级^Level needed; btnType=0; maxWidth=600",
            "sn=165; title=提示^Notice; data=品质^Quality; btnType=0; maxWidth=600",
            "sn=166; title=提示^Notice; data=基础属性^Base attributes; btnType=0; maxWidth=600",
            "sn=167; title=提示^Notice; data=附加属性^Extra attributes; btnType=0; maxWidth=600",
            "sn=169; title=提示^Notice; data=确定^Confirm; btnType=0; maxWidth=600",
            "sn=180; title=提示^Notice; data=属性^Attribute; btnType=0; maxWidth=600",
            "sn=182; title=提示^Notice; data=暴击！^Crit! ; btnType=0; maxWidth=600",
            "sn=187; title=提示^Notice; data=件^ pieces; btnType=0; maxWidth=600",
            "sn=189; title=提示^Notice; data=蓝色装备^ blue gear; btnType=0; maxWidth=600",
            "sn=190; title=提示^Notice; data=紫色装备^ purple gear; btnType=0; maxWidth=600",
            "sn=191; title=提示^Notice; data=装备^ gear; btnType=0; maxWidth=600",
            "sn=192; title=提示^Notice; data=神铸进度^, sagecraft ; btnType=0; maxWidth=600",
            "sn=195; title=提示^Notice; data=白色^white; btnType=0; maxWidth=600",
            "sn=196; title=提示^Notice; data=绿色^green; btnType=0; maxWidth=600",
            "sn=197; title=提示^Notice; data=蓝色^blue; btnType=0; maxWidth=600",
            "sn=203; title=提示^Notice; data=网络等待超时，请重新登录^The network timed out. Please log in again; btnType=1; btnName=确定^OK; maxWidth=600",
            "sn=204; title=提示^Notice; data=玩法说明^How to play; btnType=0; maxWidth=600",
            "sn=205; title=提示^Notice; data=获取途径^Where to get; btnType=0; maxWidth=600",
            "sn=208; title=提示^Notice; data=密码^Password; btnType=0; maxWidth=600",
            "sn=210; title=提示^Notice; data=即将开放^Coming soon; btnType=0; maxWidth=600",
            "sn=5001; title=提示^Notice; data=金币不足^Not enough coins; btnType=0; maxWidth=600",
            "sn=10508; title=提示^Notice; data=请先放入强化材料^Put in an item to use up first; btnType=0; maxWidth=600",
            "sn=10510; title=提示^Notice; data=锁定^Lock; btnType=0; maxWidth=600",
            "sn=10512; title=提示^Notice; data=已锁定的装备不能传承^A locked item can't be transferred; btnType=0; maxWidth=600",
            "sn=10513; title=提示^Notice; data=传承成功^Transferred; btnType=0; maxWidth=600",
            "sn=10514; title=提示^Notice; data=传承失败^The transfer failed; btnType=0; maxWidth=600",
            "sn=10532; title=提示^Notice; data=（{0}件）^ ({0} pieces); btnType=0; maxWidth=600",
            "sn=10533; title=提示^Notice; data=消耗^Uses ; btnType=0; maxWidth=600",
            "sn=10534; title=提示^Notice; data=强化成功^Strengthened; btnType=0; maxWidth=600",
            "sn=10535; title=提示^Notice; data=强化失败^Strengthening failed; btnType=0; maxWidth=600",
            "sn=10537; title=提示^Notice; data=无套装^No set; btnType=0; maxWidth=600",
            "sn=10544; title=提示^Notice; data=等级^Level; btnType=0; maxWidth=600",
            "sn=10563; title=提示^Notice; data=推荐^Recommended; btnType=0; maxWidth=600",
            "sn=10564; title=提示^Notice; data=装备^Equip; btnType=0; maxWidth=600",
            "sn=10565; title=提示^Notice; data=传承^Transfer; btnType=0; maxWidth=600",
            "sn=10566; title=提示^Notice; data=强化^Strengthen; btnType=0; maxWidth=600",
            "sn=10567; title=提示^Notice; data=洗炼^Reroll; btnType=0; maxWidth=600",
            "sn=10568; title=提示^Notice; data=强化等级+1^Strength level +1; btnType=0; maxWidth=600",
            "sn=11001; title=提示^Notice; data=极易^Very easy; btnType=0; maxWidth=600",
            "sn=11002; title=提示^Notice; data=简单^Easy; btnType=0; maxWidth=600",
            "sn=11003; title=提示^Notice; data=普通^Normal; btnType=0; maxWidth=600",
            "sn=11004; title=提示^Notice; data=困难^Hard; btnType=0; maxWidth=600",
            "sn=11005; title=提示^Notice; data=极难^Very hard; btnType=0; maxWidth=600",
            "sn=11006; title=提示^Notice; data=地狱^Hell; btnType=0; maxWidth=600",
            "sn=11007; title=提示^Notice; data=噩梦^Nightmare; btnType=0; maxWidth=600",
            "sn=13011; title=提示^Notice; data=技能对该目标无效^The skill has no effect on that target; btnType=0; maxWidth=600",
            "sn=13012; title=提示^Notice; data=战斗结算中，无法退出^You can't leave while the fight ends; btnType=0; maxWidth=600",
            "sn=13013; title=提示^Notice; data=暂无掉落物品^No drops yet; btnType=0; maxWidth=600",
            "sn=15017; title=提示^Notice; data=返回主城将解散队伍，确定吗？^Going to town dismisses the team. Continue?; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15018; title=提示^Notice; data=返回主城将离开队伍，确定吗？^Going to town leaves the team. Continue?; btnType=2; btnName=确定|取消^OK|Cancel; maxWidth=600",
            "sn=15041; title=提示^Notice; data=结拜邀请^Invite sworn; btnType=0; maxWidth=600",
            "sn=15042; title=提示^Notice; data=好友邀请^Invite friends; btnType=0; maxWidth=600",
            "sn=15043; title=提示^Notice; data=世界邀请^Invite world; btnType=0; maxWidth=600",
            "sn=15044; title=提示^Notice; data=查看信息^View info; btnType=0; maxWidth=600",
            "sn=15045; title=提示^Notice; data=转让队长^Make leader; btnType=0; maxWidth=600",
            "sn=15046; title=提示^Notice; data=请出队伍^Remove; btnType=0; maxWidth=600",
            "sn=16024; title=提示^Notice; data=攻击^Attack; btnType=0; maxWidth=600",
            "sn=16025; title=提示^Notice; data=生命^HP; btnType=0; maxWidth=600",
            "sn=16026; title=提示^Notice; data=防御^Defense; btnType=0; maxWidth=600",
            "sn=16044; title=提示^Notice; data=已满级^Max level; btnType=0; maxWidth=600",
            "sn=16063; title=提示^Notice; data=请先保留或替换新属性^Keep or replace the new value first; btnType=0; maxWidth=600",
            "sn=16064; title=提示^Notice; data=神铸可随机提升{0}^Sagecraft rerolls {0}; btnType=0; maxWidth=600",
            "sn=16065; title=提示^Notice; data=近战^Melee; btnType=0; maxWidth=600",
            "sn=16066; title=提示^Notice; data=远程^Ranged; btnType=0; maxWidth=600",
            "sn=16067; title=提示^Notice; data=升星^Star Up; btnType=0; maxWidth=600",
            "sn=16068; title=提示^Notice; data=升阶^Advance; btnType=0; maxWidth=600",
            "sn=16069; title=提示^Notice; data=天赋^Talent ; btnType=0; maxWidth=600",
            "sn=16071; title=提示^Notice; data={0}级解锁^Unlocks at level {0}; btnType=0; maxWidth=600",
            "sn=16078; title=提示^Notice; data=神铸^Sagecraft; btnType=0; maxWidth=600",
            "sn=16079; title=提示^Notice; data=还需{0}经验^{0} more exp needed; btnType=0; maxWidth=600",
            "sn=16080; title=提示^Notice; data=当前属性^Current; btnType=0; maxWidth=600",
            "sn=16081; title=提示^Notice; data=新属性^New; btnType=0; maxWidth=600",
            "sn=16082; title=提示^Notice; data=开始神铸^Forge; btnType=0; maxWidth=600",
            "sn=16084; title=提示^Notice; data=该孔属性已达上限^This hole is at its cap; btnType=0; maxWidth=600",
            "sn=16085; title=提示^Notice; data=强化等级^Strength level; btnType=0; maxWidth=600",
            "sn=16086; title=提示^Notice; data=武器一^Weapon 1; btnType=0; maxWidth=600",
            "sn=16087; title=提示^Notice; data=武器二^Weapon 2; btnType=0; maxWidth=600",
            "sn=16088; title=提示^Notice; data=战法技能^Battle Skills; btnType=0; maxWidth=600",
            "sn=16089; title=提示^Notice; data=天赋^Talents; btnType=0; maxWidth=600",
            "sn=16090; title=提示^Notice; data=属性^Attributes; btnType=0; maxWidth=600",
            "sn=16091; title=提示^Notice; data=下一级^Next level; btnType=0; maxWidth=600",
            "sn=16095; title=提示^Notice; data=普通技能^Normal skill; btnType=0; maxWidth=600",
            "sn=16096; title=提示^Notice; data=强力技能^Power skill; btnType=0; maxWidth=600",
            "sn=16400; title=提示^Notice; data=未神铸^Unforged ; btnType=0; maxWidth=600",
            "sn=16401; title=提示^Notice; data=初级神铸^Basic sagecraft ; btnType=0; maxWidth=600",
            "sn=16402; title=提示^Notice; data=中级神铸^Middle sagecraft ; btnType=0; maxWidth=600",
            "sn=16501; title=提示^Notice; data=已达最高阶^Already at the highest advance; btnType=0; maxWidth=600",
            "sn=16504; title=提示^Notice; data=已满级^Max level; btnType=0; maxWidth=600",
            "sn=17003; title=提示^Notice; data={0}级可接取^Available at level {0}; btnType=0; maxWidth=600",
            "sn=18000; title=提示^Notice; data=勋章^Medals; btnType=0; maxWidth=600",
            "sn=18001; title=提示^Notice; data=消耗^Cost; btnType=0; maxWidth=600",
            "sn=18002; title=提示^Notice; data=总览^Overview; btnType=0; maxWidth=600",
            "sn=18003; title=提示^Notice; data=属性总览^Attribute overview; btnType=0; maxWidth=600",
            "sn=18004; title=提示^Notice; data=点亮^Light; btnType=0; maxWidth=600",
            "sn=18005; title=提示^Notice; data=升级^Upgrade; btnType=0; maxWidth=600",
            "sn=18006; title=提示^Notice; data={0}不足^Not enough {0}; btnType=0; maxWidth=600",
            "sn=18007; title=提示^Notice; data=未拥有的勋章只能浏览^A medal not owned can only be viewed; btnType=0; maxWidth=600",
            "sn=18010; title=提示^Notice; data=普通^Normal; btnType=0; maxWidth=600",
            "sn=18011; title=提示^Notice; data=强力^Power; btnType=0; maxWidth=600",
            "sn=18023; title=提示^Notice; data=没有可领取的奖励^Nothing to collect; btnType=0; maxWidth=600",
            "sn=18024; title=提示^Notice; data=抽奖次数已用完^No draws left; btnType=0; maxWidth=600",
            "sn=18025; title=提示^Notice; data=请先领取奖励^Collect your prizes first; btnType=0; maxWidth=600",
            "sn=18036; title=提示^Notice; data=自动^Auto; btnType=0; maxWidth=600",
            "sn=18037; title=提示^Notice; data=查看^View; btnType=0; maxWidth=600",
            "sn=18042; title=提示^Notice; data=需要{0}达到{1}^Needs {0} at {1}; btnType=0; maxWidth=600",
            "sn=18043; title=提示^Notice; data=没有更好的装备^No better gear; btnType=0; maxWidth=600",
            "sn=18047; title=提示^Notice; data=自动选择^Auto select; btnType=0; maxWidth=600",
            "sn=18051; title=提示^Notice; data=继续开启^Open next; btnType=0; maxWidth=600",
            "sn=18053; title=提示^Notice; data=前往查看^Go see; btnType=0; maxWidth=600",
            "sn=18054; title=提示^Notice; data=培养^Train; btnType=0; maxWidth=600",
            "sn=18055; title=提示^Notice; data=购买饲料^Buy feed; btnType=0; maxWidth=600",
            "sn=19001; title=提示^Notice; data=已达等级上限^At the level cap; btnType=0; maxWidth=600",
            "sn=19006; title=提示^Notice; data=距下一级还需{0}分^{0} points to the next level; btnType=0; maxWidth=600",
            "sn=19007; title=提示^Notice; data=请选择材料^Choose materials; btnType=0; maxWidth=600",
            "sn=19511; title=提示^Notice; data=请先激活{0}^Activate {0} first; btnType=0; maxWidth=600",
            "sn=19513; title=提示^Notice; data=装备^Equip; btnType=0; maxWidth=600",
            "sn=19514; title=提示^Notice; data=评分^Score; btnType=0; maxWidth=600",
            "sn=19515; title=提示^Notice; data=强化^Level up; btnType=0; maxWidth=600",
            "sn=19516; title=提示^Notice; data=更换^Replace; btnType=0; maxWidth=600",
            "sn=19517; title=提示^Notice; data=当前^Current; btnType=0; maxWidth=600",
            "sn=19518; title=提示^Notice; data=下一级^Next; btnType=0; maxWidth=600",
            "sn=19519; title=提示^Notice; data=骑乘^Ride; btnType=0; maxWidth=600",
            "sn=19520; title=提示^Notice; data=骑乘中^Riding; btnType=0; maxWidth=600",
            "sn=19521; title=提示^Notice; data=总评分^Total score; btnType=0; maxWidth=600",
            "sn=19522; title=提示^Notice; data=坐骑技能^Mount skill; btnType=0; maxWidth=600",
            "sn=19523; title=提示^Notice; data=被动技能^Passive skill; btnType=0; maxWidth=600",
            "sn=19524; title=提示^Notice; data=选择装备^Choose gear; btnType=0; maxWidth=600",
            "sn=19525; title=提示^Notice; data=点击装备放入^Tap gear to put it in; btnType=0; maxWidth=600",
            "sn=19526; title=提示^Notice; data={0}的技能达到{1}级后激活^Activates when {0}'s skill reaches level {1}; btnType=0; maxWidth=600",
            "sn=20000; title=提示^Notice; data=激活坐骑可提升属性，出征时坐骑随武器参战。^An active mount raises your attributes and fights beside your weapon when deployed.; btnType=0; maxWidth=600",
            "sn=20005; title=提示^Notice; data=挑战秘境限时开放，通关越快星数越多，星数可开启宝箱。^The challenge realm opens for a limited time. The faster you clear it, the more stars you earn to open chests.; btnType=0; maxWidth=600",
            "sn=25000; title=提示^Notice; data=装备属性^Equipment; btnType=0; maxWidth=600",
            "sn=25001; title=提示^Notice; data=等级属性^Level; btnType=0; maxWidth=600",
            "sn=25002; title=提示^Notice; data=武器属性^Weapons; btnType=0; maxWidth=600",
            "sn=25003; title=提示^Notice; data=坐骑属性^Mounts; btnType=0; maxWidth=600",
            "sn=25004; title=提示^Notice; data=披风属性^Cloaks; btnType=0; maxWidth=600",
            "sn=25005; title=提示^Notice; data=出征^Deploy ; btnType=0; maxWidth=600",
            "sn=25006; title=提示^Notice; data=助战^Assist ; btnType=0; maxWidth=600",
            "sn=25007; title=提示^Notice; data=请先配置主坐骑^Set a main mount first; btnType=0; maxWidth=600",
            "sn=25010; title=提示^Notice; data=角色^Role; btnType=0; maxWidth=600",
            "sn=25011; title=提示^Notice; data=配置^Setup; btnType=0; maxWidth=600",
            "sn=25012; title=提示^Notice; data=基础信息^Basics; btnType=0; maxWidth=600",
            "sn=25013; title=提示^Notice; data=角色名^Name; btnType=0; maxWidth=600",
            "sn=25014; title=提示^Notice; data=称号^Title; btnType=0; maxWidth=600",
            "sn=25015; title=提示^Notice; data=结拜^Sworn; btnType=0; maxWidth=600",
            "sn=25016; title=提示^Notice; data=联盟^League; btnType=0; maxWidth=600",
            "sn=25017; title=提示^Notice; data=编号^ID; btnType=0; maxWidth=600",
            "sn=25018; title=提示^Notice; data=战力^Power; btnType=0; maxWidth=600",
            "sn=25019; title=提示^Notice; data=等级^Level; btnType=0; maxWidth=600",
            "sn=25020; title=提示^Notice; data=经验^Exp; btnType=0; maxWidth=600",
            "sn=25021; title=提示^Notice; data=威名^Renown; btnType=0; maxWidth=600",
            "sn=25022; title=提示^Notice; data=属性一览^Attributes; btnType=0; maxWidth=600",
            "sn=25023; title=提示^Notice; data=出征方案1^Plan 1; btnType=0; maxWidth=600",
            "sn=25024; title=提示^Notice; data=出征方案2^Plan 2; btnType=0; maxWidth=600",
            "sn=25025; title=提示^Notice; data=出征方案3^Plan 3; btnType=0; maxWidth=600",
            "sn=25026; title=提示^Notice; data=保存^Save; btnType=0; maxWidth=600",
            "sn=25027; title=提示^Notice; data=设为当前方案^Use this plan; btnType=0; maxWidth=600",
            "sn=25028; title=提示^Notice; data=生效中^Active; btnType=0; maxWidth=600",
            "sn=25029; title=提示^Notice; data=选择坐骑^Choose a mount; btnType=0; maxWidth=600",
            "sn=25030; title=提示^Notice; data=选择技能^Choose a skill; btnType=0; maxWidth=600",
            "sn=25031; title=提示^Notice; data=第一位^1st; btnType=0; maxWidth=600",
            "sn=25032; title=提示^Notice; data=第二位^2nd; btnType=0; maxWidth=600",
            "sn=25033; title=提示^Notice; data=第三位^3rd; btnType=0; maxWidth=600",
            "sn=26000; title=提示^Notice; data=首次通关^First Clear; btnType=0; maxWidth=600",
            "sn=26001; title=提示^Notice; data=挑战结束^Challenge Over; btnType=0; maxWidth=600",
            "sn=26002; title=提示^Notice; data=击杀数^Kills; btnType=0; maxWidth=600",
            "sn=26003; title=提示^Notice; data=剩余生命^HP left; btnType=0; maxWidth=600",
            "sn=26004; title=提示^Notice; data=受击次数^Hits taken; btnType=0; maxWidth=600",
            "sn=26005; title=提示^Notice; data=用时^Time; btnType=0; maxWidth=600",
            "sn=26006; title=提示^Notice; data=距开始^Starts in; btnType=0; maxWidth=600",
            "sn=26007; title=提示^Notice; data=距结束^Ends in; btnType=0; maxWidth=600",
            "sn=26008; title=提示^Notice; data=我的排名：{0}^My rank: {0}; btnType=0; maxWidth=600",
            "sn=26010; title=提示^Notice; data=通关^Clear; btnType=0; maxWidth=600",
            "sn=26011; title=提示^Notice; data=需要星数：^Stars needed: ; btnType=0; maxWidth=600",
            "sn=26012; title=提示^Notice; data=排行榜^Rankings; btnType=0; maxWidth=600",
            "sn=26013; title=提示^Notice; data=首通奖励^First-clear reward; btnType=0; maxWidth=600",
            "sn=26014; title=提示^Notice; data=挑战^Challenge; btnType=0; maxWidth=600",
            "sn=26015; title=提示^Notice; data=星级奖励^Star rewards; btnType=0; maxWidth=600",
            "sn=27001; title=提示^Notice; data=玩法说明^How to play; btnType=0; maxWidth=600",
            "sn=27002; title=提示^Notice; data=点亮^Light; btnType=0; maxWidth=600",
            "sn=31006; title=提示^Notice; data=前往^Go to ; btnType=0; maxWidth=600",
            "sn=31007; title=提示^Notice; data=交付任务^hand in the quest; btnType=0; maxWidth=600",
            "sn=31008; title=提示^Notice; data=奖励丰厚^Rich rewards; btnType=0; maxWidth=600",
            "sn=31009; title=提示^Notice; data=未完成^Not done; btnType=0; maxWidth=600",
            "sn=15510; title=提示^Notice; data=你不在队伍中^You are not in a team; btnType=0; maxWidth=600",
            "sn=15511; title=提示^Notice; data=本次挑战已结算^This run is already settled; btnType=0; maxWidth=600");
        // acessName is s, so 新手|Novice is one string with the bar inside; it is neither split nor
        // looked up. lvDesc and questDesc are L. questComplete=0 writes false.
        T("TierConfig", "sn:i levelUpSn:i publicSceneSn:i acessName:s equipChipNumMax:i lvSn:i lvDesc:L questComplete:b questDesc:L npcSn:i weaponAll:i[]",
            "sn=0; levelUpSn=1; publicSceneSn=1; acessName=新手|Novice; equipChipNumMax=10; lvSn=2; lvDesc=2级^Level 2; questComplete=0; questDesc=升到2级^Reach level 2; npcSn=1; weaponAll=1",
            "sn=1; levelUpSn=1; publicSceneSn=1; acessName=见习|Apprentice; equipChipNumMax=10; lvSn=2; lvDesc=2级^Level 2; questComplete=0; questDesc=完成主线^Finish the main quest; npcSn=1; weaponAll=1",
            "sn=2; levelUpSn=2; publicSceneSn=1; acessName=勇士|Warrior; equipChipNumMax=20; lvSn=3; lvDesc=3级^Level 3; questComplete=0; questDesc=完成主线^Finish the main quest; npcSn=1; weaponAll=1");
        // The group names already end in 0, so expansion appends the group number after it:
        // weaponBasicSn0 becomes weaponBasicSn01, 02 and 03. That is why the rows use
        // weaponBasicSn01. Only group 1 is set.
        T("WeaponAdvance", "sn:i advLv:i advCost:s[] starLimit:i (weaponBasicSn0:i skill0:i skillPower0:i)x3",
            "sn=1; advLv=1; advCost=1;100; starLimit=1; weaponBasicSn01=1; skill01=1001; skillPower01=1002",
            "sn=1; advLv=2; advCost=1;100; starLimit=1; weaponBasicSn01=1; skill01=1001; skillPower01=1002",
            "sn=2; advLv=1; advCost=1;100; starLimit=1; weaponBasicSn01=2; skill01=1001; skillPower01=1001");
        // Plain fields are mixed with four groups: propType/propValue x3, nomalSkill x5,
        // weaponSkill x3, and a seven-field genre group x2 whose genreSkill is an Int32 array.
        // openDesc, genreName1 and genreDesc1 are s and stored untranslated. The sn=2 and sn=999
        // rows leave almost everything at zero or empty.
        T("WeaponBasic", "sn:i quality:i name:L icon:s desc:L unlockExp:i addExp:i critNum:i[] costCoin:i openType:i openValue:i[] openDesc:s type:i attributeType:i assetSn:i assetBattleSn:i WeaponSkillTriggerPct:i[] WeaponSkillChainTime:s[] WeaponSkillResetTime:i energyGet:i showBindPoint:s[] hideBindPoint:s[] showWeaponTime:i hideWeaponTime:i changeWeaponTime:i ancientSkill:i[] critPct:i useNumLimit:i showHitNum:i showElementType:i tier:i levelLimit:i advanceLvLimit:i nextWeaponSn:i costWeaponLevel:i costWeaponAdvanceLv:i costItemSn:i costItemNum:i shiftSkill:i changeSkill:i passiveSkill:i WeaponAttackSpeedInfo:i powerSkill:i (propType:s propValue:i)x3 (nomalSkill:i)x5 (weaponSkill:i)x3 (genreSn:i genreName:s genreIcon:s genreDesc:s talentIcon:s talentInfoText:s genreSkill:i[])x2",
            "sn=1; quality=1; name=铁剑^Iron Sword; icon=icon_weapon_001; desc=新手的剑^A beginner's sword; unlockExp=0; critNum=1; costCoin=0; openType=1; openValue=1; openDesc=初始武器; type=1; attributeType=1; assetSn=5001; assetBattleSn=5001; WeaponSkillTriggerPct=10000; energyGet=10; showWeaponTime=300; hideWeaponTime=300; changeWeaponTime=500; critPct=1000; tier=1; levelLimit=99; shiftSkill=1003; advanceLvLimit=5; propType1=Atk; propValue1=10; nomalSkill1=1001; weaponSkill1=1001; genreSn1=1; genreName1=剑术; genreIcon1=icon_genre_001; genreDesc1=基础剑术; genreSkill1=1001",
            "sn=2; quality=1; name=短弓^Short Bow; icon=icon_weapon_002; desc=远程武器^A ranged weapon; openType=1; openValue=1; type=2; attributeType=2; assetSn=5001; assetBattleSn=5001",
            "sn=999; quality=1; name=城镇^Town; icon=icon_weapon_001; desc=城镇中的姿态^Stance in town; type=1; attributeType=1; assetSn=5001; assetBattleSn=5001");
        // Rows run through hole 1..4 for each (sn, level). The twelve rows give a row count of 12.
        T("WeaponHole", "sn:i level:i hole:i propType:s propValue:i",
            "sn=1; level=1; hole=1; propType=Atk; propValue=10",
            "sn=1; level=1; hole=2; propType=HpMax; propValue=100",
            "sn=1; level=1; hole=3; propType=Def; propValue=10",
            "sn=1; level=1; hole=4; propType=Atk; propValue=10",
            "sn=1; level=2; hole=1; propType=Atk; propValue=20",
            "sn=1; level=2; hole=2; propType=HpMax; propValue=200",
            "sn=1; level=2; hole=3; propType=Def; propValue=20",
            "sn=1; level=2; hole=4; propType=Atk; propValue=20",
            "sn=2; level=1; hole=1; propType=Atk; propValue=10",
            "sn=2; level=1; hole=2; propType=HpMax; propValue=100",
            "sn=2; level=1; hole=3; propType=Def; propValue=10",
            "sn=2; level=1; hole=4; propType=Atk; propValue=10");
        // desc is L. The level-0 rows leave atkFix out, so it writes 0.
        T("WeaponLevelUp", "sn:i level:i atkProb:i atkFix:i worldAtkProb:i atkPowerInfo:i talent:i desc:L grde:i atkPowerFix:i",
            "sn=1; level=0; atkProb=100; desc=0级^Level 0; grde=1",
            "sn=1; level=1; atkProb=100; atkFix=10; desc=1级^Level 1; grde=1",
            "sn=1; level=2; atkProb=110; atkFix=12; desc=2级^Level 2; grde=1",
            "sn=2; level=0; atkProb=100; desc=0级^Level 0; grde=1",
            "sn=2; level=1; atkProb=100; atkFix=10; desc=1级^Level 1; grde=1");
        // Two Int32s per row.
        T("WeaponProp", "sn:i num:i",
            "sn=1; num=1");
        // name is L, so each of its Chinese texts needs a pair. propType2/3 write empty strings
        // and their values 0.
        T("WeaponSagecraft", "sn:i level:i name:L icon:s exp:i propSn:i costItemSn:i costItemNum:i (propType:s propValue:i)x3",
            "sn=1; level=1; name=初级^Basic; icon=icon_sage_001; exp=1; propSn=1; costItemSn=1; costItemNum=10; propType1=Atk; propValue1=10",
            "sn=1; level=2; name=中级^Middle; icon=icon_sage_002; exp=100; propSn=1; costItemSn=1; costItemNum=10; propType1=Atk; propValue1=25",
            "sn=2; level=1; name=初级^Basic; icon=icon_sage_001; exp=1; propSn=1; costItemSn=1; costItemNum=10; propType1=Atk; propValue1=10");
        // Only the first of the three prop groups is set on each row.
        T("WeaponStar", "sn:i advLv:i star:i costItemSn:i costItemNum:i weaponLevel:i (propType:s propValue:i)x3",
            "sn=1; advLv=1; star=1; costItemSn=1; costItemNum=100; weaponLevel=1; propType1=Atk; propValue1=10",
            "sn=1; advLv=2; star=1; costItemSn=1; costItemNum=100; weaponLevel=2; propType1=Atk; propValue1=20",
            "sn=2; advLv=1; star=1; costItemSn=1; costItemNum=100; weaponLevel=1; propType1=Atk; propValue1=10");
        // effectParams1=atk;10 is one string item. Group 2 writes 0 and an empty array.
        T("WeaponTalent", "sn:i type:i name:L desc:L icon:s (effectType:i effectParams:s[])x2",
            "sn=1; type=1; name=锋利^Sharp; desc=攻击提高^More attack; icon=icon_talent_001; effectType1=1; effectParams1=atk;10");
        // Checked only after every table is written, so one run lists every missing text at once.
        // The sorted set drops repeats and keeps the list ordered.
        if (s_zhTWMissing.Count > 0)
        {
            // Each line is a Chinese text followed by '=', ready for its traditional text to be
            // typed after it and pasted into ZhTWPairs.
            Console.Error.WriteLine(string.Join("\n", s_zhTWMissing));
            // The unhandled exception ends the run with a failure status, while the .bytes files
            // written above stay on disk.
            throw new Exception(s_zhTWMissing.Count + " Chinese texts above have no zhTW pair: add them to ZhTWPairs");
        }
    }

    /// <summary>
    /// Parses one schema and writes the file for table: an Int32 row count, then, for each row,
    /// every schema field in schema order, each value taken from the row by name. Rows are written
    /// in the order given and no key is checked for duplicates.
    /// </summary>
    static void T(string table, string schema, params string[] rows)
    {
        // Expand "(a:i b:s)x2" into "a1:i b1:s a2:i b2:s".
        schema = Regex.Replace(schema, @"\(([^)]*)\)x(\d+)", m =>
        {
            // [^)]* stops at the first ')', so groups cannot nest, and x with its count must
            // follow the ')' directly. A group with no count stays in the schema, and the run then
            // fails on it as an unknown type or field.
            var parts = new List<string>();
            for (int n = 1; n <= int.Parse(m.Groups[2].Value); n++)
            {
                // Appends the group number to every name before its ':' and leaves the types
                // alone. With n=2, "costItemSn:i costItemNum:i" becomes "costItemSn2:i
                // costItemNum2:i"; a type like s[] keeps its brackets.
                parts.Add(Regex.Replace(m.Groups[1].Value, @"(\w+):", "${1}" + n + ":"));
            }
            return string.Join(" ", parts);
        });
        var fields = new List<string[]>();
        // Fields must be separated by exactly one space. A double space gives an empty entry whose
        // split has no type, and f[1] then throws.
        foreach (var f in schema.Split(' '))
        {
            fields.Add(f.Split(':'));
        }
        // File.Create replaces a file left by an earlier run. The using block closes the file even
        // when a bad row throws.
        using (var writer = new BinaryWriter(File.Create(Path.Combine(s_dir, table + ".bytes"))))
        {
            // The int overload writes 4 bytes, little-endian: 3 rows are written as 03 00 00 00.
            writer.Write(rows.Length);
            foreach (var row in rows)
            {
                var values = new Dictionary<string, string>();
                // A row splits only at semicolon-space, so a value may hold ';' without a space
                // (1;100) but never '; '. Spaces inside or at the ends of a value are kept.
                foreach (var pair in row.Split("; "))
                {
                    int eq = pair.IndexOf('=');
                    // The first '=' ends the key, so a value may itself contain '='. A piece with
                    // no '=' makes Substring throw, and Add throws when a key appears twice in one
                    // row.
                    values.Add(pair.Substring(0, eq), pair.Substring(eq + 1));
                }
                foreach (var f in fields)
                {
                    string v;
                    // A field the row does not name gives null, written as the empty string. Write
                    // turns that into the zero of the type: 0, 0f, false, an empty string or a
                    // zero count.
                    values.TryGetValue(f[0], out v);
                    // Removing each field as it is used leaves only the keys the schema does not
                    // know, for the check below.
                    values.Remove(f[0]);
                    Write(writer, f[1], v ?? "");
                }
                if (values.Count > 0)
                {
                    // Catches misspelt or ungrouped keys, such as weaponBasicSn1 for
                    // WeaponAdvance, which the loop above would otherwise skip without notice.
                    throw new Exception(table + ": unknown field " + string.Join(",", values.Keys));
                }
            }
        }
    }

    /// <summary>
    /// Writes one value of a schema type and calls itself for array items and localized parts. A
    /// type outside the listed ones throws.
    /// </summary>
    static void Write(BinaryWriter writer, string type, string v)
    {
        if (type == "L" || type == "La")
        {
            // Only the first and last '^' parts are used: the first as Chinese, the last as
            // English. A value with no '^' uses the same text for both.
            var texts = v.Split('^');
            // The short cast picks the Int16 overload. An empty value writes 0 and no locale
            // pairs; any other value writes 3, for zhCN, zhTW and enUS.
            writer.Write((short)(v == "" ? 0 : 3));
            if (v != "")
            {
                // Each locale name is a length-prefixed string (a 7-bit-encoded byte length, then
                // UTF-8), followed by its text.
                writer.Write("zhCN");
                // L writes its text as one string, so a '|' stays inside it. La writes an s[],
                // which splits at '|'.
                Write(writer, type == "L" ? "s" : "s[]", texts[0]);
                writer.Write("zhTW");
                // An L text is looked up whole. An La text is split at '|', each item is looked
                // up, and the items are joined back, so the s[] write splits the result into the
                // same items: 确定|取消 becomes the pair text of 确定 and that of 取消.
                Write(writer, type == "L" ? "s" : "s[]", type == "L" ? ZhTW(texts[0]) : string.Join("|", Array.ConvertAll(texts[0].Split('|'), ZhTW)));
                writer.Write("enUS");
                // The English text is never converted; the pair list is consulted only for the
                // first part.
                Write(writer, type == "L" ? "s" : "s[]", texts[texts.Length - 1]);
            }
        }
        else if (type.EndsWith("[]"))
        {
            // An empty value gives no items rather than one empty item. A non-empty value keeps
            // empty items between bars, so a||b gives three items.
            var items = v == "" ? new string[0] : v.Split('|');
            // The count is written as an Int16, the same cast as for the locale count.
            writer.Write((short)items.Length);
            foreach (var item in items)
            {
                // Strips the trailing [] and writes each item as the element type: i[] items go
                // through int.Parse as Int32, and s[] items as strings.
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

    /// <summary>
    /// Filled from ZhTWPairs at the start of Main. Static initializers run before Main, so
    /// declaring these fields below Main is fine.
    /// </summary>
    static Dictionary<string, string> s_zhTW = new Dictionary<string, string>();
    /// <summary>
    /// A sorted set, so a text missing in several rows is listed once, and the list comes out in
    /// order.
    /// </summary>
    static SortedSet<string> s_zhTWMissing = new SortedSet<string>();

    /// <summary>The traditional text of a Chinese one; a text without Chinese stays as it is.</summary>
    static string ZhTW(string zh)
    {
        string tw;
        // The match is exact and covers the whole text: 暴击! and 暴击！ differ only in their mark, yet
        // each needs its own line.
        if (s_zhTW.TryGetValue(zh, out tw)) return tw;
        // The ranges cover CJK ideographs (U+3400–U+9FFF), fullwidth forms and CJK punctuation.
        // Only a text holding such a character needs a pair, so OK alone passes but a text like
        // Google登录 does not.
        if (Regex.IsMatch(zh, @"[\u3400-\u9fff\uff00-\uffef\u3000-\u303f]")) s_zhTWMissing.Add(zh + "=");
        // The Chinese is returned unchanged when its pair is missing, so the tables are still
        // written; the failure comes at the end of Main.
        return zh;
    }

    // 简体=繁體: the zhTW text of each Chinese text of a localized value above, one pair a line.
    const string ZhTWPairs = @"
（{0}件）=（{0}件）
{0}不足={0}不足
{0}分{1}秒={0}分{1}秒
{0}取消了={0}取消了
{0}后开始={0}後開始
{0}后结束={0}後結束
{0}天{1}小时={0}天{1}小時
{0}小时{1}分={0}小時{1}分
{0}招募队友,点击加入={0}招募隊友,點選加入
{0}的技能达到{1}级后激活={0}的技能達到{1}級後啟用
{0}级可接取={0}級可接取
{0}级开启={0}級開啟
{0}级解锁={0}級解鎖
0级=0級
1级=1級
1级开启=1級開啟
2级=2級
2级开启=2級開啟
3级=3級
Google登录=Google登入
下一关=下一關
下一级=下一級
不允许快速加入=不允許快速加入
不足十连,改为单抽=不足十連,改為單抽
与队友挑战副本=與隊友挑戰副本
世界=世界
世界邀请=世界邀請
中级=中級
中级神铸=中級神鑄
主城=主城
主线=主線
主线任务=主線任務
主线任务已全部完成，前往时空之龙还是打开地图？=主線任務已全部完成，前往時空之龍還是開啟地圖？
交付=交付
交付任务=交付任務
今日购买次数已用完=今日購買次數已用完
今日还可购买{0}次=今日還可購買{0}次
件=件
任务=任務
任务完成=任務完成
传令官=傳令官
传奇=傳奇
传奇升级=傳奇升級
传承=傳承
传承失败=傳承失敗
传承成功=傳承成功
传送=傳送
伤害=傷害
体力=體力
体力不足，仍要开始吗？=體力不足，仍要開始嗎？
体力不足，仍要进入吗？=體力不足，仍要進入嗎？
体力不足=體力不足
体验服=體驗服
你不在队伍中=你不在隊伍中
你已在该队伍中=你已在該隊伍中
你已在队伍中=你已在隊伍中
你被请出了队伍=你被請出了隊伍
你还没有队伍=你還沒有隊伍
使用情人票抽奖=使用情人票抽獎
保存=儲存
修改=修改
修改倍数=修改倍數
倍=倍
倒下可复活=倒下可復活
允许快速加入=允許快速加入
元宝不足=元寶不足
免费=免費
全部装备达到{0}品质时，评分加成{1}%=全部裝備達到{0}品質時，評分加成{1}%
公告=公告
公开=公開
再次挑战=再次挑戰
冲锋=衝鋒
准备=準備
出征=出征
出征战技=出征戰技
出征方案1=出征方案1
出征方案2=出征方案2
出征方案3=出征方案3
出征配置=出征配置
击杀数=擊殺數
击败所有敌人=擊敗所有敵人
分解=分解
分钟前=分鐘前
切换语言后界面文字将重新加载，确定吗？=切換語言後介面文字將重新載入，確定嗎？
刚刚=剛剛
创建=建立
创建新队伍将离开当前队伍=建立新隊伍將離開當前隊伍
创建新队伍将解散当前队伍=建立新隊伍將解散當前隊伍
创建角色=建立角色
创建角色出错：=建立角色出錯：
创建角色失败，错误码：=建立角色失敗，錯誤碼：
创建角色失败：网络错误=建立角色失敗：網路錯誤
创建队伍=建立隊伍
初入森林=初入森林
初始披风=初始披風
初级=初級
初级神铸=初級神鑄
初阶=初階
前往=前往
前往查看=前往檢視
剧情奖励=劇情獎勵
剩余生命=剩餘生命
加入=加入
加入新队伍将离开当前队伍=加入新隊伍將離開當前隊伍
加入新队伍将解散当前队伍=加入新隊伍將解散當前隊伍
加入队伍还是创建队伍？=加入隊伍還是建立隊伍？
加速=加速
助战=助戰
勇士，森林里出现了哥布林。=勇士，森林裡出現了哥布林。
勇士之路=勇士之路
勋章=勳章
十连=十連
十连抽=十連抽
千里马=千里馬
升到2级=升到2級
升星=升星
升级=升級
升阶=升階
单人=單人
单人战场=單人戰場
单人讨贼=單人討賊
单抽=單抽
即将开放=即將開放
历史=歷史
发送=傳送
发送太快了=傳送太快了
取消=取消
取消准备=取消準備
受击次数=受擊次數
口令错误=口令錯誤
只有队长可以操作=只有隊長可以操作
可做=可做
可开=可開
可抽=可抽
可提升=可提升
可用=可用
可领取=可領取
史官=史官
名字含有敏感字=名字含有敏感字
周末抽奖=週末抽獎
周末结束后开启=週末結束後開啟
周末马场=週末馬場
周末马术=週末馬術
品级=品級
品质=品質
哥布林=哥布林
哥布林攻击=哥布林攻擊
噩梦=噩夢
回城=回城
回春=回春
困难=困難
地图=地圖
地狱=地獄
坏人=壞人
坐骑=坐騎
坐骑冲锋=坐騎衝鋒
坐骑属性=坐騎屬性
坐骑强化=坐騎強化
坐骑怒吼唤起异兽之力=坐騎怒吼喚起異獸之力
坐骑技能=坐騎技能
坐骑装备=坐騎裝備
坐骑进阶=坐騎進階
坚守秘境=堅守秘境
坚持=堅持
坚持到时限=堅持到時限
城镇=城鎮
城镇中的姿态=城鎮中的姿態
培养=培養
培养坐骑=培養坐騎
基础信息=基礎資訊
基础属性=基礎屬性
大家好！=大家好！
大暴击!=大暴擊!
天=天
天前=天前
天赋=天賦
奖励丰厚=獎勵豐厚
好友=好友
好友邀请=好友邀請
如何提升等级=如何提升等級
威名=威名
守关人=守關人
完成主线=完成主線
完成挑战副本=完成挑戰副本
宝箱=寶箱
客服=客服
密码=密碼
密码须为四位数字=密碼須為四位數字
将军=將軍
小时前=小時前
属性=屬性
属性一览=屬性一覽
属性总览=屬性總覽
巨龙=巨龍
已在队伍中=已在隊伍中
已满=已滿
已满级=已滿級
已激活=已啟用
已装备=已裝備
已解锁=已解鎖
已达最大倍数=已達最大倍數
已达最高阶=已達最高階
已达等级上限=已達等級上限
已锁定的装备不能传承=已鎖定的裝備不能傳承
已领取=已領取
帮助=幫助
幽暗森林=幽暗森林
开启=開啟
开启宝箱=開啟寶箱
开始=開始
开始神铸=開始神鑄
强力=強力
强力技能=強力技能
强化=強化
强化失败=強化失敗
强化成功=強化成功
强化等级+1=強化等級+1
强化等级=強化等級
强化装备=強化裝備
当前=當前
当前属性=當前屬性
快捷语=快捷語
快速加入=快速加入
总倍数=總倍數
总览=總覽
总评分=總評分
情人票=情人票
我=我
我的=我的
我的倍数=我的倍數
我的奖励=我的獎勵
我的排名：{0}=我的排名：{0}
战力=戰力
战力排行=戰力排行
战吼=戰吼
战场=戰場
战斗结算中，无法退出=戰鬥結算中，無法退出
战法技能=戰法技能
战马=戰馬
打造武器=打造武器
技能对该目标无效=技能對該目標無效
披风属性=披風屬性
披风带来的马=披風帶來的馬
抽奖次数已用完=抽獎次數已用完
招募=招募
挑战=挑戰
挑战中=挑戰中
挑战副本=挑戰副本
挑战奖励=挑戰獎勵
挑战消耗=挑戰消耗
挑战秘境=挑戰秘境
挑战秘境限时开放，通关越快星数越多，星数可开启宝箱。=挑戰秘境限時開放，通關越快星數越多，星數可開啟寶箱。
挑战结束=挑戰結束
排行榜=排行榜
推荐=推薦
提升传奇等级=提升傳奇等級
提升等级继续任务=提升等級繼續任務
提示=提示
搜索队伍=搜尋隊伍
攻击+10=攻擊+10
攻击=攻擊
攻击提高=攻擊提高
数据接收不完整，请重新登录=資料接收不完整，請重新登入
斩击=斬擊
新=新
新属性=新屬性
新手套装=新手套裝
新手武器=新手武器
新手的剑=新手的劍
旅程开始=旅程開始
无套装=無套裝
时之试炼=時之試煉
时空之龙=時空之龍
时间到即失败=時間到即失敗
星级奖励=星級獎勵
晋升=晉升
晋升条件=晉升條件
普通=普通
普通技能=普通技能
普通攻击=普通攻擊
普通的战马=普通的戰馬
暂无=暫無
暂无公告=暫無公告
暂无掉落物品=暫無掉落物品
暂无邮件=暫無郵件
暂未开放=暫未開放
暴击!=暴擊!
暴击！=暴擊！
暴击=暴擊
暴击排行=暴擊排行
更多=更多
更换=更換
月如=月如
有问题请留言=有問題請留言
服务器=伺服器
服务器维护=伺服器維護
未上榜=未上榜
未完成=未完成
未拥有的勋章只能浏览=未擁有的勳章只能瀏覽
未满足晋升条件=未滿足晉升條件
未激活=未啟用
未神铸=未神鑄
未解锁=未解鎖
李=李
村长=村長
极易=極易
极难=極難
林=林
查看=檢視
查看信息=檢視資訊
森林=森林
欢迎来到游戏！=歡迎來到遊戲！
步行=步行
武器=武器
武器一=武器一
武器二=武器二
武器属性=武器屬性
武器经验=武器經驗
每周免费抽奖=每週免費抽獎
每周转盘=每週轉盤
每日=每日
每日免费抽奖=每日免費抽獎
每日抽奖=每日抽獎
每日转盘=每日轉盤
没有可加入的队伍=沒有可加入的隊伍
没有可用的服务器=沒有可用的伺服器
没有可领取的奖励=沒有可領取的獎勵
没有更好的装备=沒有更好的裝備
治疗自身并召来帮手=治療自身並召來幫手
洗炼=洗煉
洗炼前=洗煉前
洗炼后=洗煉後
洗炼结果=洗煉結果
消耗=消耗
清除哥布林=清除哥布林
渡口=渡口
渡海挑战=渡海挑戰
港口=港口
游客登录=遊客登入
激活坐骑可提升属性，出征时坐骑随武器参战。=啟用坐騎可提升屬性，出征時坐騎隨武器參戰。
灵儿=靈兒
点亮=點亮
点亮勋章=點亮勳章
点击装备放入=點選裝備放入
点击输入=點選輸入
点击这里=點選這裡
爪击=爪擊
版本=版本
狂奔=狂奔
猛冲=猛衝
王=王
玩法说明=玩法說明
珍贵货币=珍貴貨幣
生命+100=生命+100
生命=生命
生效中=生效中
用时=用時
疾风箭=疾風箭
登录=登入
登录失败=登入失敗
白色=白色
的卢=的盧
的队伍=的隊伍
短弓=短弓
确定=確定
确定离开队伍吗？=確定離開隊伍嗎？
确定解散队伍吗？=確定解散隊伍嗎？
确定请出该队员吗？=確定請出該隊員嗎？
确认=確認
神铸=神鑄
神铸可随机提升{0}=神鑄可隨機提升{0}
神铸进度=神鑄進度
离开=離開
秘境向导=秘境嚮導
秘境守卫=秘境守衛
秘境营地=秘境營地
称号=稱號
第一位=第一位
第一章=第一章
第三位=第三位
第二件披风=第二件披風
第二位=第二位
第二章=第二章
等待战斗结束=等待戰鬥結束
等级=等級
等级不足=等級不足
等级属性=等級屬性
简单=簡單
系统=系統
系统邮件=系統郵件
紫色装备=紫色裝備
级=級
组队=組隊
组队吗？=組隊嗎？
组队挑战=組隊挑戰
组队还是单人挑战？=組隊還是單人挑戰？
经验=經驗
结拜=結拜
结拜邀请=結拜邀請
继续主线任务=繼續主線任務
继续开启=繼續開啟
绿色=綠色
编号=編號
网络断开，重新连接？=網路斷開，重新連線？
网络等待超时，请重新登录=網路等待超時，請重新登入
耐力强=耐力強
联盟=聯盟
背包已满，请先整理背包=背包已滿，請先整理背包
自动=自動
自动播放世界语音=自動播放世界語音
自动播放队伍语音=自動播放隊伍語音
自动选择=自動選擇
至少需要{0}人=至少需要{0}人
船夫=船夫
获取途径=獲取途徑
营地=營地
蓝色=藍色
蓝色装备=藍色裝備
血球=血球
表情=表情
被动技能=被動技能
装备=裝備
装备属性=裝備屬性
装备强化=裝備強化
装备洗炼=裝備洗煉
见习披风=見習披風
角色=角色
角色名=角色名
角色名已存在=角色名已存在
角色属性=角色屬性
角色数量已满=角色數量已滿
角色经验=角色經驗
解散=解散
设为当前方案=設為當前方案
设置密码=設定密碼
设置密码的队伍不能快速加入=設定密碼的隊伍不能快速加入
评分=評分
该孔属性已达上限=該孔屬性已達上限
请先保留或替换新属性=請先保留或替換新屬性
请先放入强化材料=請先放入強化材料
请先激活{0}=請先啟用{0}
请先配置主坐骑=請先配置主坐騎
请先领取奖励=請先領取獎勵
请出队伍=請出隊伍
请输入内容=請輸入內容
请输入角色名=請輸入角色名
请输入账号=請輸入帳號
请选择对话=請選擇對話
请选择材料=請選擇材料
请选择目的地=請選擇目的地
请选择邮件=請選擇郵件
账号=帳號
购买{0}点体力=購買{0}點體力
购买体力=購買體力
购买饲料=購買飼料
赤兔=赤兔
赵=趙
越快星越多=越快星越多
距下一级还需{0}分=距下一級還需{0}分
距开始=距開始
距结束=距結束
跳跃强=跳躍強
转=轉
转盘=轉盤
转让队长=轉讓隊長
近战=近戰
返回=返回
返回主城=返回主城
返回主城将离开队伍，确定吗？=返回主城將離開隊伍，確定嗎？
返回主城将解散队伍，确定吗？=返回主城將解散隊伍，確定嗎？
还原=還原
还有队员未准备=還有隊員未準備
还需{0}经验=還需{0}經驗
进行中=進行中
远程=遠程
远程武器=遠程武器
连接战斗服务器失败=連線戰鬥伺服器失敗
连接服务器失败=連線伺服器失敗
退出=退出
选择坐骑=選擇坐騎
选择技能=選擇技能
选择装备=選擇裝備
逍遥=逍遙
通关=通關
通用货币=通用貨幣
速度快=速度快
邮件=郵件
配置=配置
重连=重連
金宝箱=金寶箱
金币=金幣
金币不足=金幣不足
钻石=鑽石
铁剑=鐵劍
铜宝箱=銅寶箱
银宝箱=銀寶箱
锁定=鎖定
锋利=鋒利
长老=長老
长老的嘱托=長老的囑託
闪身射箭并留下火焰=閃身射箭並留下火焰
队伍=隊伍
队伍不存在=隊伍不存在
队伍名称=隊伍名稱
队伍名称含有敏感字=隊伍名稱含有敏感字
队伍名称过长=隊伍名稱過長
队伍已解散=隊伍已解散
队伍总倍数=隊伍總倍數
队伍设置=隊伍設定
队员数据未同步=隊員資料未同步
队长=隊長
防御=防禦
附加属性=附加屬性
限时击败守卫=限時擊敗守衛
限时秘境=限時秘境
随机副本=隨機副本
随机地下城=隨機地下城
随机房间=隨機房間
需要{0}达到{1}=需要{0}達到{1}
需要星数：=需要星數：
需要等级=需要等級
领取=領取
领取挑战宝箱=領取挑戰寶箱
首次通关=首次通關
首通奖励=首通獎勵
马术师=馬術師
马鞍=馬鞍
马鞍|马镫|缰绳|马铠=馬鞍|馬鐙|韁繩|馬鎧
驯龙师=馴龍師
驯龙师的转盘每天免费一次。=馴龍師的轉盤每天免費一次。
骑乘=騎乘
骑乘中=騎乘中
骑士披风=騎士披風
魔晶不足=魔晶不足
魔晶不足时也可挑战=魔晶不足時也可挑戰
龙龙抽奖=龍龍抽獎
分解橙装=分解橙裝
分解紫装=分解紫裝
升级解锁任务=升級解鎖任務
挑战副本得装备=挑戰副本得裝備
精英任务=精英任務
序章=序章
新手之路=新手之路
本次挑战已结算=本次挑戰已結算
自动分解{0}件装备=自動分解{0}件裝備
4级开启=4級開啟
5级开启=5級開啟
6级开启=6級開啟
8级开启=8級開啟
助战坐骑=助戰坐騎
第一助战位=第一助戰位
第三战技栏=第三戰技欄
第二助战位=第二助戰位
第二战技栏=第二戰技欄
怒吼=怒吼
震天吼=震天吼
";
}
