namespace SoltaDor
{
/// <summary>
/// 坐骑常量
/// </summary>
public class HorseConst
{
    /// <summary>
    /// This is the starting id of the horse ball range, so the first one is 13001.
    /// </summary>
    public const int HorseBallStartID = 13001;
}
}
