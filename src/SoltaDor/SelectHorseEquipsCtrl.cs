/*
 * Lets the player pick an equipment item for one slot of a horse. OnPanelShow filters owned
 * equipment by the horse's element and quality limit, the requested slot, and higher quality than
 * the item already there. It keeps the last four matches and pre-selects the last one.
 * OnConfirmClick advances tutorial steps during a guide, then sends CSHorseEquipAdv with the
 * toggled item's sn. OnSCHorseEquipAdv closes the panel and broadcasts HORSEEQUIP_ALLEQUIP on
 * success, or shows the error tip.
 */
using System.Collections.Generic;
using msg;
using UnityEngine;

namespace SoltaDor
{
    public class SelectHorseEquipsCtrl : BaseCtrl
    {
        private SelectHorseEquipsPanel m_panel;

        private HorseEquipItemData m_Data;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as SelectHorseEquipsPanel;
            m_panel.Layer = PanelLayer.SecWindow;
            // This handler is paired with the UnReg in DeInit.
            MsgHandler.Reg(msg.MsgDef.SCHorseEquipAdv, OnSCHorseEquipAdv);
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(msg.MsgDef.SCHorseEquipAdv, OnSCHorseEquipAdv);
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            m_Data = data as HorseEquipItemData;
            //已经拥有的装备
            var itemList = HorseModel.Instance.GetAllEquips();
            var confHorse = ConfHorse.Get(m_Data.horse.horseSn);
            List<HorseEquipItemData> readyItemList = new List<HorseEquipItemData>();
            //得到已经有的装备的等级
            int hasItemLv = 0;
            if (m_Data.item != null)
            {
                var item = ConfItem.Get(m_Data.item.itemSn);
                if (item != null)
                {
                    hasItemLv = item.quality;
                }
            }

            for (int i = 0; i < itemList.Count; i++)
            {
                var dItem = itemList[i];
                var item = ConfItem.Get(dItem.itemSn);
                // With a quality limit of 4 and an equipped quality of 2, matching items of
                // quality 3 and 4 are listed, while 2 and 5 are not.
                if(confHorse.elementType != item.element)
                    continue;
                if (item.quality > confHorse.equipQualityLimit)
                {
                    continue;
                }
                if (item.element == confHorse.elementType && item.horseEquipPart == m_Data.point && item.quality > hasItemLv)
                {
                    var data2 = new HorseEquipItemData();
                    data2.ShowType = HorseEquipShowType.Selected;
                    data2.horse = m_Data.horse;
                    data2.point = m_Data.point;
                    data2.dItem = dItem;
                    readyItemList.Add(data2);
                }
            }

            // Trimming from the front keeps the last four in GetAllEquips order; with six
            // candidates, entries 2 to 5 remain.
            while (readyItemList.Count > 4)
            {
                readyItemList.RemoveAt(0);
            }

            m_panel.lstAllEquips.UpdateData(readyItemList);
            if (readyItemList.Count > 0)
            {
                // The last entry starts toggled on, so confirming without a tap equips it.
                m_panel.lstAllEquips.GetChild<HorseEquipItem>(readyItemList.Count - 1).tglSelected.isOn = true;
            }
        }

        /// <summary>
        /// 确认按钮
        /// </summary>
        public void OnConfirmClick()
        {
            // During a guide these steps advance in this fixed order, before the empty-list check
            // below, so they advance even when no item is listed.
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                //部位选择之后弹窗部位选择点击事件
                Singleton<GuideManager>.Instance.PlayNext(11, 7);
                //点击确定按钮穿戴装备，马匹界面消失
                Singleton<GuideManager>.Instance.PlayNext(11, 4);
                //穿戴好装备，马列表选择请马骐
                Singleton<GuideManager>.Instance.PlayNext(10, 7);
                //请完马回到这个界面，点击确认
                Singleton<GuideManager>.Instance.PlayNext(10, 5);
                //关闭这个界面返回，提示穿戴第二件装备
                Singleton<GuideManager>.Instance.PlayNext(10, 3);
            }
            // With nothing listed, no request is sent.
            if (m_panel.lstAllEquips.Count() <= 0)
            {
                return;
            }
            var req = new CSHorseEquipAdv();
            req.horseSn = m_Data.horse.horseSn;
            req.pos = (EHorseEquipPart) m_Data.point;
            req.itemSn = GetSelectedItem();
            ConnectAPI.QueuePacket(req);
        }

        private void OnSCHorseEquipAdv(object data)
        {
            var returnMsg = data as SCHorseEquipAdv;
            if (returnMsg.sysMsg == (int) EErrorCode.EC_OK)
            {
                ClosePanel();
                Messenger.Broadcast(MsgIdConst.HORSEEQUIP_ALLEQUIP);
            }
            else
            {
                PopupManager.ShowTips(returnMsg.sysMsg);
            }
        }

        //返回列表中选中的item的sn
        private int GetSelectedItem()
        {
            // The first toggled entry wins; with none toggled, 0 is returned.
            int sn = 0;
            for (int i = 0; i < m_panel.lstAllEquips.Count(); i++)
            {
                var item = m_panel.lstAllEquips.GetChild<HorseEquipItem>(i);
                
                if (item.tglSelected.isOn)
                {
                    return item.m_Data.dItem.itemSn;
                }
            }
            return sn;
        }
    }
}
