namespace SoltaDor
{
    /// <summary>
    /// Bullet, dot and item events of the battle logic (BattleLogicEvent codes).
    /// </summary>
    public enum MWEventID
    {
        BulletLeaveStage = (int)BattleLogicEvent.BulletBomb,
        DotStart = (int)BattleLogicEvent.UnitCreateSkillHit,
        UnitPickUpItem = (int)BattleLogicEvent.PickUpItem,
    }
}
