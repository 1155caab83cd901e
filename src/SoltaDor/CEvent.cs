namespace SoltaDor
{
    /// <summary>
    /// Events the town module listens to or sends. Members that are codes of an EnumV2 event enum
    /// take that code; the rest start at 54201.
    /// </summary>
    public static class CEvent
    {
        public const int MainTown_NpcCreate = (int)MainTownEvent.CreateDynamicNpc;
        public const int MainTown_NpcRemove = (int)MainTownEvent.RemoveDynamicNpc;
        public const int RoleUpLevelEffect = (int)PlayerEvent.LevelChange;
        public const int OnPanelHide = PBEvent.PanelHide;
        public const int AttrChanged = (int)MainTownEvent.PropInfoChange;
        public const int PlayerTask_BreakTask = 54201;
    }
}
