namespace SoltaDor
{
    /// <summary>
    /// Battle events as the PvP presentation names them (BattleLogicEvent codes).
    /// </summary>
    public static class LegendEvent
    {
        public const int UnitDie = (int)BattleLogicEvent.UnitDie;
        public const int UnitRevive = (int)BattleLogicEvent.UnitRevive;
        public const int SceneStateChange = (int)BattleLogicEvent.StageStatusChange;
    }
}
