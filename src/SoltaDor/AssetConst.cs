/*
 * Maps UI asset names to the bundle that holds them, and picks an HP bar prefab name from a size
 * code. Every Bundle constant here holds the same bundle name, so all the listed panels load from
 * one bundle.
 */
namespace SoltaDor
{
/// <summary>
/// 资产加载名称
/// </summary>
public static class AssetConst
{
    public const string BundleCanvasStage               = "panel.bundle";
    public const string BundleUnitHpBar                 = "panel.bundle";
    public const string BundleStageHurtText             = "panel.bundle";
    public const string BundleMainTown                  = "panel.bundle";
    public const string BundleStory                     = "panel.bundle";

    public const  string CanvasStage                    = "CanvasStage"     ;
    public const  string UnitHpBarS                    = "UnitHpBarS"    ;
    public const  string UnitHpBarM                    = "UnitHpBarM"    ;
    public const  string UnitHpBarL                    = "UnitHpBarL"    ;
    public const  string UnitHpBarXL                    = "UnitHpBarXL";
    public const  string StageHurtText                  = "StageHurtText"   ;
    public const string NPCInfo                         = "NPCInfo"         ;
    public const string StagePlayerInfo                 = "StagePlayerInfo" ;
    public const string StoryBubble                     = "StoryBubble"     ;
    public const string HurtNumTips                     = "HurtNumTips"     ;
    public const string HorseItemInfo                   = "HorseItemInfo"   ;
    /// <summary>
    /// The value is "Enemy", not the constant's own name as with the others above.
    /// </summary>
    public const string EnemyAI                 = "Enemy"   ;

    public static string GetUnitHpBarName(string size)
    {
        // Matching is exact and case-sensitive: "S", "M", "L" and "XL" map to their own prefab.
        // Any other string falls to the large bar, including null, "s" and "XXL", so a caller
        // always gets a usable name.
        switch (size)
        {
            case "S":
                return UnitHpBarS;
            case "M":
                return UnitHpBarM;
            case "L":
                return UnitHpBarL;
            case "XL":
                return UnitHpBarXL;
            default:
                return UnitHpBarL;
        }
    }
}
}
