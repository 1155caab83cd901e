namespace SoltaDor
{
    /// <summary>
    /// Events of the rep logic and the medal window. Members that are codes of an EnumV2 event
    /// enum take that code; the rest start at 54101.
    /// </summary>
    public static class MessageName
    {
        public const int RemoveUnit = (int)BattleLogicEvent.UnitDie;
        public const int MessageSceneRepZoneTrigger = (int)BattleLogicEvent.RepZoneTrigger;
        public const int RoleChangeMoney = (int)MainTownEvent.MoneyChange;
        public const int CLoakChange = (int)Medal.CloakTrans;
        public const int UpGrand = (int)Medal.SetGrandBtn;
        // CloakGetCtrl broadcasts 2403 for the same refresh.
        public const int OnPlayIng = (int)Medal.RefreshMainPanel;
        public const int MessageSceneRepFightStart = 54101;
        public const int OnGetPointStop = 54102;
        public const int BlastOutput = 54103;
    }
}
