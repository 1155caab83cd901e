/*
 * Runs the equipment strengthening window. On show it takes the target item and an optional
 * material from a two-element array. It shows the current item next to a preview copy one
 * intensify level higher, along with the cost description read from level config. A material can
 * also arrive later through the EquipAddItemToStrg message, and OnAddItem stores it in m_addItem.
 * OnOKClick sends CSEquipIntensify with both item ids and registers a one-shot reply handler.
 * OnSCEquipIntensify clears the material, picks a success or failure animation by comparing the
 * returned level with the held one, and schedules timed callbacks that end by closing the panel;
 * fight-value display is paused before the request and restarted in both branches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class EquipStrengthenCtrl : BaseCtrl
    {
        private EquipStrengthenPanel m_panel;

        // 持有的道具
        private msg.DItem m_item;
        // 放进去的道具
        private msg.DItem m_addItem;

        // 根据 sn 获取到的道具配置
        private ConfItem m_cfgItem;

        public override void Init()
        {
            base.Init();

            m_panel = Panel as EquipStrengthenPanel;
            m_panel.Layer = PanelLayer.SubWindow;

            // Registered in Init and removed in DeInit, so a material can be delivered at any time
            // while the controller is alive, not only on show.
            Messenger<msg.DItem>.AddListener((int)MainMenuMsgDef.EquipAddItemToStrg, OnAddItem);
        }

        public override void DeInit()
        {
            base.DeInit();

            Messenger<msg.DItem>.RemoveListener((int)MainMenuMsgDef.EquipAddItemToStrg, OnAddItem);
        }

        public override void OnPanelShow (System.Object data)
        {
            base.OnPanelShow (data);

            // The caller must pass a DItem array with at least two entries: index 0 is the item to
            // strengthen, index 1 the candidate material, which may be null.
            var items = data as msg.DItem[];

            m_item = items[0];

            m_cfgItem = ConfItem.Get(m_item.itemSn);
            if (m_cfgItem == null)
            {
                // Returning here also skips clearing the material slot, so m_addItem keeps
                // whatever the previous show left in it.
                return;
            }

            ShowInfo();

            // 关闭备选道具栏
            m_panel.addEquipItem.gameObject.SetActive(false);
            // The slot is cleared before OnAddItem, so a null items[1] leaves no material, and OK
            // then only shows tip 10508.
            m_addItem = null;

            OnAddItem(items[1]);
        }

        private void ShowInfo()
        {
            m_panel.leftEquipItem.Init(m_cfgItem, OnLeftItemClick, m_item);

            // The preview copy is built field by field so that raising its intensifyLv never
            // touches m_item; the two property lists receive m_item's elements through AddRange,
            // and itemId stays empty. For example, a held item at level 3 is previewed at level 4.
            msg.DItem rightItem = new msg.DItem();
            rightItem.itemId = string.Empty;
            rightItem.itemSn = m_item.itemSn;
            rightItem.dEquip = new msg.DEquip();
            rightItem.dEquip.container = m_item.dEquip.container;
            rightItem.dEquip.isLock = m_item.dEquip.isLock;
            rightItem.dEquip.basicProp.AddRange(m_item.dEquip.basicProp);
            rightItem.dEquip.plusPropList.AddRange(m_item.dEquip.plusPropList);
            rightItem.dEquip.suitSn = m_item.dEquip.suitSn;
            rightItem.dEquip.intensifyLv = m_item.dEquip.intensifyLv + 1;

            m_panel.rightEquipItem.Init(ConfItem.Get(m_item.itemSn), OnRightItemClick, rightItem);

            // The intensify value for the current level; the label stays empty when no config row
            // exists for that level.
            var cfg = ConfEquipIntensify.Get(m_item.dEquip.intensifyLv);
            string lvStr = string.Empty;
            if (cfg != null)
            {
                var lv = EquipModel.GetIntensifyVal(cfg, m_cfgItem.equipPart);
                lvStr = lv.ToString();
            }
            m_panel.leftEquip.Init(
                m_item.dEquip.basicProp[0],
                m_cfgItem.equipPart,
                m_cfgItem.lvNeed, lvStr,
                m_cfgItem.quality);


            // cfg is reused for level + 1, and its nullness below decides whether labDesc is
            // written at all; with no row for the next level, labDesc keeps its earlier text.
            cfg = ConfEquipIntensify.Get(m_item.dEquip.intensifyLv + 1);
            lvStr = string.Empty;
            if (cfg != null)
            {
                int newLv = EquipModel.GetIntensifyVal(cfg, m_cfgItem.equipPart);
                lvStr = newLv.ToString();
            }
            m_panel.RightEquip.Init(
                m_item.dEquip.basicProp[0],
                m_cfgItem.equipPart,
                m_cfgItem.lvNeed, lvStr,
                m_cfgItem.quality);

            m_panel.labLeftName.text = m_cfgItem.name;
            // At level 0 the left name is shown bare, while the right name always gets "+N" with N
            // at least 1.
            if (m_item.dEquip.intensifyLv > 0)
            {
                m_panel.labLeftName.text += "  +" + m_item.dEquip.intensifyLv;
            }
            m_panel.labLeftName.color = QualityConst.GetColor(m_cfgItem.quality);

            m_panel.labRightName.text = m_cfgItem.name;
            m_panel.labRightName.text += "  +" + (m_item.dEquip.intensifyLv + 1);
            m_panel.labRightName.color = QualityConst.GetColor(m_cfgItem.quality);

            if (cfg == null)
            {
                return;
            }

            // The result is used without a null check, so a ConfLevelUp row must exist for every
            // costEquipLevel.
            var lvConfCfg = ConfLevelUp.Get(cfg.costEquipLevel);

            // Starts as message 10533 and is replaced by the turn count plus message 21 when turn
            // > 0; level, message 22 and the quality text are appended after. Example: turn 2,
            // level 40, costQuality 4 gives "2" + msg21 + "40" + msg22 + msg190.
            m_panel.labDesc.text = SysMsgManager.GetMsg(10533);
            if (lvConfCfg.turn > 0)
            {
                m_panel.labDesc.text = string.Format("{0}{1}", lvConfCfg.turn, SysMsgManager.GetMsg(21));
            }

            var qualityContent = string.Empty;
            // Only costQuality 3 and 4 have their own text; any other value falls back to message
            // 191.
            if (cfg.costQuality == 3)
            {
                qualityContent = SysMsgManager.GetMsg(189);
            }
            else if (cfg.costQuality == 4)
            {
                qualityContent = SysMsgManager.GetMsg(190);
            }
            else
            {
                qualityContent = SysMsgManager.GetMsg(191);
            }

            m_panel.labDesc.text += string.Format("{0}{1}{2}", lvConfCfg.level, SysMsgManager.GetMsg(22), qualityContent);
        }

        /// <summary>
        /// 处理备选道具的放入
        /// </summary>
        public void OnAddItem(msg.DItem addItem)
        {
            // A null material is ignored, and any slot already filled stays as it was.
            if (addItem == null)
            {
                return;
            }

            m_addItem = addItem;
            // Clicking the filled slot reopens the selection panel through OnAddItemClick.
            m_panel.addEquipItem.Init(ConfItem.Get(m_addItem.itemSn), OnAddItemClick);
            m_panel.addEquipItem.gameObject.SetActive(true);
        }

        private void OnAddItemClick(System.Object data)
        {
            OnAddClick();
        }

        public void OnAddClick()
        {
            Singleton<PanelManager>.Instance.Open<SelectEquipPanel>(m_item);
        }

        public void OnOKClick()
        {
            // Without a material the request is never sent.
            if (m_addItem == null)
            {
                PopupManager.ShowTips(10508);
                return;
            }

            MainTownModule.Instance.PauseShowFightVal();

            var req = new msg.CSEquipIntensify();
            req.itemId = m_item.itemId;
            req.costItemId = m_addItem.itemId;

            ConnectAPI.QueuePacket(req);
            // The handler removes itself when the reply arrives, so each OK click handles exactly
            // one response; ShowWait stays up until then.
            MsgHandler.Reg(msg.MsgDef.SCEquipIntensify, OnSCEquipIntensify);
            PopupManager.ShowWait();
        }

        private void OnSCEquipIntensify(System.Object data)
        {
            // The material is discarded whatever the result, so a retry needs a new one.
            m_panel.addEquipItem.gameObject.SetActive(false);
            m_addItem = null;

            MsgHandler.UnReg(msg.MsgDef.SCEquipIntensify, OnSCEquipIntensify);
            PopupManager.ShowWait(false);

            var resp = data as msg.SCEquipIntensify;
            // A mismatch is only logged; processing continues with m_item.
            if (m_item.itemId != resp.itemId)
            {
                GameLog.ElviVo.Error(string.Format("服务端返回的信息不对!!! m_item.itemId:{0}  resp.itemId:{1}", m_item.itemId, resp.itemId));
            }

            m_panel.background.SetActive(false);

            #region
            // Success is detected by a changed level rather than by a flag; a reply with the same
            // level is treated as failure.
            if (resp.intensifyLv != m_item.dEquip.intensifyLv)
            {
                if (m_item.dEquip.intensifyLv > 0)
                {
                    m_panel.labBeforLv.text = "+" + m_item.dEquip.intensifyLv;
                }
                else
                {
                    m_panel.labBeforLv.text = string.Empty;
                }
                EquipItem curItem = m_panel.successEffect.GetComponent<EquipItem>();
                // The label x is 64 - textWidth / 2 - 10; with a text 30 wide, x = 64 - 15 - 10 =
                // 39.
                var oldPos = m_panel.labBeforLv.rectTransform.localPosition;
                var length = CommonUtils.CalculateLengthOfText(m_panel.labBeforLv, "+" + m_item.dEquip.intensifyLv);
                oldPos.x = 64 - length / 2 - 10;
                m_panel.labBeforLv.rectTransform.localPosition = oldPos;
                // The same formula, applied to the new level's text, positions the success
                // effect's level label, reusing labBeforLv's y and z.
                length = CommonUtils.CalculateLengthOfText(m_panel.labBeforLv, "+" + resp.intensifyLv);
                oldPos.x = 64 - length / 2 - 10;
                curItem.labLevel.rectTransform.localPosition = oldPos;

                // The held item is updated in place so that ShowInfo renders the following step
                // from the new level.
                m_item.dEquip.intensifyLv = resp.intensifyLv;
                curItem.Init(m_cfgItem, null, m_item);

                ShowInfo();

                Messenger.Broadcast((int)MainMenuMsgDef.EquipStrengthenSuccess);
                Messenger.Broadcast((int)MainMenuMsgDef.EquipRefreshBody);

                m_panel.successEffect.SetActive(true);
                // Success timeline: tip at 1.6 s; at 2.7 s the effect hides, the panel closes and
                // fight value resumes; NotifyShowEquip then adds a further 0.3 s.
                UniCore.ApplicationMgr.Get().ScheduleCallback(
                    1.6f,
                    false,
                    (System.Object a) =>
                    {
                        PopupManager.ShowTips(10534);
                    }
                    );

                UniCore.ApplicationMgr.Get().ScheduleCallback(
                    2.7f,
                    false,
                    (System.Object a) =>
                    {
                        m_panel.successEffect.gameObject.SetActive(false);
                        ClosePanel();
                        // 战斗力浮动和升星更新
                        MainTownModule.Instance.StartShowFightVal();
                        NotifyShowEquip();
                    }
                    );

            }
            #endregion
            else
            {
                #region 强化失败
                // The failure effect is drawn from the unchanged m_item, with icon and quality
                // tints reset to white.
                EquipItem curItem = m_panel.failEffect.GetComponent<EquipItem>();
                curItem.Init(m_cfgItem, null, m_item);
                curItem.imgIcon.color = Color.white;
                curItem.imgQuality.color = Color.white;

                // 战斗力浮动和升星更新
                MainTownModule.Instance.StartShowFightVal();
                m_panel.failEffect.SetActive(true);
                m_panel.failEffectGold.SetActive(true);
                m_panel.failEffectGray.SetActive(true);

                m_panel.aniEffectGray.enabled = true;
                // The gray animator is parked at y = -10000 while it runs and is moved back to the
                // origin when the gold effect ends.
                m_panel.aniEffectGray.transform.localPosition = new Vector3(0, -10000, 0);

                // 生成再 0.5~0.8s 内的随机数
                System.Random rd = new System.Random();
                float ill = rd.Next(5, 9);
                ill = ill / 10;

                UniCore.ApplicationMgr.Get().ScheduleCallback(
                    ill,
                    false,
                    (System.Object a) =>
                    {
                        m_panel.failEffectGold.SetActive(false);
                        m_panel.aniEffectGray.enabled = false;
                        m_panel.aniEffectGray.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    );

                // Failure timeline, with ill = 0.6 as an example: gold ends at 0.6 s, the end
                // effect starts at 0.8 s, the tip shows at 1.0 s, and cleanup and close happen at
                // 2.3 s (ill + 1.7).
                float jj = 0.2f;
                UniCore.ApplicationMgr.Get().ScheduleCallback(
                    ill + jj,
                    false,
                    (System.Object a) =>
                    {
                        m_panel.failEffectEnd.SetActive(true);
                        m_panel.failQuality.DORestartById(m_panel.failQuality.id);
                        m_panel.failIcon.DORestartById(m_panel.failIcon.id);
                    }
                    );
                float subLen = 0.2f;
                UniCore.ApplicationMgr.Get().ScheduleCallback(
                    ill + jj + subLen,
                    false,
                    (System.Object a) =>
                    {
                        PopupManager.ShowTips(10535);
                    }
                    );


                UniCore.ApplicationMgr.Get().ScheduleCallback(
                    ill + 1.7f,
                    false,
                    (System.Object a) =>
                    {
                        m_panel.failEffectEnd.SetActive(false);
                        m_panel.failEffect.SetActive(false);
                        m_panel.failEffectGray.SetActive(false);

                        ClosePanel();
                    }
                    );

                #endregion
            }
        }

        /// <summary>
        /// Fires 0.3 s after being scheduled and reads m_cfgItem at that moment to broadcast the
        /// equip part.
        /// </summary>
        private void NotifyShowEquip()
        {
            UniCore.ApplicationMgr.Get().ScheduleCallback(
                0.3f,
                false,
                (System.Object a) =>
                    {
                        Messenger<int>.Broadcast((int)MainMenuMsgDef.NotifyShowEquip, m_cfgItem.equipPart);
                    }
                );

        }

        /// <summary>
        /// The left and right handlers both open the detail panel with the StrongView source; the
        /// right one receives the preview copy built in ShowInfo.
        /// </summary>
        private void OnLeftItemClick(System.Object data)
        {
            EquipShowData showData = new EquipShowData(data as msg.DItem, (int)eEquipDetailFrom.StrongView);

            Singleton<PanelManager>.Instance.Open<EquipDetailPanel>(showData);
        }

        private void OnRightItemClick(System.Object data)
        {
            EquipShowData showData = new EquipShowData(data as msg.DItem, (int)eEquipDetailFrom.StrongView);

            Singleton<PanelManager>.Instance.Open<EquipDetailPanel>(showData);
        }
    }
}
