namespace SoltaDor
{
    /// <summary>
    /// Bullet, dot and item events of the battle logic (BattleLogicEvent codes).
    /// </summary>
    public enum MWEventID
    {
        BulletLeaveStage = BattleLogicEvent.BulletBomb,
        DotStart = BattleLogicEvent.UnitCreateSkillHit,
        UnitPickUpItem = BattleLogicEvent.PickUpItem,
    }
}
