namespace SoltaDor
{
    /// <summary>
    /// Unit movement events that UnitMove broadcasts (BattleLogicEvent codes), and the end of the
    /// rank show (from 54801).
    /// </summary>
    public enum GameEvent
    {
        UNIT_MOVE_START = (int)BattleLogicEvent.UnitMoveStart,
        UNIT_MOVING = (int)BattleLogicEvent.UnitMove,
        UNIT_MOVE_STOP = (int)BattleLogicEvent.UnitMoveStop,
        UNIT_MOVE_DIR_CHANGE = (int)BattleLogicEvent.UnitMoveDirChange,
        SHOW_RANK_END = 54801,
    }
}
