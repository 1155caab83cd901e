namespace SoltaDor
{
/// <summary>
/// 对应Unity的Layer
/// </summary>
public class GameLayerMask
{
    /// <summary>
    /// ui界面
    /// </summary>
    public const string UI = "UI";
    /// <summary>
    /// 地板层
    /// </summary>
    public const string Ground = "Ground";

    /// <summary>
    /// 道具层
    /// </summary>
    public const string Item = "Item";
    /// <summary>
    /// 特效层
    /// </summary>
    public const string Effect = "Effect";
    /// <summary>
    /// 角色层
    /// </summary>
    public const string Player = "Player";
    /// <summary>
    /// 怪物层
    /// </summary>
    public const string Monster = "Monster";
    /// <summary>
    /// 场景层
    /// </summary>
    public const string Scene = "Scene";
    /// <summary>
    /// UI Panel 3D 层
    /// </summary>
    public const string UI3D = "UI3D";
    //不响应地面点击层
    public const string NotRenderGround = "NotRenderGround";
    /// <summary>
    /// UI Panel Effect 层
    /// </summary>
    public const string UIEffect = "UIEffect";
}
}
