namespace SoltaDor
{
    /// <summary>
    /// SysMsg ids of the team list row labels (TeamItem).
    /// </summary>
    public enum SContent
    {
        SC_JOIN = 15030,         //加入
        SC_FULL = 15031,         //已满
        SC_ISIN = 15032,         //已在队伍中
        SC_CHALLANGING = 15033,  //挑战中
    }
}
