using msg;

namespace SoltaDor
{
    /// <summary>
    /// Input of ChangeProbResultPanel: the refine reply, the bonus prop given up, and the refined
    /// item's sn.
    /// </summary>
    public class EquipRefineShowData
    {
        public SCEquipRefine resp;
        public DPropValue selectProp;
        public int itemSn;

        public EquipRefineShowData(SCEquipRefine resp, DPropValue selectProp, int itemSn)
        {
            this.resp = resp;
            this.selectProp = selectProp;
            this.itemSn = itemSn;
        }
    }
}
