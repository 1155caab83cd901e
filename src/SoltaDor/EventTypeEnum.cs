namespace SoltaDor
{
    /// <summary>
    /// Events of the daily-event and equipment modules; Bind gives the Messenger id. Members that
    /// are codes of an EnumV2 event enum take that code; the rest start at 55101.
    /// </summary>
    public enum EventTypeEnum
    {
        HIDE_LOADINGPANEL = SceneEvent.WillHideLoading,
        // Opens the dialog of the NPC the player walked to (MainTownCtrl.OnInteractionClick).
        OpenNpcDialog = MainTownEvent.Interaction,
        PauseGetEquip = EquipEvent.PauseShowEquip,
        SCEquipUpdate = EquipEvent.StartShowEquip,
        NpcOutSideFind = 55101,
        GetPlayerUpLv = 55102,
        JumpScence = 55103,
    }

    public static class EventTypeEnumExtension
    {
        public static int Bind(this EventTypeEnum eventType)
        {
            return (int)eventType;
        }
    }
}
