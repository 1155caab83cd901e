/*
 * Quest-complete pop-up. On show it closes itself at once unless the current quest is finished.
 * Otherwise it animates in, signals the guide that the dungeon is not finished, fills rewards and
 * title, and closes any open RepOverPanel. On hide it resets task flags and, while the current
 * task has not ended, broadcasts messages for the main town map or the time dragon panel.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class TaskOverCtrl : BaseCtrl
    {
        private TaskOverPanel m_panel;
        private string[] m_awardStrings;

        public TaskOverCtrl() : base()
        {
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as TaskOverPanel;
        }

        public override void DeInit()
        {
            base.DeInit();

        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            ConfQuest confquest = ConfQuest.Get(PlayerTaskModel.Instance.taskNow);
            // Returning before any setup leaves canshowtaskover and the guide state untouched when
            // the quest is not finished.
            if(!confquest.isQuestFinish)
            {
                ClosePanel();
                return;
            }
            m_panel.m_closeBtn.enabled = false;
            m_panel.BtnEnable();
            m_panel.m_bg.localScale = Vector3.zero;
            m_panel.m_bg.DOScale(1, 0.2f);
            // Paired with the true broadcast in OnPanelHide, which fires only while
            // TimeDragonPanel is open.
            Messenger<bool>.Broadcast(MessageType.M_Guide_RepFinish, false);
            SetAward(PlayerTaskModel.Instance.taskNow);
            SetTitle(PlayerTaskModel.Instance.taskNow);
            // TaskAwardsCtrl.OnPanelHide reads this flag to choose between the current and the
            // next task id.
            PlayerTaskModel.Instance.canshowtaskover = false;
            if(Singleton<PanelManager>.Instance.IsPanelOpen<RepOverPanel>())
            {
                Singleton<PanelManager>.Instance.Close<RepOverPanel>();
            }

        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            PlayerTaskModel.Instance.HasTransTaskOver = 0;
            // The new-offer notice is broadcast and new-unlock marks are cleared only in the main
            // town map, and only while taskNow has not ended.
            if (SceneModule.Instance.IsInMainTownMap&&!PlayerTaskModel.Instance.HasEndTask(PlayerTaskModel.Instance.taskNow))
            {
                Messenger.Broadcast(MessageType.M_TaskofferShowNew);
                PlayerModel.Instance.clearNewUnlockMod();
            }
            // Set on every hide, even when the show returned early because the quest was not
            // finished.
            PlayerTaskModel.Instance.HasTimeDragonEnd = true;
            if (Singleton<PanelManager>.Instance.IsPanelOpen<TimeDragonPanel>() && !PlayerTaskModel.Instance.HasEndTask(PlayerTaskModel.Instance.taskNow))
            {
                Messenger<bool>.Broadcast(MessageType.M_Guide_RepFinish, true);
            }
        }

        private void SetBgWidth(int count)
        {
            if (count <= 3)
            {
                m_panel.m_bg.sizeDelta = new Vector2(880f, 320f);
            }
            else if (count <= 6)
            {
                m_panel.m_bg.sizeDelta = new Vector2(880f, 460f);
                m_panel.m_awardBg.sizeDelta = new Vector2(500f, m_panel.m_awardBg.sizeDelta.y);
            }
            else
            {
                m_panel.m_bg.sizeDelta = new Vector2(880f, 460f);
                m_panel.m_awardBg.sizeDelta = new Vector2(777f, m_panel.m_awardBg.sizeDelta.y);
            }
        }

        /// <summary>
        /// Passes at most ten ';'-split rewards to TaskModule.SetAwards, without hiding slots
        /// first. With 13 rewards, 13 is logged and 10 are shown.
        /// </summary>
        private void SetAward(int id)
        {
            string[] rewards = ConfQuest.Get(id).reward;
            if (rewards.Length > 10)
                GameLog.LandaVel.Debug(id + "任务表,奖励超过10个了!现在是" + rewards.Length);
            List<string[]> awards = new List<string[]>();
            for (int i = 0; i < rewards.Length; i++)
            {
                m_awardStrings = rewards[i].Split(';');
                // 10个占位格
                if (i < 10)
                {
                    awards.Add(m_awardStrings);
                }
            }
            TaskModule.Instance.SetAwards(m_panel.m_awards, awards, OnAwardClick);
        }

        /// <summary>
        /// The type check reads taskNow, not id. The shown caller passes taskNow, so they match.
        /// Type 1 uses m_titleText; any other type uses m_branthtitle, and the unused label is
        /// hidden.
        /// </summary>
        private void SetTitle(int id)
        {
            if (TaskModule.Instance.GetTaskType(PlayerTaskModel.Instance.taskNow) == 1)
            {
                m_panel.m_titleText.gameObject.SetActive(true);
                m_panel.m_branthtitle.gameObject.SetActive(false);
                m_panel.m_titleText.text = ConfQuest.Get(id).name;
            }
            else
            {
                m_panel.m_titleText.gameObject.SetActive(false);

                m_panel.m_branthtitle.gameObject.SetActive(true);
                m_panel.m_branthtitle.text = ConfQuest.Get(id).name;
            }
        }

        private void OnAwardClick(ConfItem item)
        {
            TaskModule.Instance.ShowTip(item);
        }
    }
}
