/*
 * Client-side controller for the daily and weekend horse lottery: it builds request packets from
 * values held in the LotteryModel singleton and queues them on ConnectAPI, and checks unlock state
 * against the player's unlocked module list. Update polls about once every 0.9 seconds of real
 * time and measures the server clock against the weekend start or end time. It then either posts a
 * one-shot start or end notice or hands the matching notice config to ShowScrollBar. ShowScrollBar
 * uses GetDNotcieIndex to pick the next trigger still ahead, and when the server time is within
 * FreshTime of a trigger point, AddNoticeToList puts the notice into one of two scroll-bar queues
 * without duplicates.
 */
using System;
using System.Linq;
using msg;
using System.Collections.Generic;
using UnityEngine;
namespace SoltaDor
{
    public class LotteryModule:BaseModule
    {
        /// <summary>
        /// Set by Init; null until the module has been initialized.
        /// </summary>
        public static LotteryModule Instance;
        /// <summary>
        /// Remaining time computed on the last Update tick and passed on to the will-start and
        /// will-end helpers.
        /// </summary>
        private TimeSpan timer;
        /// <summary>
        /// Minimum real-time gap, in seconds, between two Update checks.
        /// </summary>
        private float ONCE_TIME = 0.9f;
        /// <summary>
        /// Time.realtimeSinceStartup of the last check; starting at 0 lets the first eligible
        /// Update run the check.
        /// </summary>
        private float m_preTime = 0;

        /**一次动画更新时间*/
        private int FreshTime = 1300;

        public override void Init()
        {
            base.Init();
            Instance = this;
            Enable = true;
        }

        #region 挑战

        /// <summary>
        /// 检查挑战次数
        /// </summary>
        public bool CheckTurn()
        {
            // Only a zero DropCount lets a new challenge start; any other value shows system
            // message 18025 and returns false.
            bool first = LotteryModel.Instance.DropCount == 0;
            if (!first)
            {
                PopupManager.ShowTips(SysMsgManager.GetMsg(18025));
            }
            return first;
        }

        /// <summary>
        /// 请求排行榜
        /// </summary>
        public void RequestList()
        {
            // Asks for the results of the current DayType section.
            CSLotteryDailyResult dq = new CSLotteryDailyResult();
            dq.section = LotteryModel.Instance.DayType;
            ConnectAPI.QueuePacket(dq);
        }

        /// <summary>
        /// 请求挑战信息
        /// </summary>
        public void RequestMyRankInfo()
        {
            CSRankLotteryWeekendSelf self = new CSRankLotteryWeekendSelf();         
            ConnectAPI.QueuePacket(self);
        }

        /// <summary>
        /// 发送挑战次数
        /// </summary>
        public void SendLotteryCount()
        {            
            // Nothing is sent when no draws are pending.
            if (LotteryModel.Instance.SendCount <= 0)
                return;

            CSLotteryDailyDraw count = new CSLotteryDailyDraw();
            count.section = LotteryModel.Instance.DayType;
            count.count = LotteryModel.Instance.SendCount;           
            // The pending count is zeroed before queueing, so a repeated call sends nothing until
            // SendCount grows again.
            LotteryModel.Instance.SendCount = 0;
            ConnectAPI.QueuePacket(count);
        }

        /// <summary>
        /// 请求领奖
        /// </summary>
        public void RequestAwards()
        {
            // CanAuto is cleared before the award request goes out.
            LotteryModel.Instance.CanAuto = false;
            CSLotteryDailyPick dp = new CSLotteryDailyPick();           
            ConnectAPI.QueuePacket(dp);
        }

        #endregion 挑战

        #region 闯关

        /// <summary>
        /// 开始周末怒马挑战 value挑战次数
        /// </summary>
        public void RequestWeekLotteory(int value)
        {
            CSLotteryWeekendDraw p = new CSLotteryWeekendDraw();
            p.count = value;
            // The gold flag is read from LotteryModel, so it must be set there before this call.
            p.isGold = LotteryModel.Instance.WeekIsGold;           
            ConnectAPI.QueuePacket(p);
        }

        /// <summary>
        /// 请求打开已有宝箱
        /// </summary>
        public void ReadPoint(int i)
        {
            // Index -1 is only sent when at least one weekend entry is flagged new; any other
            // index is sent unconditionally.
            if (i == -1)
                if (!WeekBoxHasRed())
                {
                    return;
                }
              
            CSLotteryWeekendRead p = new CSLotteryWeekendRead();
            p.index = i;
            ConnectAPI.QueuePacket(p);
        }

        /// <summary>
        /// Returns true at the first non-null WeekData entry with isNew set; null or empty WeekData
        /// and null entries count as nothing new.
        /// </summary>
        private bool WeekBoxHasRed()
        {
            if (LotteryModel.Instance.WeekData == null || LotteryModel.Instance.WeekData.Count <= 0)
            {
                return false;
            }
            for (int i = 0; i < LotteryModel.Instance.WeekData.Count; i++)
            {
                if (LotteryModel.Instance.WeekData[i] == null)
                {
                    continue;
                }
                if (LotteryModel.Instance.WeekData[i].isNew)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 周末马术排行
        /// </summary>
        public void RequestWeekRank()
        {
            CSRankLotteryWeekend p = new CSRankLotteryWeekend();           
            ConnectAPI.QueuePacket(p);
            // The wait indicator is shown once the rank request is queued.
            PopupManager.ShowWait(true, string.Empty);           
        }

        /// <summary>
        /// 请求开启宝箱
        /// </summary>
        public void RequestOpenBox(int index)
        {
            // Opening a box is refused with a tip while TimeHasSt reports false.
            if (!LotteryModel.Instance.TimeHasSt())
            {
                PopupManager.ShowTips("活动未结束,请在活动结束后开启!");
                return;
            }
            CSLotteryWeekendBoxOpen pack = new CSLotteryWeekendBoxOpen();
            pack.index = index; 
            ConnectAPI.QueuePacket(pack);
        }

        /// <summary>
        /// 获取宝箱信息
        /// </summary>
        public void RequestWeekBoxesInfo()
        {
            CSLotteryWeekendPrizes pack = new CSLotteryWeekendPrizes();         
            ConnectAPI.QueuePacket(pack);
            PopupManager.ShowWait(true, string.Empty);          
        }

        public void RequsetWeekTime()
        {
            CSLotteryWeekendTime pack = new CSLotteryWeekendTime();
            ConnectAPI.QueuePacket(pack);
        }

        #endregion 闯关

        #region 宝箱

        /// <summary>
        /// Returns a pair: element 0 copied from horseBoxGradeRatio[0], element 1 the grade scaled
        /// by horseBoxGradeRatio[1] read as parts per 10000 and floored. Example: ratio 5000 and
        /// grade 7 give 3.5, floored to 3.
        /// </summary>
        public int[] Rongyu(int grade)
        {
            int[] a= new int[2];
            a[0]= GlobalParamConfig.horseBoxGradeRatio[0];
            a[1] = Mathf.FloorToInt(GlobalParamConfig.horseBoxGradeRatio[1]/10000f *grade);
            return a;
        }              

        #endregion 宝箱

        public override void Reset()
        {
            base.Reset();
            // Resetting the module also clears all lottery model data.
            LotteryModel.Instance.Clear();
        }

        /// <summary>
        /// 日常马场是否开启
        /// </summary>
        /// <returns></returns>
        public bool IsDayUnlock()
        {            
            // Scans the unlocked module list for sn 10; returns false when no entry matches,
            // including on an empty list.
            for (int i = 0; i < PlayerModel.Instance.humanInfo.modUnlockSnList.Count; i++)
            {
                if (PlayerModel.Instance.humanInfo.modUnlockSnList[i].sn == 10)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 周末马场是否开启
        /// </summary>
        /// <returns></returns>
        public bool IsWeekUnlock()
        {           
            // Same scan as IsDayUnlock, but for sn 11.
            for (int i = 0; i < PlayerModel.Instance.humanInfo.modUnlockSnList.Count; i++)
            {
                if (PlayerModel.Instance.humanInfo.modUnlockSnList[i].sn == 11)
                    return true;
            }
            return false;
        }

        public override void Update()
        {
            base.Update();
            // No work is done until the player info exists and a positive start time is known.
            if (PlayerModel.Instance.humanInfo == null || LotteryModel.Instance.STtime <= 0)
                return;          
            // Throttles the check to once per ONCE_TIME seconds of real time, independent of the
            // game's time scale.
            if (Time.realtimeSinceStartup - m_preTime > ONCE_TIME)
            {
                m_preTime = Time.realtimeSinceStartup;
                // When TimeHasSt is false the target is EDtime, otherwise STtime; the branch below
                // tests TimeHasSt again and pairs the same target with the start or the end
                // notices.
                long time = LotteryModel.Instance.TimeHasSt() == false ? LotteryModel.Instance.EDtime : LotteryModel.Instance.STtime;
               
                timer = ChatModel.Instance.DateDiff(TimeModule.Instance.ServerTime, time);
                if (LotteryModel.Instance.TimeHasSt())
                {
                    // When the target is reached and SetScrollBar is still set, the start notice
                    // is created once and the flag cleared; the flag is shared with the end
                    // branch, so after clearing neither one-shot notice fires again until it is
                    // set again.
                    if (timer.TotalSeconds <= 0 && LotteryModel.Instance.SetScrollBar)
                    {
                        ScrollBarModel.Instance.CreateNotice(GlobalParamConfig.WeekLotteryStartNoticeSn);
                        LotteryModel.Instance.SetScrollBar = false;
                    }
                    else
                    {
                        // Otherwise, including every tick after the one-shot notice, the
                        // configured will-start notice is evaluated.
                        SetWeekWillStart(timer);
                    }
                }
                else
                {
                    // Mirrors the start branch, with the end notice and EDtime.
                    if (timer.TotalSeconds <= 0 && LotteryModel.Instance.SetScrollBar)
                    {
                        ScrollBarModel.Instance.CreateNotice(GlobalParamConfig.WeekLotteryEndNoticeSn);
                        LotteryModel.Instance.SetScrollBar = false;
                    }
                    else
                    {
                        SetWeekWillEnd(timer);
                    }
                }                            
            }
        }

        /// <summary>
        /// Looks up the will-open notice config in the active notice dictionary and hands it to
        /// ShowScrollBar with STtime as target; a missing entry passes null, which ShowScrollBar
        /// ignores.
        /// </summary>
        private void SetWeekWillStart(TimeSpan time)
        {
            if ((ScrollBarModel.Instance.UsingList == null)|| (ScrollBarModel.Instance.UsingList.date.Count <= 0))
            {
                return;
            }
            int WeekLotterySn = GlobalParamConfig.WeekLotteryWillOpenNoticeSn;          
            DNotice noticeInfo = null;
            ScrollBarModel.Instance.UsingList.date.TryGetValue(WeekLotterySn, out noticeInfo);

            ShowScrollBar(noticeInfo, LotteryModel.Instance.STtime);
        }

        /// <summary>
        /// Same as SetWeekWillStart, but for the will-close notice and EDtime.
        /// </summary>
        private void SetWeekWillEnd(TimeSpan time)
        {
            if ((ScrollBarModel.Instance.UsingList == null) || (ScrollBarModel.Instance.UsingList.date.Count <= 0))
            {
                return;
            }
            int WeekLotterySn = GlobalParamConfig.WeekLotteryWillCloseNoticeSn;            
            DNotice noticeInfo = null;
            ScrollBarModel.Instance.UsingList.date.TryGetValue(WeekLotterySn, out noticeInfo);

            ShowScrollBar(noticeInfo, LotteryModel.Instance.EDtime);
        }

        /// <summary>
        /// Decides whether the notice is queued on this tick; times are milliseconds while difftime
        /// and intervalTimeSec are seconds, hence the factors of 1000.
        /// </summary>
        private void ShowScrollBar(DNotice notice,long TargeTime)
        {          
            // A negative index means no trigger point lies ahead, so nothing is shown.
            int index = GetDNotcieIndex(notice, TargeTime);
            if (index < 0)
            {
                return;
            }
            long serverTime = TimeModule.Instance.ServerTime;            
            // index cannot be negative here, so the conditional always picks confOpenInfo[index].
            DNoticeConf info = notice.confOpenInfo[(index > 0) ? index : 0];
            // settingTime is the trigger point, difftime seconds before the target.
            long settingTime = TargeTime - info.difftime * 1000;
            long offset = Math.Abs(serverTime - settingTime);
            // The target time is stored on the notice as its end time before any queueing
            // decision.
            notice.endTime = TargeTime;
            // Direct hit: within FreshTime of the trigger point, unless the index equals
            // ChallEndFivemInNoticeSn.
            if (index != GlobalParamConfig.ChallEndFivemInNoticeSn && offset <= FreshTime)
            {
                AddNoticeToList(notice);
                return;
            }
            // Repeat reminders: steps back from the trigger point by intervalTimeSec until
            // reaching a point at or before the server time, then queues if the server time is
            // within FreshTime of it. Example: trigger 800,000 ms, server 700,500 ms, interval 50
            // s visit 800,000, 750,000, 700,000; the loop stops at 700,000 and the 500 ms gap is
            // under 1300, so the notice is queued.
            if (info == notice.confOpenInfo[0])
            {
                int i = 0;
                // A zero or negative interval skips the loop, leaving the trigger point itself.
                while (info.intervalTimeSec > 0 && serverTime < settingTime - i * info.intervalTimeSec * 1000)
                {
                    i++;
                }
                long calculateTime = settingTime - i * info.intervalTimeSec * 1000;
                float calculateOffset = Mathf.Abs(serverTime - calculateTime);
                if (calculateOffset < FreshTime)
                {
                    AddNoticeToList(notice);
                    return;
                }
            } else
            {
                int j = 0;
                while (info.intervalTimeSec > 0 && serverTime < settingTime - j * info.intervalTimeSec * 1000)
                {
                    j++;
                }
                // This expands to the same value as settingTime - j * intervalTimeSec * 1000.
                long calculateTime = TargeTime - info.difftime * 1000 - j * info.intervalTimeSec * 1000;
                float calculateOffset = Mathf.Abs(serverTime - calculateTime);
                if (calculateOffset < FreshTime)
                {
                    AddNoticeToList(notice);
                    return;
                }
            }
        }
        /// <summary>
        /// Returns the first config whose trigger point, TargetTime minus difftime seconds, is
        /// still after the server time, or -1 when the notice or its list is null or empty or every
        /// trigger has passed. Example: target 1,000,000 ms, server 700,000 ms, difftime 600 and
        /// 200 give triggers 400,000 and 800,000, so index 1 is returned.
        /// </summary>
        private int GetDNotcieIndex(DNotice dn, long TargetTime)
        {
            if (dn == null)
            {
                return -1;
            }
            if(dn.confOpenInfo == null)
            {
               return -1;
            }
            if (dn.confOpenInfo.Count <= 0)
            {
                return -1;
            }
            List<DNoticeConf> dNoticeConflist = dn.confOpenInfo;
            long serverTime = TimeModule.Instance.ServerTime;
            for (int i = 0; i < dNoticeConflist.Count; i++)
            {
                long difftime = TargetTime - dNoticeConflist[i].difftime * 1000;
                if (difftime > serverTime)
                {
                    return i;
                }
            }
            return -1;
        }
        private void AddNoticeToList(DNotice notice)
        {
            // Cached content for the id replaces the notice text; without a cache entry the notice
            // itself is cached.
            string cache = ScrollBarModel.Instance.GetCache(notice.id);
            if (!string.IsNullOrEmpty(cache))
            {
                notice.content = cache;
            }
            else
            {
                ScrollBarModel.Instance.IntoCaChe(notice, false);
            }

            // showType 1 and 2 select two separate queues, each with its own currently shown item.
            switch (notice.showType)
            {
                case 1:
                    // IsNotEqual is false only when the shown bar has the same id, so a notice
                    // already on screen is not queued again.
                    bool IsNotEqual = (ScrollBarModel.Instance.NowBarData != null) && (ScrollBarModel.Instance.NowBarData.id == notice.id) ? false : true;
                    // Contains also stops a second add when consecutive ticks both fall inside the
                    // FreshTime window.
                    if (!ScrollBarModel.Instance.Notices.Contains(notice))
                    {
                        if (IsNotEqual)
                        {
                            string content = ScrollBarModel.Instance.SetTimeInfo(notice);
                            // The time-formatted text is used only when SetTimeInfo returns a
                            // non-empty string.
                            notice.content = string.IsNullOrEmpty(content) ? notice.content : content;
                            ScrollBarModel.Instance.Notices.Add(notice);
                        }
                    }
                    break;
                case 2:
                    bool IsNotEqual2 = (ScrollBarModel.Instance.NowBarDataTwo != null) && (ScrollBarModel.Instance.NowBarDataTwo.id == notice.id) ? false : true;
                    if (!ScrollBarModel.Instance.NoticesTwo.Contains(notice))
                    {
                        if (IsNotEqual2)
                        {
                            string content = ScrollBarModel.Instance.SetTimeInfo(notice);
                            notice.content = string.IsNullOrEmpty(content) ? notice.content : content;
                            ScrollBarModel.Instance.NoticesTwo.Add(notice);
                        }
                    }
                    break;
                // Any other showType is logged and not queued.
                default:
                    GameLog.LinYe.Error("类型错误" + notice.showType);
                    break;
            }
        }
    }
}
