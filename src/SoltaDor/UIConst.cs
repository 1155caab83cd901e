using UnityEngine;

namespace SoltaDor
{
/// <summary>
/// 面板常量
/// </summary>
public class UIConst
{
    /// <summary>
    /// With a step of 2 and a ceiling of 100, one module fits 50 sorting levels.
    /// </summary>
    public const int SortingSpace = 2;    // 模块里面层级相差
    public const int MaxSortingOrder = 100; // 模块最大层级
}
}
