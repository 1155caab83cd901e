namespace SoltaDor
{
    /// <summary>
    /// Battle event codes as the rep checks and the PvP logic name them (the BattleLogicEvent and
    /// PVPEvent codes), and the team bundle ids they compare against.
    /// </summary>
    public static class Protocol
    {
        public const int E_MESSENGER_UNIT_MOVE = (int)BattleLogicEvent.UnitMove;
        public const int E_MESSENGER_UNIT_DIE = (int)BattleLogicEvent.UnitDie;
        public const int E_MESSENGER_UNIT_REVIVE = (int)BattleLogicEvent.UnitRevive;
        public const int E_MESSENGER_PVP_COUNT = (int)PVPEvent.ScoreUpdate;
        public const int E_MESSENGER_PVP_TIME = (int)PVPEvent.TimeUpdate;
        public const int E_MESSENGER_BATTLEFIELD_KILL = (int)PVPEvent.PlayerDataUpdate;
        public const int E_MESSENGER_BUFF_ITEMS_DIST = (int)PVPEvent.AddBuffItems;

        /// <summary>Monsters of a rep (StageHelper.GetTeamBundleIdForPvE of an enemy).</summary>
        public const int BUNDLEID_ENEMY = BattleConst.TeamIdForEnemy;
        /// <summary>The opponents' side in a camp battlefield (BattleLogicModule creates them with 2): their deaths score for the player.</summary>
        public const int BUNDLEID_BATTLEFIELD_ONE = (int)Setting.TeamType.Blue;
    }
}
