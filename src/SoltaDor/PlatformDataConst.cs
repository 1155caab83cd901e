using UnityEngine;

namespace SoltaDor
{
/// <summary>
/// PlayerPrefab对应的Const
/// </summary>
public class PlatformDataConst
{
    /// <summary>
    /// 资源版本号
    /// </summary>
    public const string ResVersion           = "ResVersion"         ;
    /// <summary>
    /// 设备唯一ID
    /// </summary>
    public const string DeviceUniqueIdentifier = "DeviceUniqueIdentifier";
}
}
