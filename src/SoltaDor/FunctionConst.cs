using UnityEngine;

namespace SoltaDor
{
/// <summary>
/// 功能模块常数//服务器是从1开始的，本地从0开始，服务器一定要注意严格保证功能ID
/// </summary>
public class FunctionConst
{
    /// <summary>
    /// Display targets and positions both use the values 1 and 2. A value alone does not tell which
    /// kind it is.
    /// </summary>
    public const int FunShowInUI= 1;//功能列表显示在UI面板上
    public const int FunShowInNPC= 2;//功能列表显示在NPC头顶

    public const int FunPositionBottom= 1;//功能位置在UI底部
    public const int FunPositionRight= 2;//功能位置在UI右侧

    /// <summary>
    /// Ids have gaps after 6 and between 15 and 102. They must match the server's ids exactly.
    /// </summary>
    public const int FunctionTypeEquip      = 1;//装备龙装
    public const int FunctionTypeWeapons    = 2;//武器
    public const int FunctionTypeRandRep    = 3; // Q版副本
    public const int FunctionTypeHorse      = 4; // 坐骑
    public const int FunctionTypeCloak      = 5; // 披风
    public const int FunctionTypeSkill      = 6; // 技能

	public const int FunctionTypeDayLottery = 10; // 抽奖
    public const int FunctionTypeWeekLottery = 11; // 周抽奖
	public const int FunctionTypeFashion    = 12; // 时装

	/// <summary>
	/// These two share a comment but are separate ids.
	/// </summary>
	public const int FunctionTypeDeploy = 13; // 部署
	public const int FunctionTypeDeployAssist = 14; // 部署
	public const int FunctionTypeChallenge= 15; // 挑战
    public const int FunctionTypeAncient  = 102; // 锻造
    public const int FunctionTypeTeam     = 106; // 组队
    public const int FunctionTypeSetupWeapon = 108; // 武装
    public const int FunctionTypeSinglePVP = 109; // 单挑
}
}
