/*
 * Runs a weekly lottery panel that has three sub-views: a main chest grid, an award view and a
 * rank view. Init subscribes handlers to Messenger events and DeInit removes them. Each time the
 * panel is shown, it asks LotteryModule for box, rank and time data, and the event handlers then
 * read the results back from LotteryModel. SetPanelType switches between the sub-views and
 * refreshes the chosen one, and the award view takes one queued draw off LotteryModel per call
 * until the queue is empty. While the panel is visible, Update refreshes the countdown text once
 * per ONCE_TIME seconds and counts the two boom totals up a step each frame.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core;
using UniCore;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using msg;
using System.Linq;

namespace SoltaDor
{
    public class WeekLotteryCtrl : BaseCtrl
    {
        /// <summary>
        /// Set in Init and used by nearly every method here, so Init must run before any event
        /// handler, button callback or Update.
        /// </summary>
        private WeekLotteryPanel m_panel;
        /// <summary>
        /// Seconds of real time between countdown refreshes in Update.
        /// </summary>
        private float ONCE_TIME = 1;
        /// <summary>
        /// Time left until the next start or end moment. SetTime writes it and TimeStr reads it, so
        /// TimeStr is only meaningful after SetTime has run.
        /// </summary>
        TimeSpan timer;
        /// <summary>
        /// Value of realtimeSinceStartup at the last countdown refresh. It starts at 0, so the
        /// first visible Update after one second of app time refreshes at once.
        /// </summary>
        private float m_preTime;

        /// <summary>
        /// Box index saved by OpenBoxTip and sent by GetBoxAward.
        /// </summary>
        private int index;

        /// <summary>
        /// Update uses the fields ending in 2 for m_Bboom and those ending in 3 for m_mboom. The
        /// current value rises by the add value each frame until it reaches the final value.
        /// </summary>
        private int m_curScore1;
        private int m_curScore2;
        private int m_curScore3;
        private int m_addScore1;
        private int m_addScore2;
        private int m_addScore3;
        private int m_finalScore1;
        private int m_finalScore2;
        private int m_finalScore3;
        private float m_showScoreTimes = 0.5f;
        private bool m_showScoreAni1;
        private bool m_showScoreAni2;
        private bool m_showScoreAni3;

        /// <summary>
        /// Cached from the scene on the first LoadShowEntity. If no PlayerPositionInfo is found it
        /// stays null, and the lookup is tried again on the next showing.
        /// </summary>
        private Transform m_positionInfoTrans;
        /// <summary>
        /// Created in LoadShowEntity and disposed and cleared in OnPanelHide, so each showing
        /// builds a new model.
        /// </summary>
        public ShowEntity m_showEntity;
        private int counts;


        public WeekLotteryCtrl()
        {
        }

        /// <summary>
        /// Each listener added here has a matching RemoveListener in DeInit with the same event
        /// name, delegate and generic argument.
        /// </summary>
        public override void Init()
        {
            base.Init();
            m_panel = Panel as WeekLotteryPanel;
            Messenger.AddListener(EventName.WeekLottery, IntoShowAward);
            Messenger.AddListener(EventName.WeekLotteryInfo, FreshMainInfo);
            Messenger.AddListener(EventName.WeekLotteryRank, SetRankInfo);
            Messenger<bool>.AddListener(EventName.WeekLotteryBoom, FreshBoomInfo);
            Messenger.AddListener(EventName.WeekOpenBox, OnWeekOpenBox);
            Messenger<DWeekendPrize>.AddListener(EventName.WeekBox, OpenBoxTip);
            Messenger.AddListener(EventName.WeekBtnEnable, SetBtnEnableTrue);
        }


        public override void DeInit()
        {
            base.DeInit();
            Messenger.RemoveListener(EventName.WeekLottery, IntoShowAward);
            Messenger.RemoveListener(EventName.WeekLotteryInfo, FreshMainInfo);
            Messenger.RemoveListener(EventName.WeekLotteryRank, SetRankInfo);
            Messenger<bool>.RemoveListener(EventName.WeekLotteryBoom, FreshBoomInfo);
            Messenger.RemoveListener(EventName.WeekOpenBox, OnWeekOpenBox);
            Messenger<DWeekendPrize>.RemoveListener(EventName.WeekBox, OpenBoxTip);
            Messenger.RemoveListener(EventName.WeekBtnEnable, SetBtnEnableTrue);
        }

        /// <summary>
        /// Server requests go out first. The sub-view and texts below are then filled from whatever
        /// LotteryModel already holds, and the event handlers refresh them when the replies arrive.
        /// </summary>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            LotteryModule.Instance.RequestWeekBoxesInfo();
            LotteryModule.Instance.RequestMyRankInfo();
            RequestTime();
            LoadShowEntity(GlobalParamConfig.WeekNpcModel);
            SetPanelType(WeekPanelType.Main);
            // With true, the boom counters are set up to count up. When MyWeekInfo exists,
            // FreshBoomInfo(false) below then calls FreshRankInfo(false), which clears both
            // animation flags and writes the totals directly.
            FreshRankInfo(true);
            m_panel.m_freshRank.enabled = true;
            CloseTip();
            FreshBoomInfo(false);
            // The draw button is hidden while TimeHasSt is true. SetTime applies the same rule
            // again every second.
            m_panel.m_GetMain.gameObject.SetActive(!LotteryModel.Instance.TimeHasSt());
            m_panel.m_costNum.text = LotteryModel.Instance.HasTen ? SysMsgManager.GetMsg(18014) : SysMsgManager.GetMsg(18013);
        }

        public override void OnPanelHide()
        {
            // ReadPoint(-1) is sent before the base hide runs. The model is then disposed so it is
            // not kept while the panel is closed.
            LotteryModule.Instance.ReadPoint(-1);
            base.OnPanelHide();
            if (null != m_showEntity)
            {
                m_showEntity.DeInit();
                m_showEntity = null;
            }
        }

        //请求下期开始时间 防止界面未刷新
        private void RequestTime()
        {
            // An STtime of 0 means the next start time is not known yet, so it is asked for only
            // in that case.
            if (LotteryModel.Instance.STtime == 0)
            {
                LotteryModule.Instance.RequsetWeekTime();
            }
        }

        /// <summary>
        /// The enum's integer value indexes m_typePanel, so the order of WeekPanelType must match
        /// the order of the panel array. Every sub-view is deactivated before the chosen one is
        /// activated.
        /// </summary>
        void SetPanelType(WeekPanelType type, bool hasScroll = false)
        {
            // WeekType is stored before the refresh runs because SetMatInfo checks it to decide
            // whether to show the not-enough-material tip.
            LotteryModel.Instance.WeekType = type;
            for (int i = 0; i < m_panel.m_typePanel.Length; i++)
            {
                m_panel.m_typePanel[i].SetActive(false);
            }
            m_panel.m_typePanel[(int)type].SetActive(true);

            switch (type)
            {
                case WeekPanelType.Main:
                    FreshMainInfo();
                    break;
                case WeekPanelType.Award:
                    FreshAwardInfo();
                    break;
                case WeekPanelType.Rank:
                    FreshRankInfo();
                    break;
            }
        }

        /// <summary>
        /// Handler for the WeekLottery event. It opens the award view only while the panel is
        /// visible.
        /// </summary>
        void IntoShowAward()
        {
            if (!m_panel.Visible)
            {
                return;
            }
            SetPanelType(WeekPanelType.Award);
        }

        public void OnRankClose()
        {
            if (!m_panel.Visible)
            {
                return;
            }
            SetPanelType(WeekPanelType.Main);
        }

        void FreshMainInfo()
        {
            if (!m_panel.Visible)
            {
                return;
            }
            // A WeekSn of zero or less means the week's data has not arrived, so the texts and
            // grid are left as they are.
            if (LotteryModel.Instance.WeekSn <= 0)
            {
                return;
            }
            m_panel.m_costNum.text = LotteryModel.Instance.HasTen ? SysMsgManager.GetMsg(18014) : SysMsgManager.GetMsg(18013);
            SetItems();
            SetMatInfo();
        }

        /// <summary>
        /// When MyWeekInfo is missing, all three texts are reset to zero or the no-rank message.
        /// Otherwise the counters are refreshed and the rank text is set.
        /// </summary>
        void FreshBoomInfo(bool HasScroll)
        {
            if (!m_panel.Visible)
            {
                return;
            }
            if (LotteryModel.Instance.MyWeekInfo == null)
            {
                m_panel.m_Bboom.text = "0";
                m_panel.m_mboom.text = "0";
                m_panel.m_myRank.text = SysMsgManager.GetMsg(18015);
            }
            else
            {
                if (HasScroll)
                {
                    // HasScroll is passed as the callback data, and FreshRankInfo casts it back to
                    // bool. The one-second delay starts the counters after the award view has
                    // closed.
                    ApplicationMgr.Get().ScheduleCallback(1, true, FreshRankInfo, HasScroll);
                }
                else
                {
                    FreshRankInfo(false);
                }
                int rank = LotteryModel.Instance.MyWeekInfo.rank;
                m_panel.m_myRank.text = rank > 0 ? rank.ToString() : SysMsgManager.GetMsg(18015);
            }
        }

        /// <summary>
        /// The data argument must be a boxed bool, or the cast throws. For example, with bBoom 5
        /// and true, the final value becomes 5 and the step becomes 1, so Update shows m_curScore2
        /// + 1 each frame until the text reads 5.
        /// </summary>
        void FreshRankInfo(object data)
        {
            if (LotteryModel.Instance.MyWeekInfo == null)
            {
                m_panel.m_Bboom.text = "0";
                m_panel.m_mboom.text = "0";
                m_panel.m_myRank.text = SysMsgManager.GetMsg(18015);
                return;
            }
            bool updata = (bool)data;
            m_showScoreAni2 = updata;
            m_showScoreAni3 = updata;
            // A value of 0, or a false argument, writes the total straight to the text with no
            // count-up.
            if (LotteryModel.Instance.MyWeekInfo.bBoom > 0 && updata != false)
            {
                m_finalScore2 = LotteryModel.Instance.MyWeekInfo.bBoom;
                m_addScore2 = 1;
            }
            else
            {
                m_panel.m_Bboom.text = LotteryModel.Instance.MyWeekInfo.bBoom.ToString();
            }
            if (LotteryModel.Instance.MyWeekInfo.mBoom > 0 && updata != false)
            {
                m_finalScore3 = LotteryModel.Instance.MyWeekInfo.mBoom;
                m_addScore3 = 1;
            }
            else
            {
                m_panel.m_mboom.text = LotteryModel.Instance.MyWeekInfo.mBoom.ToString();
            }
        }

        /// <summary>
        /// The number shown is how many draws remain after the one about to be shown. For example,
        /// 3 queued shows 2, 1 queued shows 0, and an empty queue gives -1, which hides the badge.
        /// </summary>
        void FreshAwardInfo()
        {
            int count = LotteryModel.Instance.WeekendDraw.Count - 1;
            m_panel.m_downNum.GetComponentInChildren<Text>().text = count.ToString();
            m_panel.m_downNum.SetActive(count >= 0);
            // An empty queue returns to Main and refreshes the counters, animated when
            // HasMyRankChange is set. The flag is then cleared, so later returns do not animate
            // until ShowNextAwardBtn sets it again.
            if (LotteryModel.Instance.WeekendDraw.Count <= 0)
            {
                SetPanelType(WeekPanelType.Main);
                FreshBoomInfo(LotteryModel.Instance.HasMyRankChange);
                LotteryModel.Instance.HasMyRankChange = false;
                return;
            }
            DWeekendDraw draw = LotteryModel.Instance.WeekendDraw.Dequeue();
            // HasUP is replaced by the current draw's upList. Entries from earlier draws do not
            // carry over.
            LotteryModel.Instance.HasUP.Clear();
            LotteryModel.Instance.HasUP.AddRange(draw.upList);

            m_panel.m_awardBoomTxt.gameObject.SetActive(draw.crit != EDrawCrit.CritNone);
            // The crit text is shown only for a crit draw. CritBig uses message 18040 and any
            // other crit uses 18041.
            m_panel.m_awardBoomTxt.text = draw.crit == EDrawCrit.CritBig ? SysMsgManager.GetMsg(18040) : SysMsgManager.GetMsg(18041);
            if (draw.crit == EDrawCrit.CritNone)
            {
                SetAwardData(draw);
            }
            else
            {
                PlayCritAni(draw);
            }
        }

        /// <summary>
        /// The award list is cleared first and the crit text grows from 10 times to normal size
        /// over 0.2 seconds. SetData then fills the list 0.1 seconds after the tween ends.
        /// </summary>
        void PlayCritAni(DWeekendDraw draw)
        {
            m_panel.m_awardList.Clear();
            m_panel.m_awardBoomTxt.transform.localScale = new Vector3(10, 10, 10);
            m_panel.m_awardBoomTxt.transform.DOScale(Vector3.one, 0.2f).OnComplete(() =>
            {
                ApplicationMgr.Get().ScheduleCallback(0.1f, true, SetData, draw);
            });
        }

        /// <summary>
        /// Callback adapter for ScheduleCallback, which hands the draw over as an object.
        /// </summary>
        void SetData(object data)
        {
            SetAwardData(data as DWeekendDraw);
        }

        void SetAwardData(DWeekendDraw draw)
        {
            // WeekboxCount is set before UpdateData so it matches the number of grades in the list
            // being shown.
            LotteryModel.Instance.WeekboxCount = draw.gradeList.Count;
            m_panel.m_awardList.UpdateData(draw.gradeList);
        }


        /// <summary>
        /// Refreshes the rank view from the cached MyWeekInfo, including this player's own texts
        /// and reward boxes.
        /// </summary>
        void FreshRankInfo()
        {
            var data = LotteryModel.Instance.MyWeekInfo;
            // Without MyWeekInfo only the rank list is requested. The panel also asks the server
            // for the full rank list each time it is opened.
            if (data == null)
            {
                LotteryModule.Instance.RequestWeekRank();
                return;
            }
            // A rank of zero or less shows message 181 in place of a number.
            m_panel.m_rankTxt.text = data.rank > 0 ? data.rank.ToString() : SysMsgManager.GetMsg(181);
            m_panel.m_name.text = PlayerModel.Instance.humanInfo.name;
            m_panel.m_MyBboom.text = data.bBoom.ToString();
            m_panel.m_MymBoom.text = data.mBoom.ToString();
            LotteryModule.Instance.RequestWeekRank();
            FreshRankAwards(data.rank);
        }

        /// <summary>
        /// Every box image is hidden first. Then one image is shown per reward entry, up to the
        /// number of images. Each entry is split on ';' into an item sn and an amount, so "1001;3"
        /// shows item 1001's icon with "x3".
        /// </summary>
        void FreshRankAwards(int rank)
        {
            var rankRes = ConfHorseBoxCritRank.Get(rank);
            bool hasAward = rankRes != null;
            // m_hasAward is shown when the rank has no reward row, and m_myAllBox is shown when it
            // has one.
            m_panel.m_hasAward.gameObject.SetActive(!hasAward);
            m_panel.m_myAllBox.gameObject.SetActive(hasAward);
            for (int i = 0; i < m_panel.m_boxImg.Length; i++)
			{
			    m_panel.m_boxImg[i].gameObject.SetActive(false);
			}
            if (!hasAward)
            {
                return;
            }
            for (int i = 0; i < rankRes.rewardItemSn.Length && i < m_panel.m_boxImg.Length; i++)
            {
                m_panel.m_boxImg[i].gameObject.SetActive(true);
                string[] info = rankRes.rewardItemSn[i].Split(';');
                var conf = ConfItem.Get(int.Parse(info[0]));
                string a = conf.icon;
                ImageLoader.LoadSprite(a, m_panel.m_boxImg[i]);
                m_panel.m_boxImg[i].GetComponentInChildren<Text>().text = "x" + info[1];
            }
        }

        void PlayOver()
        {
            GameLog.LandaVel.Debug("宝箱播放完毕", new object[0]);
        }

        /// <summary>
        /// Asks the server for the rank list again and lets the panel update its refresh button.
        /// </summary>
        public void OnFreshBtn()
        {
            LotteryModule.Instance.RequestWeekRank();
            m_panel.SetRefreshTrue();
        }

        /// <summary>
        /// Setting HasMyRankChange means the counters animate once the draw queue runs out. The
        /// background button stays disabled until the WeekBtnEnable event turns it back on.
        /// </summary>
        public void ShowNextAwardBtn()
        {
            m_panel.m_awardList.gameObject.SetActive(true);
            m_panel.m_ballList.gameObject.SetActive(false);
            LotteryModel.Instance.HasMyRankChange = true;
            m_panel.m_awardBgBtn.enabled = false;
            FreshAwardInfo();
        }

        /// <summary>
        /// Pads the model's own WeekData list with null entries up to 30, so the chest grid always
        /// gets 30 cells. For example, 12 entries get 18 nulls.
        /// </summary>
        void SetItems()
        {
            if (LotteryModel.Instance.WeekData.Count < 30)
            {
                int count = LotteryModel.Instance.WeekData.Count;
                for (int i = 0; i < (30 - count); i++)
                {
                    LotteryModel.Instance.WeekData.Add(null);
                }
            }
            m_panel.m_chests.UpdateData(LotteryModel.Instance.WeekData);
        }

        /// <summary>
        /// Costinfo[0] is the cost item sn and Costinfo[1] is the cost per draw. In ten-draw mode
        /// the cost shown is ten times that, so 5 per draw shows 50. If the player holds less than
        /// that, the mode falls back to a single draw and the toggle is cleared, and the tip
        /// appears only on Main.
        /// </summary>
        void SetMatInfo()
        {
            int[] Costinfo = LotteryModel.Instance.WeekLotteryMatData();
            ImageLoader.LoadSprite(ConfItem.Get(Costinfo[0]).icon, m_panel.m_costImg);
            m_panel.m_costCount.text = LotteryModel.Instance.HasTen ? (Costinfo[1] * 10).ToString() : Costinfo[1].ToString();
            if (LotteryModel.Instance.HasTen && (Costinfo[1] * 10) > CommonUtils.GetMoney(Costinfo[0]))
            {
                if (LotteryModel.Instance.WeekType == WeekPanelType.Main)
                {
                    PopupManager.ShowTips(SysMsgManager.GetMsg(18039));
                }
                LotteryModel.Instance.HasTen = false;
                // The cost data is read again after HasTen is cleared, and the icon and count are
                // redrawn from it.
                Costinfo = LotteryModel.Instance.WeekLotteryMatData();
                ImageLoader.LoadSprite(ConfItem.Get(Costinfo[0]).icon, m_panel.m_costImg);
                m_panel.m_costCount.text = Costinfo[1].ToString();
                m_panel.m_tenGet.isOn = false;
            }
            m_panel.SetInfoObj();
        }

        /// <summary>
        /// Requests 10 draws in ten-draw mode and 1 otherwise. The background button is disabled
        /// until the WeekBtnEnable event turns it back on.
        /// </summary>
        public void OnMainBtn()
        {
            int conutNum = LotteryModel.Instance.HasTen ? 10 : 1;
            LotteryModule.Instance.RequestWeekLotteory(conutNum);
            m_panel.m_awardBgBtn.enabled = false;
        }

        public void OpenRankPanel()
        {
            SetPanelType(WeekPanelType.Rank);
        }

        /// <summary>
        /// Handler for the rank reply. It fills the rank list, then this player's row.
        /// </summary>
        void SetRankInfo()
        {
            if (!m_panel.Visible)
            {
                return;
            }
            m_panel.m_rankList.UpdateData(LotteryModel.Instance.WeekRankInfo);
            var data = LotteryModel.Instance.MyWeekInfo;
            if (data == null)
            {
                m_panel.m_rankTxt.text = (SysMsgManager.GetMsg(181));
                m_panel.m_name.text = PlayerModel.Instance.humanInfo.name;
                m_panel.m_MyBboom.text = "0";
                m_panel.m_MymBoom.text = "0";
                m_panel.m_hasAward.gameObject.SetActive(true);
                m_panel.m_myAllBox.gameObject.SetActive(false);
                return;
            }
            m_panel.m_rankTxt.text = data.rank.ToString();
            m_panel.m_name.text = PlayerModel.Instance.humanInfo.name;
            m_panel.m_MyBboom.text = data.bBoom.ToString();
            m_panel.m_MymBoom.text = data.mBoom.ToString();
            // Ranks 1 to 3 get their own rank image and every other rank uses image 4. For
            // example, rank 2 loads "ui_horse_Rank002" and rank 7 loads "ui_horse_Rank004".
            int ceng;
            if (data.rank <= 3)
            {
                ceng = data.rank;
            }
            else
            {
                ceng = 4;
            }
            // A rank of zero or less also uses image 4 and replaces the number with message 181.
            if (data.rank <= 0)
            {
                ceng = 4;
                m_panel.m_rankTxt.text = SysMsgManager.GetMsg(181);
            }

            // Only ranks 1 to 3 move the rank text up by 7.8 units.
            float value = data.rank <= 3 && data.rank > 0 ? 7.8f : 0;
            m_panel.m_rankTxt.rectTransform.localPosition = new Vector3(0, value, 0);
            ImageLoader.LoadSprite("ui_horse_Rank00" + ceng, m_panel.m_rankImg);
            FreshRankAwards(data.rank);
        }

        /// <summary>
        /// Toggle callback. It stores the mode, updates the cost label, and may turn the mode back
        /// off inside SetMatInfo.
        /// </summary>
        public void SetToggle(bool HasTen)
        {
            LotteryModel.Instance.HasTen = HasTen;
            m_panel.m_costNum.text = HasTen ? SysMsgManager.GetMsg(18014) : SysMsgManager.GetMsg(18013);
            SetMatInfo();
        }

        /// <summary>
        /// When TimeHasSt is true, the countdown runs to STtime with message 18018 and the warning
        /// is shown. Otherwise it runs to EDtime with message 18020, and the draw controls are
        /// shown.
        /// </summary>
        void SetTime()
        {
            bool hasMatch = LotteryModel.Instance.TimeHasSt();
            m_panel.m_warnInfo.gameObject.SetActive(hasMatch);
            m_panel.m_backTime.gameObject.SetActive(!hasMatch);
            m_panel.m_GetMain.gameObject.SetActive(!hasMatch);
            m_panel.m_tenGet.gameObject.SetActive(!hasMatch);
            long Date = !hasMatch ? LotteryModel.Instance.EDtime : LotteryModel.Instance.STtime;
            timer = ChatModel.Instance.DateDiff(TimeModule.Instance.ServerTime, Date);
            if (hasMatch)
            {

                var str = TimeStr(18018);
                m_panel.m_rankBackTime.text = str;
                m_panel.m_warnInfo.text = str;
            }
            else
            {
                var str = TimeStr(18020);
                m_panel.m_backTime.text = str;
                m_panel.m_rankBackTime.text = str;
            }
            // Once the target time has passed, the countdown texts are hidden and the times are
            // asked for again. This repeats every second until the model holds a time still ahead.
            if (timer.TotalSeconds <= 0)
            {
                m_panel.m_backTime.gameObject.SetActive(false);
                m_panel.m_rankBackTime.gameObject.SetActive(false);
                LotteryModule.Instance.RequsetWeekTime();
            }

        }

        /// <summary>
        /// Picks the format by size: days and hours above one day, hours and minutes above one
        /// hour, and minutes and seconds below one hour. For example, 1 day 5 hours gives 18044
        /// with 1 and 5. A span of exactly one day or exactly one hour matches no branch and
        /// returns an empty string.
        /// </summary>
        private string TimeStr(int sysMsg2)
        {
            var str = string.Empty;
            var str2 = string.Empty;
            if (timer.TotalDays > 1)
            {
                str2 = string.Format(SysMsgManager.GetMsg(18044), timer.Days, timer.Hours);
                str = string.Format(SysMsgManager.GetMsg(sysMsg2), str2);
            }
            else if (timer.TotalDays < 1 && timer.TotalHours > 1)
            {
                str2 = string.Format(SysMsgManager.GetMsg(18045), timer.Hours, timer.Minutes);
                str = string.Format(SysMsgManager.GetMsg(sysMsg2), str2);
            }
            else if (timer.TotalHours < 1)
            {
                str2 = string.Format(SysMsgManager.GetMsg(18046), timer.Minutes, timer.Seconds);
                str = string.Format(SysMsgManager.GetMsg(sysMsg2), str2);
            }
            return str;
        }

        /// <summary>
        /// Returns before base.Update while the panel is hidden, so neither the countdown nor the
        /// counters advance then.
        /// </summary>
        public override void Update()
        {
            if (!m_panel.Visible)
            {
                return;
            }
            base.Update();
            // realtimeSinceStartup ignores Time.timeScale, so the countdown still refreshes when
            // game time is scaled or paused.
            if (Time.realtimeSinceStartup - m_preTime > ONCE_TIME)
            {
                m_preTime = Time.realtimeSinceStartup;
                SetTime();
            }

            if (m_showScoreAni2)
            {
                m_curScore2 += m_addScore2;
                if (m_curScore2 > m_finalScore2)
                {
                    m_curScore2 = m_finalScore2;
                }
                m_panel.m_Bboom.text = m_curScore2.ToString();
                m_showScoreAni2 = m_curScore2 < m_finalScore2 ? true : false;
            }

            if (m_showScoreAni3)
            {
                m_curScore3 += m_addScore3;
                if (m_curScore3 > m_finalScore3)
                {
                    m_curScore3 = m_finalScore3;
                }
                m_panel.m_mboom.text = m_curScore3.ToString();
                m_showScoreAni3 = m_curScore3 < m_finalScore3 ? true : false;
            }
        }

        void SetTxtInfo(bool isAni, int m_curScore, int m_addScore, int m_finalScore, Text txt)
        {
            if (isAni)
            {
                m_curScore += m_addScore;
                if (m_curScore > m_finalScore)
                {
                    m_curScore = m_finalScore;
                }
                txt.text = m_curScore.ToString();
                isAni = m_curScore < m_finalScore ? true : false;
            }
        }

        void OnWeekOpenBox()
        {
            CloseTip();
        }

        /// <summary>
        /// Shows the tip for the box's grade. LotteryModel.nums holds the Rongyu result, with [0]
        /// the item sn and [1] the amount, and the index is kept for GetBoxAward.
        /// </summary>
        void OpenBoxTip(DWeekendPrize data)
        {
            if (data == null)
            {
                return;
            }
            m_panel.m_boxTipObj.SetActive(true);
            m_panel.m_closeTipBtn.gameObject.SetActive(true);
            int nums = LotteryModel.Instance.GetParamInfo(data.grade);
            var conf = ConfItem.Get(nums);
            m_panel.m_quatilyTxt.text = data.grade.ToString();
            m_panel.m_boxname.text = conf.name;
            LotteryModel.Instance.nums = LotteryModule.Instance.Rongyu(data.grade);
            string name = ConfItem.Get(LotteryModel.Instance.nums[0]).name;
            m_panel.m_boxInfo.text = conf.desc + "\n" + name + ": " + LotteryModel.Instance.nums[1];
            // The claim button is shown only while TimeHasSt is true, and the warning text is
            // shown otherwise.
            m_panel.m_getAward.gameObject.SetActive(LotteryModel.Instance.TimeHasSt());
            m_panel.m_boxwarnTxt.gameObject.SetActive(!LotteryModel.Instance.TimeHasSt());
            index = data.index;
        }


        /// <summary>
        /// Sends the index saved by the last OpenBoxTip. Before any tip has been shown it is 0.
        /// </summary>
        public void GetBoxAward()
        {
            LotteryModule.Instance.RequestOpenBox(index);
        }

        public void CloseTip()
        {
            m_panel.m_boxTipObj.SetActive(false);
            m_panel.m_closeTipBtn.gameObject.SetActive(false);
        }

        /// <summary>
        /// Creates the model at the cached scene position the first time. If the model already
        /// exists, it only resets its rotation.
        /// </summary>
        private void LoadShowEntity(int modelsn)
        {
            if (m_positionInfoTrans == null)
            {
                PlayerPositionInfo positionInfo = SceneModule.Instance.GetSceneComponent<PlayerPositionInfo>(m_panel.SceneName);
                if (positionInfo != null)
                {
                    m_positionInfoTrans = positionInfo.transform;
                }
            }
            if (m_showEntity == null)
            {
                m_showEntity = new ShowEntity();
                m_showEntity.Init(modelsn, m_positionInfoTrans);
            }
            else
            {
                m_showEntity.ResetRotation();
            }
        }

        /// <summary>
        /// Shows or hides the model together with the UI scene.
        /// </summary>
        public override void OnUISceneShow(bool visible)
        {
            base.OnUISceneShow(visible);
            if (null != m_showEntity)
            {
                m_showEntity.Visible = visible;
            }
        }

        /// <summary>
        /// Handler for the WeekBtnEnable event. It turns the background button back on after
        /// OnMainBtn or ShowNextAwardBtn disabled it.
        /// </summary>
        private void SetBtnEnableTrue()
        {
            m_panel.m_awardBgBtn.enabled = true;
        }

    }
}
