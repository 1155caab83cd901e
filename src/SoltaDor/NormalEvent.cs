namespace SoltaDor
{
    /// <summary>
    /// The daily lottery button was clicked (LotteryEvents.DayButtonClick).
    /// </summary>
    public static class NormalEvent
    {
        public const int DayLotteryBtnClick = (int)LotteryEvents.DayButtonClick;
    }
}
