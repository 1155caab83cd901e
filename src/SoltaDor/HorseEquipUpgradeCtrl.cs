/*
 * Drives the upgrade screen for one equipped piece: it shows current and next-level attributes and
 * scores, and lists same-element equipment as feed material. Rows broadcast
 * OnHorseEquipUpgradeSelected whenever their count changes, and OnEquipSelectedChange then re-sums
 * exp into m_selectedExp and the bars. The auto toggle fills counts in list order until the
 * level's exp is reached. Upgrade sends the selection to the server, and the reply either closes
 * the panel at the level cap or rebinds everything for the new level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class HorseEquipUpgradeCtrl : BaseCtrl
    {
        private HorseEquipUpgradePanel m_panel;
        private HorseEquipItemData m_Data;
        private ConfItem m_cfgItem;
        /// <summary>
        /// Current exp plus the exp of all selected material. AutoSelectQuality adjusts it row by
        /// row, and OnEquipSelectedChange recomputes it from scratch.
        /// </summary>
        private int m_selectedExp;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as HorseEquipUpgradePanel;
            m_panel.Layer = PanelLayer.SecWindow;

            // Both subscriptions are removed in DeInit.
            Messenger.AddListener(EventName.OnHorseEquipUpgradeSelected, OnEquipSelectedChange);
            MsgHandler.Reg(msg.MsgDef.SCHorseEquipAddLv, OnSCHorseEquipAddLv);
        }

        private void OnEquipSelectedChange()
        {
            // Starts from the item's own exp so the bar shows where the level would land. For
            // example, exp 30 plus rows of 3×10 and 1×50 gives 110; against a need of 100 the text
            // shows 110/100, while the bar stops at full because fillAmount is clamped to 0..1.
            int exp = m_Data.item.exp;
            for (int i = 0; i < m_panel.lstEquips.Count(); i++)
            {
                var child = m_panel.lstEquips.GetChild<HorseEquipUpgradeItem>(i);
                if (child == null)
                    continue;

                exp += child.m_cfgItem.devourExp * child.selectedCount;
            }

            var conf = ConfHorseEquipLevelUp.Get(m_Data.item.level);
            m_panel.proSelectedExp.fillAmount = 1f * exp / conf.exp;

            m_panel.txtExp.text = exp + "/" + conf.exp;

            m_selectedExp = exp;
        }

        public override void DeInit()
        {
            base.DeInit();

            Messenger.RemoveListener(EventName.OnHorseEquipUpgradeSelected, OnEquipSelectedChange);
            MsgHandler.UnReg(msg.MsgDef.SCHorseEquipAddLv, OnSCHorseEquipAddLv);
        }

        public void OnCloseClick()
        {
            if (GuideManager.Instance.isInGuide)
            {
                GuideManager.Instance.PlayNext((int)GuideType.HORSE, 12);
            }

            ClosePanel();
        }

        // 服务器返回升级结果
        private void OnSCHorseEquipAddLv(object data)
        {
            var rsp = data as msg.SCHorseEquipAddLv;
            // Ignores replies for another horse or slot, and any reply that arrives while no data
            // is bound.
            if(m_Data ==null || m_Data.horse.horseSn != rsp.horseSn || m_Data.point != rsp.equip.pos)
            {
                return;
            }

            var horse = ConfHorse.Get(m_Data.horse.horseSn);
            // At the level cap the panel closes with a tip instead of rebinding.
            if (rsp.equip.level >= horse.equipLevelLimit)
            {
                ClosePanel();
                PopupManager.ShowTips(19001);
                return;
            }

            // The returned equipment is stored before ShowInfo runs, because ShowInfo reads its
            // level and exp.
            m_Data.item = rsp.equip;

            ShowInfo();

            // Rebinding cleared every row, so the total is just the new current exp.
            m_selectedExp = m_Data.item.exp;
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            m_Data = data as HorseEquipItemData;
            // Reads m_Data.item and, later, m_Data.horse, so the data passed here must carry both.
            m_cfgItem = ConfItem.Get(m_Data.item.itemSn);

            // 图标
            ImageLoader.LoadSpriteAsync(m_cfgItem.icon, m_panel.imgIcon);
            ImageLoader.LoadSprite("icon_dragon_bg00" + m_cfgItem.quality, m_panel.imgQuality);

            // 文字
            m_panel.txtName.text = m_cfgItem.name;

            ShowInfo();

            // The rows were just rebound with zero counts, so the total starts at the current exp.
            m_selectedExp = m_Data.item.exp;
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();

            // 通知马详情更新
            Messenger.Broadcast(EventName.OnHorseEquipUpgradeClose);
        }

        /// <summary>
        /// Rebinds every level-dependent display, both on show and after each server upgrade.
        /// Switching the toggle off, if it was on, makes Unity raise onValueChanged, which runs
        /// AutoSelectQuality(false) on the old rows before they are rebound.
        /// </summary>
        private void ShowInfo()
        {
            m_panel.tglAuto.isOn = false;   // 关闭自动选中

            // 当前属性
            if (m_Data.item.level > 0)
            {
                m_panel.txtLv.text = "+" + m_Data.item.level;
            }
            else
            {
                m_panel.txtLv.text = string.Empty;
            }
            var confLv = ConfHorseEquipLevelUp.Get(m_Data.item.level);
            // The 1f factor forces float division, so exp 40 of 100 fills 0.4.
            m_panel.proExp.fillAmount = 1f * m_Data.item.exp / confLv.exp;
            m_panel.proSelectedExp.fillAmount = 0;
            m_panel.txtExp.text = m_Data.item.exp + "/" + confLv.exp;

            List<EquipProbData> lstData = new List<EquipProbData>();
            float rate = (1f * (confLv.addition + 10000) / 10000);
            for (int i = 0; i < m_cfgItem.confItemsub.Length; i++)
            {
                msg.DPropValue att = new msg.DPropValue();
                var sub = m_cfgItem.confItemsub[i];
                att.type = UniCore.EnumUtils.Parse<msg.EProp>(sub.basicPropType);
                att.value = (int)(sub.basicPropValue * rate);
                lstData.Add(new EquipProbData(att, 0));
            }
            m_panel.lstCurAttrs.UpdateData(lstData);

            // 战力
            m_panel.txtCurScore.text = "+" + (GlobalParamConfig.horseEquipGarde[m_cfgItem.quality - 1] * (confLv.gradeParam + 10000) / 10000);

            // 升级后属性
            List<EquipProbData> lstNData = new List<EquipProbData>();
            // The preview uses the level+1 row with the same ten-thousandths scaling as the
            // current values.
            var confLvN = ConfHorseEquipLevelUp.Get(m_Data.item.level+1);
            float rateN = (1f * (confLvN.addition + 10000) / 10000);
            for (int i = 0; i < m_cfgItem.confItemsub.Length; i++)
            {
                msg.DPropValue att = new msg.DPropValue();
                var sub = m_cfgItem.confItemsub[i];
                att.type = UniCore.EnumUtils.Parse<msg.EProp>(sub.basicPropType);
                att.value = (int)(sub.basicPropValue * rateN);
                lstNData.Add(new EquipProbData(att, 0));
            }
            m_panel.txtNextScore.text = "+" + (GlobalParamConfig.horseEquipGarde[m_cfgItem.quality - 1] * (confLvN.gradeParam + 10000) / 10000);
            m_panel.lstNextAttrs.UpdateData(lstNData);

            // 材料可强化装备
            var allEquips = HorseModel.Instance.GetAllEquips();
            List<msg.DItem> dataItem = new List<msg.DItem>();
            var horse = ConfHorse.Get(m_Data.horse.horseSn);
            for (int i = 0; i < allEquips.Count; i++)
            {
                var dItem = allEquips[i];
                var cfg = ConfItem.Get(dItem.itemSn);
                // 可以强化的位置
                if (cfg.element==horse.elementType)
                {
                    dataItem.Add(dItem);
                }
            }
            // Each row's UpdateData resets its selectedCount to 0.
            m_panel.lstEquips.UpdateData(dataItem);

        }

        /// <summary>
        /// When select is true, rows are walked in order. Each row's old share is removed first.
        /// Its whole stock is taken if that stays below the level's exp; otherwise just enough is
        /// taken to reach it, and the loop stops. For example, with a need of 100, a current total
        /// of 30 and a row of devourExp 20 with 5 in stock, 30 + 100 is not below 100, so ceil(70 /
        /// 20) = 4 are taken and the total becomes 110. When select is false, every row drops back
        /// to 0.
        /// </summary>
        public void AutoSelectQuality(bool select)
        {
            if (GuideManager.Instance.isInGuide)
            {
                GuideManager.Instance.PlayNext((int)GuideType.HORSE, 10);
            }

            var confLv = ConfHorseEquipLevelUp.Get(m_Data.item.level);
            for (int i = 0; i < m_panel.lstEquips.Count(); i++)
            {
                var child = m_panel.lstEquips.GetChild<HorseEquipUpgradeItem>(i);
                if (select)
                {
                    m_selectedExp -= child.m_cfgItem.devourExp * child.selectedCount;
                    if (m_selectedExp + child.m_dItem.num * child.m_cfgItem.devourExp < confLv.exp)
                    {
                        child.selectedCount = child.m_dItem.num;
                    }
                    else
                    {
                        child.selectedCount = Mathf.CeilToInt((float)(confLv.exp- m_selectedExp)/ child.m_cfgItem.devourExp);
                    }

                    child.txtNum.text = child.selectedCount.ToString();
                    m_selectedExp += child.m_cfgItem.devourExp * child.selectedCount;

                    if (m_selectedExp >= confLv.exp)
                        break;
                }
                else
                {
                    m_selectedExp -= child.m_cfgItem.devourExp * child.selectedCount;
                    child.selectedCount = 0;
                    child.txtNum.text = child.selectedCount.ToString();

                }
            }

            // Rows were changed directly, bypassing their broadcast, so the total and bars are
            // recomputed once here.
            OnEquipSelectedChange();
        }

        public void OnUpgradeClick()
        {
            if (GuideManager.Instance.isInGuide)
            {
                GuideManager.Instance.PlayNext((int)GuideType.HORSE, 11);
            }

            // Builds parallel lists: itemSn[k] pairs with itemNum[k] for each row with a positive
            // count.
            msg.CSHorseEquipAddLv rsp = new msg.CSHorseEquipAddLv();
            rsp.pos = (msg.EHorseEquipPart)m_Data.point;
            rsp.horseSn = m_Data.horse.horseSn;
            for (int i = 0; i < m_panel.lstEquips.Count(); i++)
            {
                var child = m_panel.lstEquips.GetChild<HorseEquipUpgradeItem>(i);
                if (child == null)
                    continue;

                if (child.selectedCount <= 0)
                    continue;

                rsp.itemSn.Add(child.m_dItem.itemSn);
                rsp.itemNum.Add(child.selectedCount);
            }

            // With nothing selected, a tip is shown and no packet is sent.
            if(rsp.itemSn.Count == 0)
            {
                PopupManager.ShowTips(19007);
                return;
            }

            // The reply is handled by OnSCHorseEquipAddLv, registered in Init.
            ConnectAPI.QueuePacket(rsp);
        }

    }

}
