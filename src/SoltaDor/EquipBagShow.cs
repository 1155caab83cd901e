namespace SoltaDor
{
    /// <summary>
    /// EquipShowData.type as EquipItem reads it: Strength marks the strengthen candidates of
    /// SelectEquipCtrl, which show only the strengthen hint (same value as
    /// eEquipDetailFrom.SelectEquip).
    /// </summary>
    public enum EquipBagShow
    {
        Bag = 0,
        Strength = 2,
    }
}
