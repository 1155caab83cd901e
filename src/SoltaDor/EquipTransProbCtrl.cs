/*
 * Shows an equipment transfer window that compares two items taken from a DItem array. It lists
 * their names, intensify levels, suit info, base property and bonus property lists, plus a coin
 * cost from refine config for the higher required level of the two. OnTransClick checks the lock
 * and affordability, disables closing, and sends CSEquipTransfer with a one-shot reply handler. On
 * success, OnSCEquipTransfer plays an effect, swaps the displayed levels and bonus lists after 0.5
 * s, and after 1 s shows the confirm button, which closes the panel and broadcasts EquipTransEnd.
 * On failure it restores the controls at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class EquipTransProbCtrl : BaseCtrl
    {
        private EquipTransProbPanel m_panel;

        // 转换的道具(转)
        private msg.DItem leftItem;
        // 被转换更新的道具(变)
        private msg.DItem rightItem;

        // 转化道具的全部属性
        private List<EquipProbData> lstLeft;
        // 被转化道具的全部属性
        private List<EquipProbData> lstRight;

        public override void Init()
        {
            base.Init();

            m_panel = Panel as EquipTransProbPanel;
            m_panel.Layer = PanelLayer.SubWindow;
        }

        public override void DeInit()
        {
            base.DeInit();


        }

        public override void OnPanelShow (System.Object data)
        {
            base.OnPanelShow(data);

            // Every show starts from the pre-transfer state: close enabled, glows on, layTrans
            // visible, confirm and effect hidden.
            m_panel.m_closeBtn.enabled = true;
            m_panel.imgLeftLight.gameObject.SetActive(true);
            m_panel.imgRightLight.gameObject.SetActive(true);
            m_panel.layTrans.SetActive(true);
            m_panel.btnComfirm.gameObject.SetActive(false);
            m_panel.goEffect.SetActive(false);

            var items = data as msg.DItem[];
            // With fewer than two items it returns after the reset, leaving the previous items'
            // data in place.
            if (items.Length < 2)
            {
                return;
            }

            leftItem = items[0];
            rightItem = items[1];

            var leftCfg = ConfItem.Get(leftItem.itemSn);
            if (leftCfg != null)
            {
                m_panel.labLeftName.text = leftCfg.name;
                m_panel.labLeftName.color = QualityConst.GetColor(leftCfg.quality);
            }

            var rightCfg = ConfItem.Get(rightItem.itemSn);
            if (rightCfg != null)
            {
                m_panel.labRightName.text = rightCfg.name;
                m_panel.labRightName.color = QualityConst.GetColor(rightCfg.quality);
            }

            m_panel.labLeftLv.text = "+"+ leftItem.dEquip.intensifyLv;
            m_panel.labRightLv.text = "+"+ rightItem.dEquip.intensifyLv;

            // A suitSn of 0 or less shows the no-suit texts in the normal text color; a positive
            // suitSn with no ConfSuitLevel row leaves the labels unchanged.
            if (leftItem.dEquip.suitSn > 0)
            {
                var leftSuitCfg = ConfSuitLevel.Get(leftItem.dEquip.suitSn, leftItem.dEquip.suitLv);
                if (leftSuitCfg != null)
                {
                    m_panel.labLeftSuitName.color = QualityConst.golden;
                    m_panel.labLeftSuitLv.color = QualityConst.golden;
                    m_panel.labLeftSuitName.text = leftSuitCfg.suitName;
                    m_panel.labLeftSuitLv.text = leftSuitCfg.suitLevel + SysMsgManager.GetMsg(22);
                }
            }
            else
            {
                m_panel.labLeftSuitName.color = ColorConst.text;
                m_panel.labLeftSuitLv.color = ColorConst.text;
                m_panel.labLeftSuitName.text = SysMsgManager.GetMsg(10537);
                m_panel.labLeftSuitLv.text = SysMsgManager.GetMsg(36);
            }

            if (rightItem.dEquip.suitSn > 0)
            {
                var rightSuitCfg = ConfSuitLevel.Get(rightItem.dEquip.suitSn, rightItem.dEquip.suitLv);
                if (rightSuitCfg != null)
                {
                    m_panel.labRightSuitName.color = QualityConst.golden;
                    m_panel.labRightSuitLv.color = QualityConst.golden;
                    m_panel.labRightSuitName.text = rightSuitCfg.suitName;
                    m_panel.labRightSuitLv.text = rightSuitCfg.suitLevel + SysMsgManager.GetMsg(22);
                }
            }
            else
            {
                m_panel.labRightSuitName.color = ColorConst.text;
                m_panel.labRightSuitLv.color = ColorConst.text;
                m_panel.labRightSuitName.text = SysMsgManager.GetMsg(10537);
                m_panel.labRightSuitLv.text = SysMsgManager.GetMsg(36);
            }

            m_panel.leftEquip.Init(ConfItem.Get(leftItem.itemSn), null);

            m_panel.rightEquip.Init(ConfItem.Get(rightItem.itemSn), null);

            if (leftCfg != null)
            {
                // basicProp[0] requires each item to carry at least one basic property.
                m_panel.leftProb.Init(leftItem.dEquip.basicProp[0], leftCfg.equipPart, leftCfg.lvNeed, string.Empty, leftCfg.quality);
            }
            if (rightCfg != null)
            {
                m_panel.rightProb.Init(rightItem.dEquip.basicProp[0], rightCfg.equipPart, rightCfg.lvNeed, string.Empty, rightCfg.quality);
            }


            // The lists are kept in fields so the success callback can swap them between sides.
            lstLeft = new List<EquipProbData>();
            for (int i = 0; i < leftItem.dEquip.plusPropList.Count; i++)
            {
                lstLeft.Add(new EquipProbData(leftItem.dEquip.plusPropList[i], leftItem.itemSn));
            }

            m_panel.lstLeftProps.UpdateData(lstLeft);

            lstRight = new List<EquipProbData>();
            for (int i = 0; i < rightItem.dEquip.plusPropList.Count; i++)
            {
                lstRight.Add(new EquipProbData(rightItem.dEquip.plusPropList[i], rightItem.itemSn));
            }

            m_panel.lstRightProps.UpdateData(lstRight);

            // Cost is keyed on the higher lvNeed, and a missing config counts as 0; for example,
            // left 30 and right 45 gives 45.
            int minLevel = leftCfg != null ? leftCfg.lvNeed : 0;
            if (rightCfg != null && minLevel < rightCfg.lvNeed)
            {
                minLevel = rightCfg.lvNeed;
            }

            var cfgRefine = EquipModel.GetCfgRefine(minLevel);
            if (cfgRefine != null)
            {
                m_panel.labShell.text = cfgRefine.costMoneyTransfer.ToString();

                // The label color doubles as the affordability flag that OnTransClick reads.
                if (PlayerModel.Instance.humanInfo.money.Coin < cfgRefine.costMoneyTransfer)
                {
                    m_panel.labShell.color = ColorConst.error;
                }
                else
                {
                    m_panel.labShell.color = ColorConst.text;
                }
            }
        }

        /// <summary>
        /// 执行转换
        /// </summary>
        public void OnTransClick()
        {
            // Only the left item's lock is checked.
            if (leftItem.dEquip.isLock)
            {
                PopupManager.ShowTips(10512);
                return;
            }

            // Affordability comes from the color set at show time, so coins are not rechecked
            // here; if no refine config was found, the color is whatever it was before.
            if (m_panel.labShell.color == ColorConst.error)
            {
                PopupManager.ShowTips(5001);
                return;
            }

            m_panel.m_closeBtn.enabled = false;
            Messenger.Broadcast((int)MainMenuMsgDef.EquipTransStart);
            m_panel.layTrans.SetActive(false);
            MainTownModule.Instance.PauseShowFightVal();

            // The handler is registered before the request is queued.
            MsgHandler.Reg(msg.MsgDef.SCEquipTransfer, OnSCEquipTransfer);

            var req = new msg.CSEquipTransfer();
            req.itemId1 = leftItem.itemId;
            req.itemId2 = rightItem.itemId;

            ConnectAPI.QueuePacket(req);
        }

        public void OnComfirmClick()
        {
            ClosePanel();
            Messenger.Broadcast((int)MainMenuMsgDef.EquipTransEnd);
        }

        private void OnSCEquipTransfer(System.Object data)
        {
            // It unregisters first so only one reply is handled per request.
            MsgHandler.UnReg(msg.MsgDef.SCEquipTransfer, OnSCEquipTransfer);

            var resp = data as msg.SCEquipTransfer;
            if (resp.ret)
            {
                m_panel.goEffect.SetActive(true);

                UniCore.ApplicationMgr.Get().ScheduleCallback(
                    0.5f,
                    false,
                    (System.Object a) =>
                    {
                        // The displayed levels and bonus lists swap sides; the held leftItem and
                        // rightItem are not changed.
                        m_panel.labLeftLv.text = rightItem.dEquip.intensifyLv.ToString();
                        m_panel.labRightLv.text = leftItem.dEquip.intensifyLv.ToString();
                        m_panel.lstLeftProps.UpdateData(lstRight);
                        m_panel.lstRightProps.UpdateData(lstLeft);
                    }
                    );

                UniCore.ApplicationMgr.Get().ScheduleCallback(
                    1,
                    false,
                    (System.Object a) =>
                    {
                        MainTownModule.Instance.StartShowFightVal();
                        PopupManager.ShowTips(10513);
                        m_panel.btnComfirm.gameObject.SetActive(true);
                        m_panel.imgLeftLight.gameObject.SetActive(false);
                        m_panel.imgRightLight.gameObject.SetActive(false);
                        m_panel.m_closeBtn.enabled = true;
                    }
                    );
            }
            else
            {
                // Failure re-enables closing and shows layTrans again, and it broadcasts
                // EquipTransEnd to pair with the EquipTransStart sent on click.
                m_panel.m_closeBtn.enabled = true;
                Messenger.Broadcast((int)MainMenuMsgDef.EquipTransEnd);
                m_panel.layTrans.SetActive(true);
                MainTownModule.Instance.StartShowFightVal();
                PopupManager.ShowTips(10514);
            }
        }

        public void OnRuleClick()
        {
        }
    }
}
