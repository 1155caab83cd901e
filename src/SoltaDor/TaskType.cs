using UnityEngine;

namespace SoltaDor
{
/// <summary>
/// 任务类型
/// </summary>
public class TaskType
{
    /// <summary>
    /// Task type ids start at 1, and no type uses zero.
    /// </summary>
    public const int     MainTask   = 1;  // 主线任务
    public const int     BranthTask = 2;  // 支线任务
}
}
