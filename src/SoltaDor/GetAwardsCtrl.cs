/*
 * Drives the reward panel shown after a box opens. OnPanelShow clears the list and takes the
 * rewards passed in, or falls back to LotteryModel.awardBoxDatas. SetInfo then resets the shared
 * animation counters and fills the list, which starts each AwardBoxItem's staggered animation. In
 * week mode it also picks the next box and loads its image. The close button and next-box image
 * stay hidden until the last entry broadcasts LOTTERY_SHOW_BTN and showBtn reveals them.
 * OpenNextBox then asks the server to open that box.
 */
using System.Collections.Generic;
using System.Linq;

namespace SoltaDor
{
    /// <summary>
    /// 这是领取奖励，点击打开宝箱界面
    /// </summary>
    public class GetAwardsCtrl : BaseCtrl
    {
        private GetAwardsPanel m_panel;
        private msg.DWeekendPrize newbox;
        public override void Init()
        {
            base.Init();
            m_panel = Panel as GetAwardsPanel;
            // This listener is paired with the RemoveListener in DeInit.
            Messenger.AddListener(MsgIdConst.LOTTERY_SHOW_BTN, showBtn);
        }
        public override void DeInit()
        {
            base.DeInit();
            Messenger.RemoveListener(MsgIdConst.LOTTERY_SHOW_BTN, showBtn);
        }
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            if (m_panel.list.Count()>0)
            {
                m_panel.list.Clear();
            }
            var datas = data as List<msg.DProduce>;
            if (datas == null)
            {
                datas = LotteryModel.Instance.awardBoxDatas;
            }
            // With no rewards the method returns before SetInfo and before the buttons are hidden
            // below.
            if (datas.Count <= 0)
            {
                return;
            }
            int boxIndex = 0;
            // Clearing newbox keeps a box from an earlier show from being offered. In Chall mode
            // it stays null, so showBtn reveals only the close button.
            newbox = null;
            SetInfo(datas);
            switch (ChallengeModel.Instance.BoxOpentypeInfo)
            {
                case BoxOpenType.Week:
                    boxIndex = LotteryModel.Instance.GetNextBoxIndex();
                    // A negative index means no box is left. The method returns early, skipping
                    // the button hiding at the end.
                    if (boxIndex < 0)
                    {
                        m_panel.m_nextboxImg.gameObject.SetActive(false);
                        return;
                    }
                    newbox = LotteryModel.Instance.WeekData[boxIndex];
                    int imgIndex = LotteryModel.Instance.GetBoxIndex(newbox.grade);
                    // The box index is zero-based and the sprite suffix is one-based, so index 0
                    // loads Icon_Lottery_box001.
                    ImageLoader.LoadSprite("Icon_Lottery_box00" + (imgIndex + 1), m_panel.m_nextboxImg);
                    break;
                case BoxOpenType.Chall:
                    break;
            }
            // Both stay hidden until showBtn runs after the last entry's animation.
            m_panel.m_closeBtn.gameObject.SetActive(false);
            m_panel.m_nextboxImg.gameObject.SetActive(false);
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            // On hide it asks the lottery and challenge reward views to refresh, and closes any
            // BoxDescPanel left open.
            Messenger.Broadcast(MsgIdConst.LOTTERY_REFRESH);
            Messenger.Broadcast(MsgIdConst.REFRESH_CHALLANGE_REWARD_ITEM);
            if(Singleton<PanelManager>.Instance.IsPanelOpen<BoxDescPanel>())
                PanelManager.Instance.Close<BoxDescPanel>();
        }
        /// <summary>
        /// 设置宝箱内的奖励
        /// </summary>
        /// <param name="list"></param>
        void SetInfo(List<msg.DProduce> list)
        {
            // This must run before list.UpdateData, because each AwardBoxItem reads boxCount and
            // boxlenth while binding and animating.
            LotteryModel.Instance.AwardAniTran = m_panel.m_anipos;
            LotteryModel.Instance.boxCount = 0;
            LotteryModel.Instance.boxlenth = list.Count;
            m_panel.list.UpdateData(list);
        }

        /// <summary>
        /// 打开下一个宝箱
        /// </summary>
        public void OpenNextBox()
        {
            if (newbox==null)
            {
                PopupManager.ShowTips("没有宝箱可以开启");
                return;
            }
            LotteryModule.Instance.RequestOpenBox(newbox.index);
        }
        void showBtn()
        {
            m_panel.m_closeBtn.gameObject.SetActive(true);
            if (newbox != null)
            {
                m_panel.m_nextboxImg.gameObject.SetActive(true);
            }
        }
    }
}
