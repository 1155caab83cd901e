/*
 * Integer codes for floating combat text: enemy-side states 1–4, self-side states 51–54, and
 * damage or heal kinds 5–7.
 */
namespace SoltaDor
{
/// <summary>
/// 飘字
/// </summary>
public class BattleFlyTextConst
{
    public const int EnemyCrit = 1;
    public const int EnemyGod  = 2;
    public const int EnemyNotMatch  = 3;
    public const int EnemyInterrupt = 4;

    public const int SelfCrit = 51;
    public const int SelfGod = 52;
    public const int SelfNotMatch = 53;
    public const int SelfInterrupt = 54;

    // 伤害
    public const int NormalHurt = 5;
    public const int CirtHurt   = 6;
    public const int Recovery   = 7;
}
}
