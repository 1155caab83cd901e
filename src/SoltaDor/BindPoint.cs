namespace SoltaDor
{
/// <summary>
/// 龙装挂点 0为左边，1为右边
/// </summary>
public class BindPoint
{
    /// <summary>
    /// Only the seat name lacks the t_ prefix the other points use.
    /// </summary>
    public const string HorseSeat = "Seat"; // 坐骑座位
    public const string Head = "t_head"; // 头挂点
    public const string Mouth = "t_mouth"; // 嘴挂点
    public const string Info = "t_info"; //信息挂点
}
}
