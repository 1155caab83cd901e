using UnityEngine;

namespace SoltaDor
{
/// <summary>
/// Keys for values saved on the device. Renaming a string orphans anything already saved under the
/// old key. Most tracked values have an Init key and a Final key. When adding or renaming one, keep
/// both names of the pair in step so they stay matched.
/// </summary>
public class PlayerDataConst
{
    /// <summary>
    /// 登录过的账号
    /// </summary>
    public const string PreUserAccount = "PreUserAccount";
    /// <summary>
    /// 最后一次登录 是否已google账号
    /// </summary>
    public const string IsLoginWithGoogle = "IsLoginWithGoogle";

    /// <summary>
    /// 是否已经播放过cg
    /// </summary>
    public const string IsCGPlayed = "IsCGPlayed";

    // 本地保存临时数据
    /// <summary>
    /// 本地存储随机副本初始房间id
    /// </summary>
    public const string PlayerRandomRepInitRoomIdx = "PlayerRandomRepInitRoomIdx";
    /// <summary>
    /// 本地存储变身体力初始值
    /// </summary>
    public const string PlayerShapeshiftInitEnergy = "PlayerShapeshiftInitEnergy";
    /// <summary>
    /// 本地存储变身体力最终值
    /// </summary>
    public const string PlayerShapeshiftFinalEnergy = "PlayerShapeshiftFinalEnergy";
    /// <summary>
    /// 本地存储冲锋体力初始值
    /// </summary>
    public const string PlayerHorseDuntInitEnergy = "PlayerHorseDuntInitEnergy";
    /// <summary>
    /// 本地存储冲锋体力最终值
    /// </summary>
    public const string PlayerHorseDuntFinalEnergy = "PlayerHorseDuntFinalEnergy";
    /// <summary>
    /// 本地存储坐骑特殊技能释放初始索引
    /// </summary>
    public const string PlayerHorseSpecialSkillInitIndex = "PlayerHorseSpecialSkillInitIndex";
    /// <summary>
    /// 本地存储坐骑特殊技能释放最终索引
    /// </summary>
    public const string PlayerHorseSpecialSkillFinalIndex = "PlayerHorseSpecialSkillFinalIndex";
    /// <summary>
    /// 本地存储古龙体力初始值
    /// </summary>
    public const string PlayerAncientInitEnergy = "PlayerAncientInitEnergy";
    /// <summary>
    /// 本地存储古龙体力最终值
    /// </summary>
    public const string PlayerAncientFinalEnergy = "PlayerAncientFinalEnergy";

    /// <summary>
    /// 存储生命初始值
    /// </summary>
    public const string PlayerHealthInitNum = "PlayerHealthInitNum";

    /// <summary>
    /// 存储生命最终值
    /// </summary>
    public const string PlayerHealthFinalNum = "PlayerHealthFinalNum";
}
}
