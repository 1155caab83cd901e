namespace SoltaDor
{
    /// <summary>
    /// Unit movement events that UnitMove broadcasts (BattleLogicEvent codes), and the end of the
    /// rank show (from 54801).
    /// </summary>
    public enum GameEvent
    {
        UNIT_MOVE_START = BattleLogicEvent.UnitMoveStart,
        UNIT_MOVING = BattleLogicEvent.UnitMove,
        UNIT_MOVE_STOP = BattleLogicEvent.UnitMoveStop,
        UNIT_MOVE_DIR_CHANGE = BattleLogicEvent.UnitMoveDirChange,
        SHOW_RANK_END = 54801,
    }
}
