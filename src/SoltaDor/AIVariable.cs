/*
 * String keys for AI variables: search range, target distance and enemy unit.
 */
namespace SoltaDor
{
public class AIVariable
{
    public const string searchRange = "searchRange";

    public const string distWithTarget = "distWithTarget";

    public const string enemyUnit = "enemyUnit";
}
}
