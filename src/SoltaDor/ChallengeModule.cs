/*
 * Client-side module for a timed challenge dungeon. Its request methods each build one message and
 * queue it through ConnectAPI.QueuePacket, and some also store values in ChallengeModel.Instance
 * for later requests. Update runs a tick at most every 0.9 s of real time. Each tick measures
 * server time against a start or end time from ChallengeModel, asks the server for fresh times
 * once the countdown hits zero, and posts scrolling-bar notices through ScrollBarModel.Instance.
 * Countdown notices go through SetChallWillEnd, ShowScrollBar, GetDNotcieIndex and
 * AddNoticeToList, in that order.
 */
using System;
using System.Collections.Generic;
using msg;

namespace SoltaDor
{
    public class ChallengeModule : BaseModule
    {
        /// <summary>
        /// Set by Init, so it is null until the module has been initialised.
        /// </summary>
        public static ChallengeModule Instance;
        /// <summary>
        /// Value of realtimeSinceStartup at the last tick. It starts at 0, so the first tick fires
        /// once the game has run for more than ONCE_TIME.
        /// </summary>
        float m_preTime;
        /// <summary>
        /// Minimum real-time gap, in seconds, between two ticks of Update.
        /// </summary>
        private float ONCE_TIME = 0.9f;
        /// <summary>
        /// Tolerance for ServerTime comparisons, in the same units as ServerTime, since config
        /// seconds are scaled by 1000 before being compared. A window of 1100 either side is wider
        /// than the 0.9 s tick, and AddNoticeToList drops repeat hits within one window.
        /// </summary>
        private int FreshTime = 1100;
        /// <summary>
        /// 推送剩余时间
        /// </summary>
        private TimeSpan timer;

        /// <summary>
        /// The countdown from the latest tick. It stays a zero TimeSpan until Update has ticked
        /// once.
        /// </summary>
        public TimeSpan ChallTime
        {
            get { return timer; }
        }

        public override void Init()
        {
            base.Init();
            Instance = this;
            // Reset sets this back to false and also clears Instance's model data.
            Enable = true;
        }

        /// <summary>
        /// 刷新副本挑战剩余时间
        /// </summary>
        public void RequestChallTime()
        {
            CSChallengeRepTime csChallengeRepTime = new CSChallengeRepTime();
            ConnectAPI.QueuePacket(csChallengeRepTime);
            // Shows the wait popup after queuing. Reset is the only place in this class that hides
            // it.
            PopupManager.ShowWait(true);
        }

        /// <summary>
        /// 刷新本人挑战数据
        /// </summary>
        public void RequestChallInfo()
        {
            CSChallengeRep csChallengeRep = new CSChallengeRep();
            ConnectAPI.QueuePacket(csChallengeRep);
        }

        /// <summary>
        /// 副本宝箱打开请求
        /// </summary>
        public void RequestOpenBox(int index)
        {
            CSChallengeRepBoxOpen csChallengeRepBoxOpen = new CSChallengeRepBoxOpen();
            csChallengeRepBoxOpen.index = index;
            ConnectAPI.QueuePacket(csChallengeRepBoxOpen);
        }

        /// <summary>
        /// 副本开始战斗
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="repsn"></param>
        public void RequestChallRepEnter(int sn, int repsn)
        {
            CSChallengeRepEnter csChallengeRepEnter = new CSChallengeRepEnter();
            csChallengeRepEnter.sn = sn;
            csChallengeRepEnter.repSn = repsn;
            // Stored before sending so that RequestChallRepEnd can send the same repSn back.
            ChallengeModel.Instance.CurRepSn = repsn;
            ConnectAPI.QueuePacket(csChallengeRepEnter);
            PopupManager.ShowWait(true);
        }

        /// <summary>
        /// 副本战斗结束
        /// </summary>
        /// <param name="star"></param>
        /// <param name="timeUse"></param>
        public void RequestChallRepEnd(int star ,int timeUse)
        {
            CSChallengeRepEnd csChallengeRepEnd = new CSChallengeRepEnd();
            // The sn is read from ChallRepInfo rather than passed in, so ChallRepInfo must be
            // non-null by the time a run ends.
            csChallengeRepEnd.sn = ChallengeModel.Instance.ChallRepInfo.sn;
            csChallengeRepEnd.repSn = ChallengeModel.Instance.CurRepSn;
            csChallengeRepEnd.star = star;
            csChallengeRepEnd.tmUse = timeUse;
            ChallengeModel.Instance.RepOverTime = timeUse;
            ConnectAPI.QueuePacket(csChallengeRepEnd);
            // Queues the own-rank request right after the end packet, so both go out in that
            // order.
            RequsetMyRankInfo();
            PopupManager.ShowWait(true);
        }

        /// <summary>
        /// 副本离开
        /// </summary>
        public void RequestChallRepLeave()
        {
            CSChallengeRepLeave csChallengeRepLeave = new CSChallengeRepLeave();
            ConnectAPI.QueuePacket(csChallengeRepLeave);
        }

        /// <summary>
        /// 副本复活
        /// </summary>
        public void RequestRelive()
        {
            CSChallengeRepRevive csChallengeRepRevive = new CSChallengeRepRevive();
            ConnectAPI.QueuePacket(csChallengeRepRevive);
        }

        /// <summary>
        /// 副本重新来一次
        /// </summary>
        public void RequestChallRepReplay()
        {
            CSChallengeRepRefight csChallengeRepRefight = new CSChallengeRepRefight();
            ConnectAPI.QueuePacket(csChallengeRepRefight);
        }
        /// <summary>
        /// 获得排行榜信息
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="repsn"></param>
        public void RequestRankInfo(int sn, int repsn)
        {
            CSRankChallengeRep csRankChallengeRep = new CSRankChallengeRep();
            csRankChallengeRep.sn = sn;
            csRankChallengeRep.repSn = repsn;
            ConnectAPI.QueuePacket(csRankChallengeRep);
            PopupManager.ShowWait(true);
        }

        /// <summary>
        /// 排行榜信息自己
        /// </summary>
        public void RequsetMyRankInfo()
        {
            CSRankChallengeRepSelf csRankChallengeRepSelf = new CSRankChallengeRepSelf();
            ConnectAPI.QueuePacket(csRankChallengeRepSelf);
        }

        public override void Reset()
        {
            ChallengeModel.Instance.Clear();
            // With TimeOut set, Update stops calling RequestChallTime at zero until something else
            // clears the flag.
            ChallengeModel.Instance.TimeOut = true;
            PopupManager.ShowWait(false);
            Enable = false;
            base.Reset();
        }

        public override void Update()
        {
            base.Update();
            // Ticks are skipped until player info exists and a start time is known; a ChallStTime
            // of 0 means no challenge is scheduled.
            if (PlayerModel.Instance.humanInfo == null || ChallengeModel.Instance.ChallStTime == 0)
            {
                return;
            }

            if (UnityEngine.Time.realtimeSinceStartup - m_preTime > ONCE_TIME)
            {
                
                m_preTime = UnityEngine.Time.realtimeSinceStartup;
                long targeTime;
                // While TimeHasSt() is false, the countdown runs to ChallEdTime; while it is true,
                // it runs to ChallStTime.
                if (!ChallengeModel.Instance.TimeHasSt())
                {//开始之前
                    targeTime = ChallengeModel.Instance.ChallEdTime;
                }
                else
                {//结束之后
                    targeTime = ChallengeModel.Instance.ChallStTime;
                }
                
                timer = ChatModel.Instance.DateDiff(TimeModule.Instance.ServerTime, targeTime);
                // Once the countdown is at or past zero, this re-requests the times on every tick,
                // about every 0.9 s, until the model's times or TimeOut change.
                if (timer.TotalSeconds <= 0 && !ChallengeModel.Instance.TimeOut)
                {
                    RequestChallTime();
                }
                if (ChallengeModel.Instance.TimeHasSt())
                {//一轮开始
                    // SetScrollBar acts as a one-shot gate, so the start notice is posted once per
                    // reset of that flag.
                    if (timer.TotalSeconds <= 0 && ChallengeModel.Instance.SetScrollBar)
                    {
                        ScrollBarModel.Instance.CreateNotice(GlobalParamConfig.ChallRepStartNoticeSn);
                        ChallengeModel.Instance.SetScrollBar = false;//有用规则，防止反复执行
                    }
                }
                else
                {//一轮结束
                    if (timer.TotalSeconds <= 0 && ChallengeModel.Instance.SetScrollBar)
                    {
                        ScrollBarModel.Instance.CreateNotice(GlobalParamConfig.ChallRepEndNoticeSn);
                        ScrollBarModel.Instance.CreateNotice(GlobalParamConfig.ChallOverNoticeSn);
                        ChallengeModel.Instance.SetScrollBar = false;
                    }
                    else
                    {//设置跑马灯信息
                        // Reached whenever the end notices are not posted on this tick. This
                        // includes ticks after zero once SetScrollBar is false, where a negative
                        // timer picks the five-minute notice.
                        SetChallWillEnd(timer);
                    }
                    
                    
                }
                
                
            }
        }

        /// <summary>
        /// 挑战副本 开始倒计时
        /// </summary>
        /// <param name="time"></param>
        private void SetChallWillStart(TimeSpan time)
        {
        
            //根据剩余时间来显示跑马灯相应信息
            int index = 0;
            if (time.TotalMinutes <= 5)
            {
                index = GlobalParamConfig.ChallEndFivemInNoticeSn;
            }
            else if (time.TotalHours > 4)
            {
                index = GlobalParamConfig.ChallEndFourOutNoticeSn;
            }
            else
            {
                index = GlobalParamConfig.ChallEndFourInNoticeSn;
            }
            DNotice DN;
            ScrollBarModel.Instance.UsingList.date.TryGetValue(index,out DN);
            ShowScrollBar(DN,ChallengeModel.Instance.ChallEdTime);
            
        }
        
        
        /// <summary>
        /// 挑战副本 结束倒计时
        /// </summary>
        /// <param name="time"></param>
        private void SetChallWillEnd(TimeSpan time)
        {
            //根据剩余时间来显示跑马灯相应信息
            int index = 0;
            if (ScrollBarModel.Instance.UsingList == null)
            {
                return;
            }
            // For example, 3 minutes left picks the five-minute notice, 2 hours picks the
            // within-four-hours notice and 6 hours picks the beyond-four-hours notice.
            if (time.TotalMinutes <= 5)
            {
                index = GlobalParamConfig.ChallEndFivemInNoticeSn;
            }
            else if (time.TotalHours > 4)
            {
                index = GlobalParamConfig.ChallEndFourOutNoticeSn;
            }
            else
            {
                index = GlobalParamConfig.ChallEndFourInNoticeSn;
            }
            // The queue holds at most one notice, which Peek then returns.
            Queue<DNotice> NoticeQueue =new Queue<DNotice>();
            DNotice DN;
            ScrollBarModel.Instance.UsingList.date.TryGetValue(index,out DN);
            if (DN!=null)
            {
                NoticeQueue.Enqueue(DN);
            }

            // Nothing is shown if the lookup found no notice or if no end time is set.
            if (NoticeQueue.Count>0 && ChallengeModel.Instance.ChallEdTime > 0)
            {
                ShowScrollBar(NoticeQueue.Peek(),ChallengeModel.Instance.ChallEdTime);
            }
        } 
        
        /// <summary>
        /// 显示跑马灯
        /// </summary>
        /// <param name="notice"></param>
        /// <param name="TargeTime"></param>
        private void ShowScrollBar(DNotice notice,long TargeTime)
        {
            int index = GetDNotcieIndex(notice,TargeTime);
            // A negative index means the notice has no config entry or every entry's start moment
            // has already passed.
            if (index < 0)
            {
                return;
            }
            long serverTime = TimeModule.Instance.ServerTime;

            DNoticeConf noticeConf;
            // Both branches select confOpenInfo[index].
            if (index>0)
            {
                noticeConf = notice.confOpenInfo[index];
            }
            else
            {
                noticeConf = notice.confOpenInfo[0];
            }
            // Start moment of the chosen entry. For example, a target of 10,000,000 with difftime
            // 600 gives 9,400,000.
            long stTime = TargeTime - noticeConf.difftime * 1000;

            long sub = Math.Abs(serverTime - stTime);

            // Set before any further checks, so the notice carries the target time even when it is
            // not added.
            notice.endTime = TargeTime;//当第一条信息到达时间以后，就快进下一条
            // This branch fires unless index equals ChallEndFivemInNoticeSn: a server time within
            // FreshTime of the start moment adds the notice at once.
            if (index != GlobalParamConfig.ChallEndFivemInNoticeSn && sub <= FreshTime)
            {
                AddNoticeToList(notice);
                return;
            }
            // The first entry and later entries are checked the same way, by stepping back from
            // the start moment one interval at a time.
            if (noticeConf == notice.confOpenInfo[0])
            {
                int j = 0;
                // This counts j repeats back from stTime until the step lands at or before server
                // time. If intervalTimeSec is 0, no repeats are counted and j stays 0.
                while (noticeConf.intervalTimeSec > 0 && serverTime < stTime - j * noticeConf.intervalTimeSec * 1000)
                {
                    j++;
                }

                // Example: stTime 9,400,000, an interval of 60 s (60,000) and server time
                // 9,280,500 give j = 2. curPage is then 9,280,000, p is 500, which is under 1100,
                // so the notice is added. A server time of 9,279,500 gives j = 3 and p = 59,500,
                // so nothing is added.
                long curPage = stTime - j * noticeConf.intervalTimeSec * 1000;
                float p = UnityEngine.Mathf.Abs(serverTime - curPage);
                if (p < FreshTime)
                {  
                    AddNoticeToList(notice);
                    return;   
                }
            }
            else
            {
                
                int j = 0;
                while (noticeConf.intervalTimeSec > 0 && serverTime < stTime - j * noticeConf.intervalTimeSec * 1000)
                {
                    j++;
                }

                // This is the same quantity as curPage in the first-entry branch, because stTime
                // is TargeTime minus difftime*1000.
                long curPage = TargeTime - noticeConf.difftime * 1000 - j * noticeConf.intervalTimeSec * 1000;
                float p = UnityEngine.Mathf.Abs(serverTime - curPage);
                if (p < FreshTime)
                {  
                    AddNoticeToList(notice);
                    return;   
                }
            }
        }

        /// <summary>
        /// 获得index
        /// </summary>
        private int GetDNotcieIndex(DNotice dn ,long TargetTime)
        {
            // Returns the first entry whose start moment is still ahead of server time. For
            // example, difftimes [600, 300] with server time 400 s before the target give 1.
            if (dn.confOpenInfo.Count <= 0)
            {
                return -1;
            }
            var confOpenInfo = dn.confOpenInfo;
            long serverTime = TimeModule.Instance.ServerTime;
            for (int i = 0; i < confOpenInfo.Count; i++)
            {
                long stTime = TargetTime - confOpenInfo[i].difftime * 1000;
                if (stTime > serverTime)
                {
                    return i;
                }
            }

            return -1;
        }
        private  void AddNoticeToList(DNotice notice)
        {
            // Reuses cached text for this notice id if there is any; otherwise the notice itself
            // goes into the cache.
            string content = ScrollBarModel.Instance.GetCache(notice.id);
            if(!string.IsNullOrEmpty(content))
            {
                notice.content = content;
            }
            else
            {
                ScrollBarModel.Instance.IntoCaChe(notice);
            }
            
            switch (notice.showType)
            {
                // Channel 1 adds the notice only if it is not already queued in Notices and is not
                // the one currently shown in NowBarData. A non-empty SetTimeInfo result replaces
                // its content.
                case 1:
                    bool b1 =ScrollBarModel.Instance.NowBarData == null;
                    if (!b1)
                    {
                        b1 = ScrollBarModel.Instance.NowBarData.id != notice.id;
                    }
                    if (!ScrollBarModel.Instance.Notices.Contains(notice) )
                    {
                        if (b1)
                        {
                            var s1 = ScrollBarModel.Instance.SetTimeInfo(notice);
                            notice.content = !string.IsNullOrEmpty(s1) ? s1 : notice.content;//方法返回值替代有效值
                            ScrollBarModel.Instance.Notices.Add(notice);
                        }
                    }
                    break;
                // Channel 2 follows the same rules against NoticesTwo and NowBarDataTwo.
                case 2:
                    bool b2 =ScrollBarModel.Instance.NowBarDataTwo == null;
                    if (!b2)
                    {
                        b2 = ScrollBarModel.Instance.NowBarDataTwo.id != notice.id;
                    }
                    if (!ScrollBarModel.Instance.NoticesTwo.Contains(notice))
                    {
                        if (b2)
                        {
                            var s2 = ScrollBarModel.Instance.SetTimeInfo(notice);
                            notice.content = !string.IsNullOrEmpty(s2) ? s2 : notice.content;//方法返回值替代有效值
                            ScrollBarModel.Instance.NoticesTwo.Add(notice);
                        }
                    }
                    break;
                default:
                    GameLog.LinYe.Error("类型错误" + notice.showType);
                    break;
            }
        }
    }
}
