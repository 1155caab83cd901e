namespace SoltaDor
{
    /// <summary>
    /// Messenger ids of the box award window: each is the code of the same event in an EnumV2
    /// event enum or EventName, so the views that hear that code refresh.
    /// </summary>
    public static class MsgIdConst
    {
        public const int LOTTERY_SHOW_BTN = (int)LotteryEvents.ShowAwardBtn;
        public const int LOTTERY_REFRESH = EventName.WeekLotteryInfo;
        public const int REFRESH_CHALLANGE_REWARD_ITEM = (int)Challenge.FreshAward;
        public const int HORSEEQUIP_ALLEQUIP = (int)HorseEvents.HorseEquipChange;
    }
}
