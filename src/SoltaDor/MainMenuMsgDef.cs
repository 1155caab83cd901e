namespace SoltaDor
{
    /// <summary>
    /// Equipment window events. Members that are EquipEvent codes take that code; the rest start
    /// at 54701.
    /// </summary>
    public enum MainMenuMsgDef
    {
        EquipAddItemToStrg = EquipEvent.EquipAddToStrengthen,
        EquipRefreshBody = EquipEvent.EquipBodyUpdate,
        NotifyShowEquip = EquipEvent.ShowEquip,
        EquipStrengthenSuccess = 54701,
        EquipTransStart = 54702,
        EquipTransEnd = 54703,
    }
}
