/*
 * Shows a quest's title and up to ten rewards. OnPanelShow takes the quest id as data and pops the
 * background in from zero scale. SetAward then splits each reward string on ';' and passes the
 * pieces to TaskModule.SetAwards with a click handler that opens an item tip.
 */
namespace SoltaDor
{
    using System.Collections.Generic;
    using System;
    using DG.Tweening;

    public class AwardItemCtrl : BaseCtrl
    {
        private AwardItemPanel m_panel;
        private string[] m_awardStrings;
        private int id;
        public override void DeInit()
        {
            base.DeInit();
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as AwardItemPanel;
        }


        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            //动画
            m_panel.m_bg.localScale = UnityEngine.Vector3.zero;
            m_panel.m_bg.DOScale(1, 0.2f);

            // data must be a boxed int, because any other type throws on this cast.
            id = (int)data;
            SetTitle(id);
            SetAward(id);
        }

        private void SetTitle(int id)
        {
            m_panel.m_titleText.text = ConfQuest.Get(id).name;
        }

        private void SetAward(int id)
        {
            string[] reward = ConfQuest.Get(id).reward;
            // More than ten rewards are only logged, and entries past the tenth are dropped below:
            // 12 rewards show just the first 10.
            if (reward.Length > 10)
            {
                GameLog.LandaVel.Debug(id + "任务表,奖励超过10个了!现在是" + reward.Length);
            }
            List<string[]> list = new List<string[]>();
            for (int i = 0; i < reward.Length; i++)
            {
                // Each reward string is split into its ';'-separated fields before SetAwards
                // interprets them.
                m_awardStrings = reward[i].Split(new char[1] { ';' });
                if (i < 10)
                {
                    list.Add(m_awardStrings);
                }
            }
            TaskModule.Instance.SetAwards(m_panel.m_awards, list, OnAwardClick);
        }
        private void OnAwardClick(ConfItem item)
        {
            TaskModule.Instance.ShowTip(item);
        }
    }
}
