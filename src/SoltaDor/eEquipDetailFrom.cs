namespace SoltaDor
{
    /// <summary>
    /// EquipShowData.type: where EquipDetailPanel was opened from. Bag items are compared with the
    /// worn piece of their part; the others show a single tip.
    /// </summary>
    public enum eEquipDetailFrom
    {
        Bag = 0,            // 背包
        Body = 1,           // 身上
        SelectEquip = 2,    // 强化材料选择
        StrongView = 3,     // 强化预览
    }
}
