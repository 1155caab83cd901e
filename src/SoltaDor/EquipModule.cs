/*
 * Keeps the equipment bag and horse items in step with the server. Both the initial SCEquipInfo
 * list and later SCEquipUpdate changes are split by the item's configured type: equipment goes to
 * EquipModel, horse items go to HorseModel, and items without a ConfItem entry are skipped. Each
 * message ends with a single EquipModel.DistpatchEvent after all of its items have been applied.
 */
using msg;

namespace SoltaDor
{
    public class EquipModule : BaseModule
    {
        public static EquipModule Instance = null;

        public EquipModule()
        {
        }

        public override void Init()
        {
            base.Init();
            Instance = this;
            // The two server handlers are registered here and removed again in DeInit.
            Enable = true;
            MsgHandler.Reg(msg.MsgDef.SCEquipInfo, OnSCInitEquip);
            MsgHandler.Reg(msg.MsgDef.SCEquipUpdate, OnSCEquipUpdate);
        }

        /// <summary>
        /// 重置模块,离开登录回到登录界面才会调用
        /// </summary>
        public override void Reset()
        {
            base.Reset();
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(msg.MsgDef.SCEquipInfo, OnSCInitEquip);
            MsgHandler.UnReg(msg.MsgDef.SCEquipUpdate, OnSCEquipUpdate);
        }

        /// <summary>
        /// 背包空余的格子  主界面GM里面的每日礼包使用。
        /// </summary>
        public int BagOverplus()
        {
            // Capacity minus items held. With a limit of 50 and 47 items it returns 3, and it goes
            // negative if BagCount exceeds the limit.
            return GlobalParamConfig.maxItemEquipBagNum1 - EquipModel.Instance.BagCount;
        }

        private void OnSCInitEquip(object data)
        {
            var dataInfo = data as SCEquipInfo;

            for (int i = 0; i < dataInfo.dItemList.Count; i++)
            {
                DItem item = dataInfo.dItemList[i];
                ConfItem itemConf = ConfItem.Get(item.itemSn);
                if (itemConf == null)
                {
                    continue;
                }



                // The two type checks are independent, and an item of neither type is ignored.
                if (itemConf.type == (int)EItem.EquipType)
                {
                    EquipModel.Instance.AddEquipItem(item);
                }

                if (itemConf.type == (int)EItem.HorseType)
                {
                    HorseModel.Instance.UpdateItems(item);
                }
            }

            EquipModel.Instance.DistpatchEvent();
        }

        public void PauseShowEquip()
        {

            Messenger.Broadcast(EventTypeEnum.PauseGetEquip.Bind());

        }

        public void StartShowEquip()
        {

            // StartShowEquip reuses the SCEquipUpdate event name, while PauseShowEquip sends
            // PauseGetEquip. Neither one changes model data.
            Messenger.Broadcast(EventTypeEnum.SCEquipUpdate.Bind());

        }

        private void OnSCEquipUpdate(object data)
        {
            SCEquipUpdate dataInfo = data as SCEquipUpdate;

            for (int i = 0; i < dataInfo.updateList.Count; i++)
            {
                DItemUpdate itemUpdate = dataInfo.updateList[i];
                ConfItem itemConf = ConfItem.Get(itemUpdate.itemSn);
                if (itemConf == null)
                {
                    continue;
                }

                if (itemConf.type == (int)EItem.EquipType)
                {
                    // Add and Mod both pass the full item to AddEquipItem. Options other than Add,
                    // Mod and Del are ignored.
                    if (itemUpdate.option == EOption.Add || itemUpdate.option == EOption.Mod)
                    {
                        EquipModel.Instance.AddEquipItem(itemUpdate.dItem);
                    }
                    else if (itemUpdate.option == EOption.Del)
                    {
                        EquipModel.Instance.RemoveBagEquip(itemUpdate.itemId);
                    }
                }
                else if (itemConf.type == (int)EItem.HorseType)
                {
                    if (itemUpdate.option == EOption.Add || itemUpdate.option == EOption.Mod)
                    {
                        HorseModel.Instance.UpdateItems(itemUpdate.dItem);
                    }
                    else if (itemUpdate.option == EOption.Del)
                    {
                        // Horse deletions are keyed by itemSn, while equipment deletions use
                        // itemId.
                        HorseModel.Instance.DelItems(itemUpdate.itemSn);
                    }
                }
            }
            EquipModel.Instance.DistpatchEvent();
        }
    }
}
