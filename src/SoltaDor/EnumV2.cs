/*
 * Declares the game's shared vocabulary of enums, constants and small data structs: event codes in
 * per-feature hundred-blocks, battle and skill classifications, UI, chat and team states, award
 * identifiers, and structs for skill, movement, rank and team values. Nothing here runs logic;
 * other code compares, casts and switches on these values, so the numbers themselves are the
 * contract. Several enums use implicit numbering, where an unlisted member is one more than the
 * member before it. Changing an explicit value changes what every stored number or cast against it
 * selects.
 */
using System;
using System.Collections.Generic;

namespace SoltaDor
{

    /// <summary>
    /// Undefined is 0, so a zero-initialised AmountType field reads as Undefined rather than as any
    /// real amount kind.
    /// </summary>
    public enum AmountType
    {
        Undefined = 0,
        AttackDamage = 1,
        SkillDamage = 2,
        AddHp = 3,
        AddEnergy = 4,
        AddGodEnergy = 5,
    }

    /// <summary>
    /// Being a struct, each assignment copies all four fields; a zero-initialised value has
    /// startTime 0, totalTime 0 and type 0.
    /// </summary>
    public struct AttackMoveInfo
    {
        /// <summary>
        /// Members start at 1, so a default MoveType holds 0, which names neither member.
        /// </summary>
        public enum MoveType
        {
            StaticPosition = 1, //静态定点位移，移动开始为施加技能时占用的移动目标位置,中途不会改变
            DynamicPosition = 2,    //动态位移，跟据目标动态改变位移位置
        }

        public int startTime;
        public int totalTime;
        public MnDouble distance;
        public MoveType type;
    }

    public static class AwardConst
    {
        /// <summary>
        /// Equipment award ids sit in the 11001–11003 block and horse award ids in the 12001–12007
        /// block, each ordered by colour tier.
        /// </summary>
        public const int TotalBlueEquipSn = 11001;  //装备(蓝色)
        public const int TotalPurpleEquipSn = 11002;    //装备(紫色)
        public const int TotalGoldEquipSn = 11003;  //装备(金色)，
        public const int TotalWhiteHorseSn = 12001; //坐骑(白色)
        public const int TotalGreenHorseSn = 12002;  //坐骑(绿色)
        public const int TotalBlueHorseSn = 12003;  //坐骑(蓝色)
        public const int TotalPurpleHorseSn = 12004;    //坐骑(紫色)
        public const int TotalGoldHorseSn = 12005;  //坐骑(金色)
        public const int TotalOrangeHorseSn = 12006;    //坐骑(橙色)
        public const int TotalRedHorseSn = 12007;   //坐骑(红色)
    }

    /// <summary>
    /// Only Available is numbered, so the rest follow implicitly: HasGet 2, UnAvailable 3,
    /// HideButton 4, HideAll 5.
    /// </summary>
    public enum AwardsBtnType
    {
        Available = 1,
        HasGet,
        UnAvailable,
        HideButton,
        HideAll
    }

    public static class BattleConst
    {
        /// <summary>
        /// PlayerID 1 lies well below ObjectStartID 1000.
        /// </summary>
        public const int PlayerID = 1;
        public const int ObjectStartID = 1000;
        public const int PositionMultiple = 100;
        /// <summary>
        /// The three fixed team ids 1, 2 and 3 match MonsterFriendType Friend, Enemy and Neutral
        /// number for number.
        /// </summary>
        public const int TeamIdForFriend = 1;
        public const int TeamIdForEnemy = 2;
        public const int TeamIdForNeutral = 3;
        /// <summary>
        /// First team id after the three fixed ones.
        /// </summary>
        public const int TeamIdForAllStart = 4;
        /// <summary>
        /// DefaultWeapon 999 and ShapeshiftWeapon 9999 are plain constants with no enum around
        /// them, so nothing stops other code from mixing them up with ordinary weapon ids.
        /// </summary>
        public const int DefaultWeapon = 999;
        public const int ShapeshiftWeapon = 9999;
    }

    /// <summary>
    /// Battle logic codes run without gaps from 1100 to 1172, below the SceneEvent block at 1200. A
    /// new member must fit in that range or it will overlap another feature's block.
    /// </summary>
    public enum BattleLogicEvent:int
    {
        // -- system --
        StartBattle = 1100,   
        StopBattle = 1101,
        CreateObject = 1102,
        DeleteObject = 1103,
        ObjectForwardChange = 1104,
        // -- unit --
        UnitMoveStart = 1105,
        UnitMove = 1106,
        UnitMoveStop = 1107,
        UnitMoveDirChange = 1108,
        UnitUseSkill = 1109,
        UnitTriggerPassiveSkill = 1110,
        UnitCreateSkillHit = 1111,
        UnitTriggerSkillHit = 1112,
        UnitHit = 1113,
        UnitInterruptSkill = 1114,
        UnitSkillEnd = 1115,
        UnitHpChange = 1116,
        UnitEnergyChange = 1117,
        UnitAncientEnergyChange = 1118,
        UnitShiftEnergyChange = 1119, // 甲状态值变化
        UnitGodEnergyChange = 1120,   // 神状态值变化
        UnitShapeshiftEnergyChange = 1121, // 变身状态值变化
        UnitHorseDuntEnergyChange = 1122, // 刺击状态值变化
        UnitShieldChange = 1123,
        UnitDie = 1124,
        UnitRevive = 1125,
        UnitAmountInfo = 1126,
        UnitHealthRecover = 1127,
        UnitHealthLowEff = 1128,
        // -- buff --
        AddBuff = 1129,
        UpdateBuff = 1130,
        UpdateBuffMultiNum = 1131,
        RemoveBuff = 1132,
        RemoveBuffs = 1133,
        // -- bullet --
        BulletBomb = 1134,
        // -- weapon --
        ChangeWeapon = 1135,
        WeaponUseNumChange = 1136,
        // -- pet --
        ChangeWeaponSkill = 1137,
        ChangeHorseNormalSkill = 1138,
        ChangeHorseSpecialSkill = 1139,
        // -- stage --
        StageStatusChange = 1140,
        // -- blood ball --
        CreateBloodBall = 1141,
        UpdateBloodBall = 1142,
        DeleteBloodBall = 1143,
        // -- rider --
        EnterSpasticity = 1144,   // 进入刺击
        RemoveSpasticity = 1145,  // 去除刺击
        // -- repZone --
        RepZoneTrigger = 1146,
        RepZoneWaveTrigger = 1147,
        // -- godState --
        EnterGodhood = 1148,  // 进入神状态
        LeaveGodhood = 1149,  // 离开神状态
        // -- trasfer ---
        Transfer = 1150,
        DropItems = 1151, // 掉落道具
        DropExp = 1152, // 掉落经验
        AddDropItem = 1153, // 增加掉落道具(上报服务端)
        MonsterEnterStageOver = 1154,
        // -- widget --
        ChangeWidgetLockStatus = 1155,
        ChangeWidgetOpenStatus = 1156,
        CanShowWidgetInteraction = 1157,
        ShowWidgetInteraction = 1158,
        PlayWidgetInteractionAct = 1159,
        // -- replevel mod --
        SelectGotoNextRep = 1160,
        StartProcessVictory = 1161,
        StopProcessVictory = 1162,
        RepOverUIEnd = 1163,
        // -- ride --
        RideStateChange = 1164,
        RideHpChange = 1165,
        // -- item --
        PickUpItem = 1166,
        // -- 变身 --
        Shapeshift = 1167,
        // -- 传送 --
        PlayEnterRepAnim = 1168,
        StopEnterRepAnim = 1169,
        // -- rep星级 --
        RepStarChange = 1170,
        /// <summary>
        /// The kill-count and hit-count events line up with RepStarMode KillEnemyCount and
        /// HitCount, which define the star rules these counters feed.
        /// </summary>
        UnitKillEnemyCountChange = 1171,
        UnitHitCountChange = 1172
    }

    /// <summary>
    /// None is 0, so a zero-initialised object type is None; the aligned spacing of later members
    /// does not change their values.
    /// </summary>
    public enum BattleObjectType
    {
        None = 0,
        Player = 1,
        Monster = 2,
        Dot     = 3,
        Bullet  = 4,
        Widget  = 5,
        Soul    = 6,
        Npc     = 7,
        Item    = 8,
    }

    public enum BoxOpenType
    {
        Week = 0,
        Chall = 1
    }

    /// <summary>
    /// Implicit values: None 0, Time 1, Num 2.
    /// </summary>
    public enum BuffMultiType
    {
        None,
        Time,
        Num
    }

    /// <summary>
    /// Values start at 1, so a default BulletType is 0 and names no member.
    /// </summary>
    public enum BulletType
    {
        FixedTrajectory = 1,
        Trace = 2,
        LightningChain = 3,
    }

    /// <summary>
    /// Default is 0 and the rest count up implicitly, so Scene is 1 and PlayerAnimation is 7.
    /// </summary>
    public enum BundleType
    {
        Default = 0,
        Scene,
        Character,
        Panel,
        Atlas,
        Sound,
        Effect,
        PlayerAnimation,
    }

    /// <summary>
    /// Challenge UI events own the 2800 block; the last one shown is 2806.
    /// </summary>
    public enum Challenge
    {
        FreshMyRank = 2800,
        FreshMapInfo = 2801,
        SetAllRank = 2802,
        FreshAward = 2803,
        FreshRankList = 2804,
        PointAwardItem = 2805,
        FreshMainTownBox = 2806,
    }

    public enum ChatCustomState
    {
        Face = 0,   //表情
        ShortCut = 1,   //常用语
        History = 2
    }

    /// <summary>
    /// The first three states show a time and the last three do not, so each time-less state is its
    /// timed partner plus 3, for example HasTimeTwo 1 and NoTimeTwo 4.
    /// </summary>
    public enum ChatItemState
    {
        HasTimeOne = 0,    //有时间，无队头像，备注
        HasTimeTwo = 1,    //有时间，有队头像，备注
        HasTimeThree = 2,  //有时间，仅有备注
        NoTimeOne = 3,     //无时间，无队头像，备注
        NoTimeTwo = 4,     //无时间，有队头像，备注
        NoTimeThree = 5, //无时间，仅有备注
        SystemInfo = 6   //系统信息
    }

    /// <summary>
    /// These channel values start at 0, while MyChannelType numbers world 1 and team 2, so a plain
    /// cast between the two enums lands one channel off.
    /// </summary>
    public enum ChatMsgState
    {
        ChannelWorld = 0,
        ChannelTeam = 1,
        ChannelRecruit = 2,
        ChannelSystem = 3,
        None = 4,
    }

    /// <summary>
    /// Chat UI events own the 2200 block, from 2200 to 2213.
    /// </summary>
    public enum Chats
    {
        ChatMainState = 2200,
        SendFaceCode = 2201,
        WorldRedPoint = 2202,
        TeamRedPoint = 2203,
        RecruitRedPoint = 2204,
        SystemRedPoint = 2205,
        TipRedPoint = 2206,
        ShowPlayerTip = 2207,
        ReFreshLastMsg = 2208,
        CloseCustomPanel = 2209,
        SetBtnEvent = 2210,
        ClearTeamInfo = 2211,
        SetFirst = 2212,
        HideMainTownEf = 2213,
    }

    /// <summary>
    /// Equipment events own the 1600 block.
    /// </summary>
    public enum EquipEvent
    {
        EquipBagUpdate = 1600,
        EquipBodyUpdate = 1601,
        EquipAddToStrengthen = 1602,
        PauseShowEquip = 1603,
        StartShowEquip = 1604,
        ContinueShowMoney = 1605,
        ShowEquip = 1606,
    }

    /// <summary>
    /// Implicit values: None 0, GoDowning 1, Jumping 2, GoUping 3.
    /// </summary>
    public enum FightValUpStatus //战力增加状态
    {
        None = 0,
        GoDowning,  //战力突然增加到某个数值，属性下移
        Jumping,    //下移后，数值从低到高逐渐变化
        GoUping     //数值变化后，属性上移
    }


    public enum FindroadType
    {
        None = 0,       //无
        Daily = 1,      //日常活动处理
        Resource = 2,   //装备培养、蛋镜、神魔矿坑
        TimeDragon = 3  //查克拉龙珍哥兽处理
    }

    /// <summary>
    /// Flow steps are numbered 0 to 9 in the order listed.
    /// </summary>
    public enum GameFlowEvent
    {
        StartUp = 0,        //游戏开始
        BeginCG = 1,
        UpdateVersion = 2,  //检查版本
        Preload = 3,        //预加载
        EnterLogin = 4,     //进入登陆界面
        EnterLobby = 5,     //进入大厅
        EnterScene  = 6,    //进入场景
        LeaveScene = 7,     //离开场景
        ReLogin = 8,        //断线重连
        StartFight = 9,     //处于战斗
    }

    /// <summary>
    /// Settings events own the 1800 block.
    /// </summary>
    public enum GameSet
    {
        MusicSet = 1800,
        AudioSet = 1801,
    }

    /// <summary>
    /// The single game-center event starts the 3000 block, the highest block shown.
    /// </summary>
    public enum GameCenterEvent
    {
        GamePause = 3000
    }

    /// <summary>
    /// Guide events own the 2700 block.
    /// </summary>
    public enum GuideEvents
    {
        ModUnlock = 2700,
        PlayModUnlockGuide = 2701,
        PlayGuide = 2702,
        PlayGuideEnd = 2703,
        OnStoryOver = 2704,
    }

    /// <summary>
    /// HpAndTime is 3, which also equals the bitwise OR of Time 1 and Hp 2, although the enum
    /// carries no Flags attribute.
    /// </summary>
    public enum HenchmanTriggerType
    {
        Time = 1,
        Hp = 2,
        HpAndTime = 3,
    }

    /// <summary>
    /// Implicit values: None 0, Direct 1, Buff 2.
    /// </summary>
    public enum HurtType
    {
        None = 0,
        Direct,
        Buff
    }

    public enum HorseEquipShowType
    {
        Packages = 0,
        HorseEquip = 1,
        Selected = 2,
    }

    /// <summary>
    /// Coin is 0, so a zero-initialised ItemType reads as Coin.
    /// </summary>
    public enum ItemType
    {
        Coin = 0,
        Item = 1,
        Equip = 2,
        Weapon = 3,
        Design = 4,
        Material = 5,
    }


    /// <summary>
    /// Lottery events own the 2600 block, from 2600 to 2610.
    /// </summary>
    public enum LotteryEvents
    {
        DayButtonClick = 2600,
        DestroyInfo = 2601,
        ShowWeekAward = 2602,
        FreshWeekMain = 2603,
        FreshWeekRank = 2604,
        FreshWeekInfo = 2605,
        WeekOpenBox = 2606,
        WeekBoxTip = 2607,
        ShowAwardBtn = 2608,
        FreshDayHorse = 2609,
        SetEnable = 2610,
    }

    /// <summary>
    /// Horse events own the 2500 block, from 2500 to 2510.
    /// </summary>
    public enum HorseEvents
    {
        HorseInfoChange = 2500,
        SingleHorseChange = 2501,
        HorseRideChange = 2502,
        HorseEquipChange = 2503,
        HorseEquipSelectedChange = 2504,
        HorseClick = 2505,
        CloseHorseInfo = 2506,
        HorsePreClick = 2507,
        HorseNextClick = 2508,
        ChangeShowHorse = 2509,
        ShowHorseScoreAni = 2510,
    }

    public enum MonsterFriendType
    {
        Friend = 1,
        Enemy = 2,
        Neutral = 3,
    }

    /// <summary>
    /// The tiers run 0 to 5 with no gaps; Guard jumps to 10, so code that walks the tiers as a
    /// plain 0-to-5 run never reaches Guard.
    /// </summary>
    public enum MonsterType
    {
        Mini = 0,
        Small = 1,
        Medium = 2,
        Large = 3,
        Elite = 4,
        Boss = 5,
        Guard = 10,
    }

    /// <summary>
    /// Team events own the 2000 block, from 2000 to 2010.
    /// </summary>
    public enum MyTeam
    {
        WatchPlayerInfo = 2000, //查看玩家信息
        GiveLeader = 2001,
        KickOut = 2002,
        BroInvite = 2003,       //兄弟
        FriendInvite = 2004,    //好友
        WorldInvite = 2005,     //世界
        ShowCloseInfoPanel = 2006,
        ReFreshTeamList = 2007,
        ReFreshMyTeam = 2008,
        TeamDismiss = 2009,
        TeamHurtChange = 2010,
    }

    /// <summary>
    /// Notice events own the 1900 block.
    /// </summary>
    public enum Notice
    {
        ScrollBar = 1900,       //无关闭，无确定(单行滚动条)
        ScrollBarTwo = 1901,    //有关闭，有确定(两行滚动条)
        CloseBar = 1902,        //无关闭，无确定(单行关闭条)
        CloseBarTwo = 1903,     //有关闭，有确定(两行关闭条)
    }

    /// <summary>
    /// Npc kinds are numbered 0 to 9 without gaps, so Talk is the zero-initialised value.
    /// </summary>
    public enum NpcType
    {
        Talk = 0,
        Shop = 1,
        Branth = 2,
        Task = 3,
        Transport = 4,
        Rank = 5,
        Promote = 6,
        Team = 7,
        Weapon = 8,
        Battlefield = 9,
    }


    public enum PlayerSkinType
    {
        Cloak = 0,  //七量云锁
    }


    /// <summary>
    /// Mail and friend events own the 2900 block.
    /// </summary>
    public enum MailFriend
    {
        OnMailBtn = 2900,
        FreshMainInfo = 2901,
        FreshMainBtn = 2902,
        FreshMailList = 2903,
        FreshRedPoint = 2904,
        FreshBtnPoint = 2905,
        FriendTalk = 2906,
    }

    public enum MailType
    {
        Friend = 0,
        Mail = 1,
    }

    /// <summary>
    /// Implicit values: Normal 0, CantTask 1, InsufficientLv 2, BackCamp 3, BranchCant 4, Branch 5.
    /// </summary>
    public enum MainTaskType
    {
        Normal = 0,             //普通状态
        CantTask,               //主任务不准开启
        InsufficientLv,         //战力不足
        BackCamp,               //时间龙珍兽返回大本营
        BranchCant,            //支线任务不能用
        Branch,                //支线任务返回少林寺
    }

    /// <summary>
    /// Main-town events own the 1500 block.
    /// </summary>
    public enum MainTownEvent
    {
        ShowNpcInteraction = 1500,
        NpcInteraction = 1501,
        MoneyChange = 1502,
        PropInfoChange = 1503,
        FunctionChange = 1504,
        ModRedChange = 1505,
        NpcInfoRefresh = 1506,
        CreateDynamicNpc 	= 1507,
        RemoveDynamicNpc	= 1508,
        BackToCamp = 1509,
        GoToNextRep = 1510,
        RankRequest = 1511,
        RefreshRank = 1512,
        RefreshDaily = 1513,
        FindRoad = 1514,
        FreshChallBox = 1515,
        PlayFunctionUnlock = 1516,
        LeaveRandomRep = 1517,
        /// <summary>
        /// These members carry no explicit values, so they follow on from 1517: Interaction 1518,
        /// BackMainTownClick 1519, GotoNextRepClick 1520, ShowFun 1521, FreshDaily 1522, ShowAffair
        /// 1523. Inserting a member above them shifts all six.
        /// </summary>
        Interaction, BackMainTownClick, GotoNextRepClick, ShowFun, FreshDaily, ShowAffair
    }

    /// <summary>
    /// Implicit values from 0: the three weapon styles are 0–2, Ancient 3, GodSkill 4, Enemy 5, and
    /// the enemy skill sizes 6–8.
    /// </summary>
    public enum MarkStyleType
    {
        WeaponFire = 0,
        WeaponWind,
        WeaponWater,
        Ancient,
        GodSkill,
        Enemy,
        Enemy_skill_small,
        Enemy_skill_middle,
        Enemy_skill_big
    }


    /// <summary>
    /// Medal events own the 2400 block, from 2400 to 2409.
    /// </summary>
    public enum Medal
    {
        PointBreak = 2400,
        CloakTrans = 2401,
        SetGrandBtn = 2402,
        RefreshMainPanel = 2403,
        ShowPointEnd = 2404,
        CheckCostTxtRed = 2405,
        OpenFail = 2406,
        OnEnd = 2407,
        FreshMedalPoint = 2408,
        HidePointClick = 2409
    }

    /// <summary>
    /// None is 0; the three collision shapes are 1 to 3.
    /// </summary>
    public enum ModelCollisionType
    {
        None = 0,
        Cylinder = 1,
        Cube = 2,
        Sphere = 3,
    }

    public enum MyChannelType
    {
        ChannelWorld = 1,   //世界
        ChannelTeam = 2,    //队伍
        ChannelGroup = 3,   //好友、兄弟
        ChannelRaise = 4    //招募
    }

    /// <summary>
    /// Holds string keys as constants inside a struct, so they are used through the type name and
    /// never need an instance.
    /// </summary>
    public struct OnPlayerPref
    {
        public const string music = "music";
        public const string audio = "audio";
        public const string language = "lan";
        public const string HISTORYCOUNT = "HistoryCount";  //语言频道下的历史数据字数
        public const string HISTORYMSG = "HistoryMsg";  //语言频道下的历史数据
        public const string LASTTIMElONG = "LastTime";      //最终LOG的时间
        public const string GMCOUNT = "GmHistoryCount";     //策划频道下的历史数据字数
        public const string GMTALKHISTORY = "GmHistoryMsg"; //策划频道下的历史数据
    }

    /// <summary>
    /// PVP events own the 2300 block.
    /// </summary>
    public enum PVPEvent
    {
        ScoreUpdate = 2300,
        TimeUpdate = 2301,
        PlayerDataUpdate=2302,
        AddBuffItems = 2303,
    }

    /// <summary>
    /// Layers get implicit values from Desktop 0 up to Top 9, in the order listed.
    /// </summary>
    public enum PanelLayer
    {
        Desktop = 0,    //桌面
        Window,         //主窗口
        SubWindow,      //副窗口
        SecWindow,      //第二副窗口
        AboveWindow,    //最上层窗口
        Message,        //提示
        Fixed,          //固定窗口
        Plot,           //剧情
        LowTop,         //顶层
        Top             //顶层全屏覆盖
    }

    /// <summary>
    /// Passive skill trigger points are numbered 1 to 6; 0 names none of them.
    /// </summary>
    public enum PassiveSkillEvent
    {
        SkillBegin = 1,
        SkillEnd = 2,
        SkillHitTarget = 3,
        WeaponActive = 4,
        SkillHitTargetPerHit = 5,
        UnitInited = 6,
    }



    /// <summary>
    /// Action kinds are numbered 0 to 10 without gaps, so MoveStart is the zero-initialised value.
    /// </summary>
    public enum PlayerActionType
    {
        MoveStart = 0,
        MoveEnd = 1,
        Skill = 2,
        ChangeWeapon = 3,
        HealthRecover = 4,
        OpenWidget = 5,
        Relive = 6,
        LeaveTeam = 7,
        Leave = 8,
        Mount = 9,
        Dismount = 10,
    }


    /// <summary>
    /// Player events own the 1700 block.
    /// </summary>
    public enum PlayerEvent
    {
        LevelChange = 1700,
        ExpChange = 1701,
        DeployChange = 1702,
        HorseSelectClick = 1703,
        CloakSkillSelectClick = 1704,
    }

    /// <summary>
    /// Holds string constants in a struct; the two values spell their own member names.
    /// </summary>
    public struct RadomChallPattern
    {
        public const string Single = "Single";
        public const string Team = "Team";
    }

    /// <summary>
    /// A value-type row: each copy carries its own rank, level and combat numbers, while the name
    /// string reference is shared.
    /// </summary>
    public struct RankInfo
    {
        public int rank;
        public string name;
        public int level;
        public int combat;
    }

    /// <summary>
    /// The area conditions pair a subject with a shape: Player or Unit, Circle or Rect, numbered 9
    /// to 12.
    /// </summary>
    public enum RepConditionType
    {
        KillAllMonster = 1,
        KillAllBoss = 2,
        PlayerDie = 3,
        AllTargetDie = 4,
        AnyTargetDie = 5,
        StageTimeLimit = 6,
        KillsOfAnyMonster = 7,
        KillsOfTarget = 8,
        PlayerReachCircleArea = 9,
        PlayerReachRectArea = 10,
        UnitReachCircleArea = 11,
        UnitReachRectArea = 12,
    }



    /// <summary>
    /// Modes start at 1, so a default RepMode is 0 and names no member.
    /// </summary>
    public enum RepMode
    {
        Forward = 1,
        Defend = 2,
        Time = 3,
        Guard = 4, //守护
        DefendElite = 5,
    }

    /// <summary>
    /// None is 0; each other mode names the counter or measure a star rating is judged on.
    /// </summary>
    public enum RepStarMode
    {
        None = 0,
        KillEnemyCount = 1,
        LeftHp = 2,
        HitCount = 3,
        Time = 4,
    }

    /// <summary>
    /// None is 0; the four zone event kinds are 1 to 4.
    /// </summary>
    public enum RepZoneEventType
    {
        None = 0,
        BarrierOpen = 1,
        BarrierClose = 2,
        SwitchBattleStateChange = 3,
        CameraParam = 4,
    }

    /// <summary>
    /// Scene events own the 1200 block.
    /// </summary>
    public enum SceneEvent
    {
        ChangeCameraParam = 1200,
        PlayerLoaded = 1201,
        WillHideLoading = 1202,
        MainPlayerTransformChange = 1203,
    }

    /// <summary>
    /// DragCircle is 0, so a zero-initialised mark type is DragCircle.
    /// </summary>
    public enum SkillAreaMarkType
    {
        DragCircle = 0,
        Sector = 1,
        Rect = 2,
        RectLite = 3,
    }

    /// <summary>
    /// Values start at 1, so 0 names no target group.
    /// </summary>
    public enum SkillFriendType
    {
        Self = 1,                   //自己
        Friend = 2,                 //友军
        Enemy = 3,                  //敌人
        FriendExcludeSelf = 4,      //友军但排除自己
        All = 5,                    //所有
    }

    /// <summary>
    /// Skill logic kinds are numbered 1 to 12 without gaps.
    /// </summary>
    public enum SkillLogicType
    {
        Hurt = 1,
        Dot = 2,
        Bullet = 3,
        Buff = 4,
        CreateMonster = 5,
        CreateBloodBall = 6,
        ShootBloodBall = 7,
        TriggerSkillHit = 8,
        ExtraHurt = 9,
        ConsumeBuff = 10,
        AddEnergy = 11,
        Heal = 12,
    }

    /// <summary>
    /// NearestTarget is 0, so a zero-initialised operate type is NearestTarget.
    /// </summary>
    public enum SkillOperateType
    {
        NearestTarget = 0,
        DragDir = 1,
        DragPos = 2,
        KeepDirAndPos = 3,
        MoveDir = 4,
    }

    /// <summary>
    /// Being a struct, copying a SkillParam copies its references too: m_targetList and
    /// m_targetHurtInfos still point at the same list and dictionary, so a change through one copy
    /// shows through every copy. In a zero-initialised value both collections, the unit and object
    /// references and skill are null, and every vector field holds its own default.
    /// </summary>
    public struct SkillParam
    {
        public MnVector3 tarPos;
        public MnVector3 tarDir;
        public MnVector3 skillHitPos;
        public MnVector3 skillHitDir;
        public UnitObject tarUnitObj;
        public WorldObject createObj;

        public bool lockTarget;     //释放技能锁定当前目标
        public bool resetTarget;    //使用技能时刷新目标

        /// <summary>
        /// Null until assigned; a zero-initialised struct has no list instance here.
        /// </summary>
        public List<UnitObject> m_targetList;
        /// <summary>
        /// Keyed by unit reference, so each target unit holds at most one AmountInfo entry.
        /// </summary>
        public Dictionary<UnitObject, AmountInfo> m_targetHurtInfos;
        // 派发技能数据
        public UnitSkill skill;
    }

    /// <summary>
    /// Implicit values 0 to 4 in the same order as TalentEffectType SkillCrit 4 to
    /// SkillEnergyGetPct 8, so each SkillProp value plus 4 gives the matching talent effect; for
    /// example HurtPct 2 pairs with SkillHurtPct 6.
    /// </summary>
    public enum SkillProp
    {
        Crit = 0,   //暴击
        CritHurtPct,    //暴击伤害
        HurtPct,    //伤害改变
        EnergyCostPct,  //消耗增幅
        EnergyGetPct,   //获得增幅
    }

    /// <summary>
    /// None is 0 and the scope shapes are 1 to 4.
    /// </summary>
    public enum SkillScopeType
    {
        None =	    0,
        Single =	1,
        Circle =	2,
        Sector =	3,
        Rect =	    4,
    }

    /// <summary>
    /// Skill kinds run 0 to 18 without gaps; None 0 is the zero-initialised value.
    /// </summary>
    public enum SkillType
    {
        None            = 0,
        Normal          = 1,    //普通攻击
        Weapon          = 2,    //武器技能
        Passive         = 3,    //被动技能
        GodSkill        = 4,    //神技
        Ancient         = 5,    //1阶段技能
        MonsterSkill    = 6,    //小怪技能
        MonsterSpecial  = 7,    //精英技能
        MonsterSuper    = 8,    //BOSS技能
        GodInterruptSkill = 9,  //打断技能
        ShiftSkill      = 10,   //漂移技能
        GodFinalSkill   = 11,   //神技终结技
        PetSkill        = 12,   //宠物技能
        Shapeshift      = 13,   //变身技能
        HorseNormal     = 14,   //神兽普通
        HorseDunt       = 15,   //神兽突进
        HorseSpecial    = 16,   //神兽特殊
        ChangeWeapon    = 17,   //切换武器技能
        Destroy         = 18,   //怪物破坏技能
    }

    /// <summary>
    /// Implicit values: Running 0, Victory 1, Defeat 2, Pause 3.
    /// </summary>
    public enum StageStatus
    {
        Running = 0,
        Victory,
        Defeat,
        Pause
    }

    /// <summary>
    /// Story events own the 1300 block, from 1300 to 1313.
    /// </summary>
    public enum StoryEvent
    {
        EnterRep = 1300,
        EndRep = 1301,
        StartZone = 1302,
        StopZone = 1303,
        StartQuest = 1304,
        EndQuest = 1305,
        StartPlayStory = 1306,
        PrePlayStoryOver = 1307,
        PlayStoryOver = 1308,
        StoryOption = 1309,
        NoStoryToPlay = 1310,
        StartChapter = 1311,
        EndChapter = 1312,
        BeforeEnterRep = 1313,
    }

    /// <summary>
    /// Skill effects use 1 to 13 and then jump to 21, and buff effects start at 31, so 14–20 and
    /// 22–30 name no member.
    /// </summary>
    public enum TalentEffectType
    {
        None = 0,
        AdditiveSkill = 1,
        AdditiveSkillHit = 2,
        AdditiveSkillEffect = 3,
        SkillCrit = 4,
        SkillCritHurtPct = 5,
        SkillHurtPct = 6,
        SkillEnergyCostPct = 7,
        SkillEnergyGetPct = 8,
        NormalSkillSpeed = 9,
        WeaponSkillSpeed = 10,
        SkillDetectNum = 11,
        SkillEffectParam = 12,
        SkillBuffAdditiveHurt = 13,
        SkillHitRange = 21,

        // buff
        BuffProp = 31,
        BuffInitMultiNum = 32,
        BuffMaxMultiNum = 33,
        BuffTotalTime = 34,
        BuffPeriodTime = 35,
    }

    /// <summary>
    /// Values start at 1, so 0 names no talent size.
    /// </summary>
    public enum TalentType
    {
        Small = 1,
        Big = 2,
    }

    /// <summary>
    /// Task events own the 1400 block, from 1400 to 1409.
    /// </summary>
    public enum TaskEvent
    {
        RefreshTaskInfo = 1400,
        SetRedPoint = 1401,
        CloseMainTask = 1402,
        SetEscUi = 1403,
        SetAwardBtn = 1404,
        ShowTranTask = 1405,
        RefreshMap = 1406,
        CreateQuestNpc = 1407,
        RemoveQuestNpc = 1408,
        TimeDragonBtn = 1409,
    }

    /// <summary>
    /// Implicit values: None 0, Join 1, Quit 2, Kick 3, NewLeader 4, ChangeDouble 5.
    /// </summary>
    public enum TeamInfo
    {
        None = 0,
        Join,
        Quit,
        Kick,
        NewLeader,
        ChangeDouble,
    }

    /// <summary>
    /// Being a struct, copies share the same TeamHumans list instance, and a zero-initialised value
    /// has that list and both name strings set to null.
    /// </summary>
    public struct TeamList
    {
        public int TeamID;              //队伍ID
        public bool HasLock;            //判断是否上锁（开本除外）
        public List<msg.DHuman> TeamHumans;    //队伍成员
        public string TeamName;         //队伍名
        public string TeamLeaderName;   //队长名
        public int AllReDouble;         //翻倍特技
        public TeamListState TeamState; //队伍状态
    }

    /// <summary>
    /// Implicit values: CanJoin 0, Challenging 1, Full 2.
    /// </summary>
    public enum TeamListState
    {
        CanJoin = 0,    //可加入
        Challenging,    //挑战中
        Full            //满员
    }

    /// <summary>
    /// Implicit values: DisReady 1, Ready 2, ToReady 3, ToDisReady 4; a zero-initialised value is 0
    /// and names no state.
    /// </summary>
    public enum TeamModelState
    {
        DisReady = 1,   //默认状态
        Ready,          //准备状态
        ToReady,        //request ready
        ToDisReady,     //request disready
    }

    /// <summary>
    /// Values start at 1, so 0 names no transport kind.
    /// </summary>
    public enum TransportType
    {
        MainTask = 1,
        RandomRep = 2,
        Chall = 3,          //npcValue2: the EMod of the fight it leads to
        SailingBoat = 4,    //npcValue2: the public scenes it sails to
        Town = 5,           //to the towns (TransportPanel)
    }

    public enum TriggerZoneType
	{
        Immediately = 0,    //玩家进入区域时立即触发zoneEvents
        Trigger = 1,        //被trigger命令主动触发zoneEvents
        Clean = 2,          //地图加载初始便先执行cleanEvents
        CleanAndTrigger = 3 //有点类似amount，被trigger命令触发时，先执行cleanEvents，再执行zoneEvents
	}

    /// <summary>
    /// UI lifecycle events start the 1000 block, the lowest event block shown.
    /// </summary>
    public enum UIEvent
    {
        OnShow = 1000,
        OnHide = 1001,
        OnInit = 1002,
        OnDeInit = 1003,
    }

    /// <summary>
    /// None is 0; the panel kinds are 1 to 5.
    /// </summary>
    public enum UiPanel
    {
        None = 0,
        Medal = 1,
        Equip = 2,
        Weapon = 3,
        Horse = 4,
        StrongBuy = 5
    }


    /// <summary>
    /// Each member is a bit index, not a mask: the test is val &amp; (1 &lt;&lt; key). Indices run
    /// without gaps from 0 to 15, so the explicit 6 on NotCtrlMove repeats the implicit value and
    /// Confusion is bit 15, mask 32768.
    /// </summary>
    public enum UnitStateKey
    {
        Move = 0,               //01位，运动: !!(val & (1<<0))
        Attack,                 //01位，攻击: !!(val & (1<<1))
        NormalAttack,           //01位，攻击: !!(val & (1<<2))
        MoveAttack,             //01位，攻击: !!(val & (1<<3))
        SkillCasting,           //01位，施法: !!(val & (1<<4))
        Death,                  //01位，死亡: !!(val & (1<<5))


        NotCtrlMove = 6,        //01位，非主观移动
        God,                    //01位，无敌状态
        Stun,                   //01位，眩晕状态
        ChangeWeapon,           //01位，即将切换武器状态
        Spasticity,             //01位，进入刺击技能状态
        Godhood,                //01位，进入神状态
        Ride,                   //01位，上坐骑
        Bati,                   // 踢马
        Shapeshift,	            //01位，变身 
        Confusion,	            //03位，混乱移动 
    }

    /// <summary>
    /// Values start at 1 and count up: Near 1, Medium 2, Far 3.
    /// </summary>
    public enum WeaponType
    {
        Near = 1,
        Medium,
        Far
    }

    /// <summary>
    /// Only OpenPanel is numbered, so the rest follow implicitly from 2101 to 2106,
    /// OnSagecraftHoleSelected being 2106.
    /// </summary>
    public enum WeaponsEvent
    {
        OpenPanel = 2100,
        OnWeaponsChange,
        OnWeaponsUpdate,
        OnWeaponsSagecraftItemSelected,
        OnWeaponsAdvStarChange,
        OnBattleWeaponsChange,
        OnSagecraftHoleSelected,
    }

    /// <summary>
    /// Values start at 1: Single 1, Multi 2.
    /// </summary>
    public enum WeaponsHitNumType
    {
        Single = 1,
        Multi,
    }
}
