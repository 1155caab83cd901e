namespace SoltaDor
{
    /// <summary>
    /// ConfFunction entries the main town looks up: Func is the ConfFunction.type of a button in
    /// the function lists; the others are function sns (the msg.EMod of the function).
    /// </summary>
    public enum eFunEntranceType
    {
        Func = 1,
        DayLottery = msg.EMod.ModLotteryDaily,
        WeekLottery = msg.EMod.ModLotteryWeekend,
        RankPanel = msg.EMod.ModRank,
        EquipShop = msg.EMod.ModEquipShop,
    }

    /// <summary>
    /// ConfFunction.positonType: which function list of the main town holds the button.
    /// </summary>
    public enum eFunEntrancePos
    {
        Bottom = 1,
        Right = 2,
    }
}
