/*
 * A pickup lying in the world: Init loads its item config by sn. PickUp announces the pickup,
 * applies each configured buff to the picking unit with no source and removes the item.
 */
namespace SoltaDor
{
    using scg = global::System.Collections.Generic;
    using XLua;
    public class ItemObject : WorldObject
    {
        private ConfItem m_cfgItem;

        /// <summary>
        /// Squared so it can be compared with squared distances without a square root.
        /// </summary>
        public const int PickUpSqrDist = 200 * 200;

        public ItemObject()
        {
            m_type = BattleObjectType.Item;
            IgnoreCollision = true;
        }

        public void Init(int itemSn)
        {
            ApplyObjectId();

            m_cfgItem = ConfItem.Get(itemSn);
        }

        public ConfItem CfgItem
        {
            get
            {
                return m_cfgItem;
            }
        }

        /// <summary>
        /// The broadcast goes out before buffs are added and the item leaves the stage.
        /// </summary>
        public void PickUp(UnitObject unitObj)
        {
            Messenger<long, ItemObject>.Broadcast((int)MWEventID.UnitPickUpItem, unitObj.ID, this);

            if (m_cfgItem.buffList.Length > 0)
            {
                foreach (int buff in m_cfgItem.buffList)
                {
                    UnitBuffProxy.AddBuff(unitObj, null, buff);
                }
            }

            LeaveStage();
        }
    }
}
