/*
 * Runs the equipment property-transfer screen: the player picks one plus property slot on the left
 * item, and the right item is consumed. OnPanelShow fills both property lists, selects a default
 * slot and shows the refine cost. OnRefineClick sends the refine request with the chosen slot, and
 * the reply handler starts a spin animation. Update steps a highlight over the right-side
 * properties, slowing down until it stops on the property the server returned. ShowResult then
 * closes this panel and opens ChangeProbResultPanel with the reply.
 */
using System;
using System.Collections.Generic;
using msg;
using UniCore;
using UnityEngine;

namespace SoltaDor
{


    public class EquipChangeProbCtrl : BaseCtrl
    {
        EquipChangeProbPanel m_panel;

        /// <summary>
        /// The pair comes from the array passed to OnPanelShow. Index 0 keeps its id as itemId and
        /// has one plus property replaced. Index 1 is sent as costItemId and supplies the
        /// candidates cycled on the right.
        /// </summary>
        DItem leftItem;
        DItem rightItem;

        /// <summary>
        /// The server reply; it sets where the spin stops and is passed on to the result panel.
        /// </summary>
        SCEquipRefine m_resp;

        int m_rightIdx;

        /// <summary>
        /// m_frameCount counts frames since the last highlight step, m_frameTimes counts steps at
        /// the current delay level, and m_ani4Frame is that level. A step fires once m_frameCount
        /// exceeds m_ani4Frame.
        /// </summary>
        int m_frameCount;
        const int ANI_FRAME_INIT = -2;

        int m_frameTimes;
        private bool m_IsPlayAni;

        /// <summary>
        /// Index of the first empty left slot. It is set only when the left item has fewer than six
        /// plus properties.
        /// </summary>
        int emptyIdx = -1;

        /// <summary>
        /// Right-side index where the spin stops; -1 until the delay level reaches m_ani4FrameMax.
        /// </summary>
        int m_rightFinalIdx = -1;

        int m_ani4Frame = ANI_FRAME_INIT;
        int m_ani4FrameMax = 4;


        public EquipChangeProbCtrl()
        {
            
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as EquipChangeProbPanel;
            m_panel.Layer = PanelLayer.SubWindow;
        }
        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // Restarts the highlight at the first right property and re-enables the buttons that
            // OnRefineClick disabled.
            m_rightIdx = 0;
            m_panel.m_closeBtn.enabled = true;
            m_panel.btnRefine.enabled = true;

            var tmpData = data as DItem[];
            // Both items are required; with a shorter array the panel keeps whatever it last
            // showed.
            if (tmpData.Length < 2)
            {
                return;
            }

            m_panel.imgSelect.SetActive(false);

            leftItem = tmpData[0];
            rightItem = tmpData[1];

            ConfItem leftCfg = ConfItem.Get(leftItem.itemSn);
            if (leftCfg != null)
            {
                m_panel.labLeftName.text = leftCfg.name;
            }
            if (leftItem.dEquip.intensifyLv > 0)
            {
                m_panel.labLeftName.text += "  +" + leftItem.dEquip.intensifyLv;
            }
            m_panel.labLeftName.color = QualityConst.GetColor(leftCfg.quality);

            ConfItem rightCfg = ConfItem.Get(rightItem.itemSn);
            if (rightCfg != null)
            {
                m_panel.labRightName.text = rightCfg.name;
            }
            if (rightItem.dEquip.intensifyLv > 0)
            {
                m_panel.labRightName.text += "  +" + rightItem.dEquip.intensifyLv;
            }
            m_panel.labRightName.color = QualityConst.GetColor(rightCfg.quality);

            m_panel.leftEquip.Init(ConfItem.Get(leftItem.itemSn), null, null, null);
            m_panel.rightEquip.Init(ConfItem.Get(rightItem.itemSn), null, null, null);

            // Only the first basic property of each item is displayed.
            m_panel.leftProb.Init(leftItem.dEquip.basicProp[0], leftCfg.equipPart, leftCfg.lvNeed, string.Empty, leftCfg.quality);
            m_panel.rightProb.Init(rightItem.dEquip.basicProp[0], rightCfg.equipPart, rightCfg.lvNeed, string.Empty, rightCfg.quality);


            // Collects the left plus properties and remembers the index of the lowest value as the
            // default selection.
            List<EquipProbData> datas = new List<EquipProbData>();
            int min = int.MaxValue;
            int minIdx = 0;
            int idx = 0;
            for (; idx < leftItem.dEquip.plusPropList.Count; idx++)
            {
                datas.Add(new EquipProbData(leftItem.dEquip.plusPropList[idx],leftItem.itemSn));
                if (leftItem.dEquip.plusPropList[idx].value < min)
                {
                    min = leftItem.dEquip.plusPropList[idx].value;
                    minIdx = idx;
                }
            }
            // With fewer than six properties, the first empty slot becomes the default selection
            // instead. For example, 4 properties give emptyIdx = minIdx = 4, and slots 4 and 5 are
            // padded as empty entries.
            if (idx < 6)
            {
                emptyIdx = idx;
                minIdx = idx;
            }

            for (int i2 = idx; i2 < 6; i2++)
            {
                datas.Add(new EquipProbData(null, 0));
            }

            m_panel.lstLeftProps.UpdateData(datas);
            
            
            // This toggle state is the initial choice that GetSelectIdx reads later.
            m_panel.lstLeftProps.GetChild<EquipProb>(minIdx).tglSelected.isOn = true;

            List<EquipProbData> datas2 = new List<EquipProbData>();
            for (int i = 0; i < rightItem.dEquip.plusPropList.Count; i++)
            {
                datas2.Add(new EquipProbData(rightItem.dEquip.plusPropList[i], rightItem.itemSn));
            }
            m_panel.lstRightProps.UpdateData(datas2);
            // The cost is looked up at the higher level requirement of the two items. The label
            // takes the error color when the player's coins are below costMoney.
            int lv = leftCfg.lvNeed;
            if (lv < rightCfg.lvNeed)
            {
                lv = rightCfg.lvNeed;
            }
            var cfgRefine = EquipModel.GetCfgRefine(lv);
            if (cfgRefine != null)
            {
                m_panel.labShell.text = cfgRefine.costMoney.ToString();
                if (PlayerModel.Instance.humanInfo.money.Coin < cfgRefine.costMoney)
                {
                    m_panel.labShell.color = ColorConst.error;
                }
                else
                {
                    m_panel.labShell.color = ColorConst.text;
                }
            }
        }

        public void OnRefineClick()
        {
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(GuideManager.WindowType.EquipChangeProbPanel, 11);
                Singleton<GuideManager>.Instance.PlayNext(GuideManager.WindowType.EquipChangeProbPanel, 7);
                Singleton<GuideManager>.Instance.HideGuide();
            }

            // Both buttons stay disabled until the reply arrives. The handler is registered before
            // the request is queued and is removed again in OnSCEquipRefine.
            m_panel.m_closeBtn.enabled = false;
            m_panel.btnRefine.enabled = false;
            MsgHandler.Reg(1618, OnSCEquipRefine);
            CSEquipRefine req = new CSEquipRefine();
            req.itemId = leftItem.itemId;
            req.costItemId = rightItem.itemId;

            var curIdx = GetSelectIdx();
            // The request index is one-based: left slot 0 is sent as 1.
            req.itemIdx = curIdx + 1;
            ConnectAPI.QueuePacket(req);

            MainTownModule.Instance.PauseShowFightVal();
        }

        void OnSCEquipRefine(object data)
        {
            // On failure, fight-value display resumes and only the close button is re-enabled. On
            // success the spin starts.
            MsgHandler.UnReg(1618, OnSCEquipRefine);
            m_resp = data as SCEquipRefine;
            if (!m_resp.ret)
            {
                MainTownModule.Instance.StartShowFightVal();
                m_panel.m_closeBtn.enabled = true;
                return;
            }
            PlayAnimation();
        }

        /// <summary>
        /// Clears the stop index and the counters, starts the delay level at ANI_FRAME_INIT and
        /// shows the highlight, so Update begins stepping.
        /// </summary>
        void PlayAnimation()
        {
            m_IsPlayAni = true;
            m_rightFinalIdx = -1;

            m_frameCount = 0;
            m_frameTimes = 0;
            m_ani4Frame = ANI_FRAME_INIT;
            m_panel.imgSelect.SetActive(true);
        }

        public override void Update()
        {
            base.Update();
            if (!m_IsPlayAni)
            {
                return;
            }
            //播放动画，每3帧转一次，到了最后3个属性的时候，需要将慢速转动，转4次将可以回到自己之前选择的属性上
            m_frameCount++;
            // Each step waits m_ani4Frame + 1 frames, or one frame while the level is negative,
            // and every three steps the level rises. Levels -2, -1 and 0 give nine one-frame
            // steps, then three steps each at 2, 3 and 4 frames.
            if (m_frameCount > m_ani4Frame)
            {
                m_frameCount = 0;

                m_frameTimes++;
                if (m_frameTimes >= 3)
                {
                    m_frameTimes = 0;
                    m_ani4Frame++;
                }
                // At the maximum level, the stop index becomes the first right property whose
                // value equals the reply's first basic property value. If none matches it stays -1
                // and the highlight keeps cycling.
                if (m_ani4Frame == m_ani4FrameMax)
                {
                    for (int i = 0; i < rightItem.dEquip.plusPropList.Count; i++)
                    {
                        var propValue = rightItem.dEquip.plusPropList[i];
                        if (propValue.value == m_resp.basicProp[0].value)
                        {
                            m_rightFinalIdx = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                return;
            }

            // Wraps the highlight back to the first right property.
            if (m_rightIdx >= m_panel.lstRightProps.Count())
            {
                m_rightIdx = 0;
            }
            var prop = m_panel.lstRightProps.GetChild<EquipProb>(m_rightIdx);
            m_panel.imgSelect.transform.position = prop.transform.position;
            //播完结束，选中右侧的
            if (m_rightFinalIdx != -1 && m_rightFinalIdx == m_rightIdx)
            {
                // Stopping: the chosen property's effect appears after 0.1 s, and ShowResult runs
                // after 0.2 s.
                m_IsPlayAni = false;
                var selectedProb = m_panel.lstRightProps.GetChild<EquipProb>(m_rightFinalIdx);

                ApplicationMgr.Get().ScheduleCallback(0.1f, false, (obj) =>
                {
                    prop.goEffect.SetActive(true);
                }, null);
                ApplicationMgr.Get().ScheduleCallback(0.2f, false, ShowResult, null);
            }
            else
            {
                m_rightIdx++;
            }
        }

        /// <summary>
        /// Finds the left property being replaced, using a new DPropValue when an empty slot was
        /// chosen. 0.6 s later it restores fight-value display, closes this panel and opens
        /// ChangeProbResultPanel with the reply, that property and the left item's sn.
        /// </summary>
        void ShowResult(object data)
        {
            var selIdx = GetSelectIdx(); 
            var selectProb = m_panel.lstLeftProps.GetChild<EquipProb>(selIdx);

            DPropValue selectProp = new DPropValue();
            if (selIdx < leftItem.dEquip.plusPropList.Count)
            {
                selectProp = leftItem.dEquip.plusPropList[selIdx];
            }
            ApplicationMgr.Get().ScheduleCallback(0.6f, false, (obj) =>
            {
                MainTownModule.Instance.StartShowFightVal();
                this.ClosePanel();
                Singleton<PanelManager>.Instance.Open<ChangeProbResultPanel>(new EquipRefineShowData(m_resp,selectProp,leftItem.itemSn));
            }, null);
        }



        /// <summary>
        /// Returns the index of the first toggled-on left slot, or 0 when none is on. Any empty
        /// slot maps to emptyIdx, so choosing slot 5 of an item with four properties still yields
        /// 4.
        /// </summary>
        public int GetSelectIdx()
        {
            int selectIdx = 0;
            for (int i = 0; i < m_panel.lstLeftProps.Count(); i++)
            {
                EquipProb child = m_panel.lstLeftProps.GetChild<EquipProb>(i);
                if (child.tglSelected.isOn)
                {
                    if (child.propVal == null)
                    {
                        selectIdx = emptyIdx;
                    }
                    else
                    {
                        selectIdx = i;
                    }
                    break;
                }
            }
            return selectIdx;
        }

        public void OnRuleClick()
        {

        }
    }
}
