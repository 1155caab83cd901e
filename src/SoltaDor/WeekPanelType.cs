namespace SoltaDor
{
    /// <summary>
    /// Pages of the weekend lottery; the value indexes WeekLotteryPanel.m_typePanel.
    /// </summary>
    public enum WeekPanelType
    {
        Main = 0,
        Award = 1,
        Rank = 2,
    }
}
