using UnityEngine;

namespace SoltaDor
{
/// <summary>
/// 场景常数表
/// </summary>
public class SenceConst
{
    /// <summary>
    /// The role-creation scene number 9999 is kept far away from the main town's 1000.
    /// </summary>
    public const int CreateRoleSence = 9999;//创建角色场景编号
    public const int MainTownSence = 1000; // 主城场景编号
}
}
