namespace SoltaDor
{
    /// <summary>
    /// Team bundle ids of the two sides of a rep: CampB is the monsters' side
    /// (BattleConst.TeamIdForEnemy).
    /// </summary>
    public enum CampType
    {
        CampB = BattleConst.TeamIdForEnemy,
    }
}
