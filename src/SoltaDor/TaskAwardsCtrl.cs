/*
 * Controller for a quest-point reward panel. The show data is a bool that sets the close-button
 * state and picks which description is shown. On hide it may broadcast a guide-run message for
 * finishType 2 quests, choosing the next task based on flags other panels set.
 */
using System;
using System.Collections.Generic;


namespace SoltaDor
{
    public class TaskAwardsCtrl : BaseCtrl
    {
        private TaskAwardsPanel m_panel;
        public TaskAwardsCtrl() : base()
        {
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as TaskAwardsPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            // data must be a boxed bool, or the cast throws. When it is true, m_closeBtn is
            // enabled and m_closeDownBtn is hidden; when false, it is the reverse.
            bool canpass = (bool)data;
            m_panel.m_closeBtn.enabled = canpass;
            m_panel.m_closeDownBtn.gameObject.SetActive(!canpass);
            base.OnPanelShow(data);
            int pointId = PlayerTaskModel.Instance.Point;
            // A Point of 0 counts as unset, and the id is then derived from HasTransTaskOver.
            if (pointId == 0)
            {
                pointId = TaskModule.Instance.FigureOutPointSn(PlayerTaskModel.Instance.HasTransTaskOver);
            }
            ConfQuestPoint confpoint = ConfQuestPoint.Get(pointId);
            m_panel.m_titleTxt.text = confpoint.name;
            if (canpass)
                m_panel.m_mainInfo.text = confpoint.blockDesc;
            else
                m_panel.m_mainInfo.text = confpoint.unblockDesc;
            UpdataAward(pointId);
        }

        /// <summary>
        /// Same rule as the quest pop-ups: split each reward on ';' and pass at most the first ten,
        /// with no log and no slot hiding.
        /// </summary>
        private void UpdataAward(int id)
        {
            ConfQuestPoint confpoint = ConfQuestPoint.Get(id);
            string[] rewards = confpoint.reward;
            List<string[]> awards = new List<string[]>();
            for (int i = 0; i < rewards.Length; i++)
            {
                string[] m_reward = rewards[i].Split(';');
                // 10个占位格
                if (i < 10)
                {
                    awards.Add(m_reward);
                }
            }
            TaskModule.Instance.SetAwards(m_panel.m_awards, awards, OnAwardClick);
        }

        private void OnAwardClick(ConfItem item)
        {
            TaskModule.Instance.ShowTip(item);
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            PlayerTaskModel.Instance.HasTransTaskOver = 0;
            ConfQuest confquest = ConfQuest.Get(PlayerTaskModel.Instance.taskNow);
            // canshowtaskover is cleared by TaskOverCtrl when its panel shows. A main quest (type
            // 1) with the flag cleared reruns the guide on PlayerModel.TaskiD. Any other case
            // moves to the task after taskNow.
            if (confquest.finishType == 2)//话本任务
            {
                //如果主线任务没完成就停止继续，否则接着做下一个
                if (confquest.type == 1 && !PlayerTaskModel.Instance.canshowtaskover)
                {
                    Messenger<int>.Broadcast(MessageType.M_Guide_Run, PlayerModel.Instance.TaskiD);
                }
                else
                {
                    Messenger<int>.Broadcast(MessageType.M_Guide_Run, PlayerTaskModel.Instance.GetNextTaskID(PlayerTaskModel.Instance.taskNow));
                }
            }
        }

    }
}
