namespace SoltaDor
{
    /// <summary>
    /// Event ids for horse, lottery, task and bag messages sent through Messenger. Values start at 52000,
    /// clear of the raw ids and the event enums in EnumV2 (below 13000) and of MsgHandler's
    /// 100000 and up.
    /// </summary>
    public static class EventName
    {
        public const int BagChange = 52001;
        public const int BattleFinished = 52002;
        public const int CarveTask = 52003;
        public const int ClosePanel = 52004;
        public const int CreateDayLotteryAward = 52005;
        public const int CurDeployChange = 52006;
        public const int CurShowHorse = 52007;
        public const int DrawInfoUpdated = 52008;
        public const int EquipInfo = 52009;
        public const int FreshDaily = 52010;
        public const int HorseInfo = 52011;
        public const int HorseInfoChange = 52012;
        public const int HorseRide = 52013;
        public const int HorseTrainSuc = 52014;
        public const int LoadShow = 52015;
        public const int MedalInfoChange = 52016;
        public const int ModRedChange = 52017;
        public const int MoneyChange = 52018;
        public const int NpcTrans = 52019;
        public const int OnHorseEquipUpgradeClose = 52020;
        public const int OnHorseEquipUpgradeSelected = 52021;
        public const int OnPlayerInteract = 52022;
        public const int OpenTimeDragon = 52023;
        public const int PanelShow = 52024;
        public const int PlayFunctionUnlock = 52025;
        public const int PlayerExpChange = 52026;
        public const int PlayerLevelChange = 52027;
        public const int PropInfoChange = 52028;
        public const int ReMoveAwards = 52029;
        public const int RefreshChatQuick = 52030;
        public const int SceenTransfer = 52031;
        public const int SelectGotoNextRep = 52032;
        public const int SetBranchNpc = 52033;
        public const int ShowBranchNpcTask = 52034;
        public const int SingleHorseInfo = 52035;
        public const int StoryOver = 52036;
        public const int TaskChange = 52037;
        public const int TaskIdToBehavior = 52038;
        public const int TaskIdToExecute = 52039;
        public const int TeamHurtChange = 52040;
        public const int TimeEndStayMap = 52041;
        public const int UpdateMainTaskID = 52042;
        public const int UpdatePlayerAttr = 52043;
        public const int Update_Horse_Point = 52044;
        public const int WeaponsChange = 52045;
        public const int WeekBox = 52046;
        public const int WeekBtnEnable = 52047;
        public const int WeekLottery = 52048;
        public const int WeekLotteryBoom = 52049;
        public const int WeekLotteryInfo = 52050;
        public const int WeekLotteryRank = 52051;
        public const int WeekOpenBox = 52052;
    }
}
