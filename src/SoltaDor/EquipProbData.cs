using msg;

namespace SoltaDor
{
    /// <summary>
    /// One row of a property list (EquipProb): the property, null for an empty slot, and the item
    /// it belongs to (0 when none).
    /// </summary>
    public class EquipProbData
    {
        public DPropValue prop;
        public int itemSn;

        public EquipProbData(DPropValue prop, int itemSn)
        {
            this.prop = prop;
            this.itemSn = itemSn;
        }
    }
}
