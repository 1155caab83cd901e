using UnityEngine;

namespace SoltaDor
{
/// <summary>
/// 任务提交类型
/// </summary>
public class TaskFinishType
{
    /// <summary>
    /// Finish types are numbered from 1, separately from TaskType ids.
    /// </summary>
    public const int RepTask   = 1;     // 副本任务
    public const int TransferTask = 2;  // 传送任务
    public const int TimeDragon = 3;    // 时空龙任务
}
}
