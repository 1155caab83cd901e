namespace SoltaDor
{
    /// <summary>
    /// Event ids for horse, lottery, task and bag messages sent through Messenger.
    /// A member that is the same event as a code of an EnumV2 event enum (raised or heard
    /// elsewhere by that code) takes that code; the others start at 52000,
    /// clear of those codes and of MsgHandler's 100000 and up.
    /// </summary>
    public static class EventName
    {
        public const int BagChange = (int)EquipEvent.EquipBagUpdate;
        public const int BattleFinished = 52002;
        public const int CarveTask = 52003;
        public const int ClosePanel = 52004;
        public const int CreateDayLotteryAward = 52005;
        public const int CurDeployChange = (int)PlayerEvent.DeployChange;
        public const int CurShowHorse = (int)HorseEvents.ChangeShowHorse;
        public const int DrawInfoUpdated = 52008;
        public const int EquipInfo = (int)HorseEvents.HorseEquipChange;
        public const int FreshDaily = 52010;
        public const int HorseInfo = (int)HorseEvents.HorseInfoChange;
        public const int HorseInfoChange = (int)HorseEvents.HorseInfoChange;
        public const int HorseRide = (int)HorseEvents.HorseRideChange;
        public const int HorseTrainSuc = 52014;
        // Raised when the quest list comes in while in town; TaskModule.ShowTask hears it as TaskChange.
        public const int LoadShow = TaskChange;
        public const int MedalInfoChange = 52016;
        public const int ModRedChange = (int)MainTownEvent.ModRedChange;
        public const int MoneyChange = (int)MainTownEvent.MoneyChange;
        public const int NpcTrans = 52019;
        public const int OnHorseEquipUpgradeClose = 52020;
        public const int OnHorseEquipUpgradeSelected = (int)HorseEvents.HorseEquipSelectedChange;
        public const int OnPlayerInteract = 52022;
        public const int OpenTimeDragon = 52023;
        public const int PanelShow = PBEvent.PanelShow;
        public const int PlayFunctionUnlock = (int)MainTownEvent.PlayFunctionUnlock;
        public const int PlayerExpChange = (int)PlayerEvent.ExpChange;
        public const int PlayerLevelChange = (int)PlayerEvent.LevelChange;
        public const int PropInfoChange = (int)MainTownEvent.PropInfoChange;
        public const int ReMoveAwards = 52029;
        public const int RefreshChatQuick = 52030;
        // The town's exit button logs out the way the settings window does: the reload to the login window.
        public const int SceenTransfer = (int)MsgError.EventClearScene;
        public const int SelectGotoNextRep = (int)BattleLogicEvent.SelectGotoNextRep;
        public const int SetBranchNpc = 52033;
        public const int ShowBranchNpcTask = 52034;
        public const int SingleHorseInfo = (int)HorseEvents.SingleHorseChange;
        public const int StoryOver = (int)StoryEvent.PlayStoryOver;
        public const int TaskChange = 52037;
        public const int TaskIdToBehavior = 52038;
        public const int TaskIdToExecute = 52039;
        public const int TeamHurtChange = (int)MyTeam.TeamHurtChange;
        public const int TimeEndStayMap = 52041;
        public const int UpdateMainTaskID = 52042;
        public const int UpdatePlayerAttr = 52043;
        public const int Update_Horse_Point = 52044;
        public const int WeaponsChange = (int)WeaponsEvent.OnWeaponsChange;
        public const int WeekBox = 52046;
        public const int WeekBtnEnable = 52047;
        public const int WeekLottery = 52048;
        public const int WeekLotteryBoom = 52049;
        public const int WeekLotteryInfo = 52050;
        public const int WeekLotteryRank = 52051;
        public const int WeekOpenBox = 52052;
    }
}
