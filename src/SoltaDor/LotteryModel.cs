using System;
using System.Collections.Generic;
using msg;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// State of the daily draw (prepared results, orbs on screen, pending count) and the weekend
    /// draw (times, boxes, queued draws, ranking), and the handlers of their server replies.
    /// </summary>
    public class LotteryModel : BaseModel
    {
        public static LotteryModel Instance;

        /// <summary>
        /// Drop points of the daily panel (children of DayLotteryPanel.m_pointParent).
        /// </summary>
        private const int DROP_POINT_MAX = 20;

        /// <summary>
        /// Own weekend ranking: place and big/small crit counts.
        /// </summary>
        public class WeekRankSelf
        {
            public int rank;
            public int bBoom;
            public int mBoom;
        }

        #region 每日

        public EDrawSection DayType = EDrawSection.SectionOne;

        /// <summary>
        /// Item sns of the orbs drawn and not yet picked up, oldest first.
        /// </summary>
        public Queue<int> HistoryList = new Queue<int>();

        /// <summary>
        /// Orbs shown on the panel.
        /// </summary>
        public List<Transform> DropItem = new List<Transform>();

        /// <summary>
        /// Used drop point indices.
        /// </summary>
        public List<int> Points = new List<int>();

        /// <summary>
        /// Draws made on the client and not yet reported with CSLotteryDailyDraw.
        /// </summary>
        public int SendCount;

        public bool HasAuto = true;
        public bool CanAuto = true;
        public bool HasClick;
        public bool HasHHit;

        /// <summary>
        /// Prepared draw results of each section, in the order they will drop.
        /// </summary>
        private Dictionary<EDrawSection, Queue<int>> m_dayResults = new Dictionary<EDrawSection, Queue<int>>();

        #endregion

        #region 周末

        public long STtime;
        public long EDtime;
        public bool SetScrollBar;
        public int WeekSn;
        public WeekPanelType WeekType = WeekPanelType.Main;
        public bool HasTen;
        public bool WeekIsGold;
        public List<DWeekendPrize> WeekData = new List<DWeekendPrize>();
        public Queue<DWeekendDraw> WeekendDraw = new Queue<DWeekendDraw>();
        public List<bool> HasUP = new List<bool>();
        public bool HasMyRankChange;
        public int WeekboxCount;
        public WeekRankSelf MyWeekInfo;
        public List<DRankLotteryWeekend> WeekRankInfo = new List<DRankLotteryWeekend>();

        #endregion

        #region 宝箱

        public List<DProduce> awardBoxDatas = new List<DProduce>();
        public Transform AwardAniTran;
        public int boxCount;
        public int boxlenth;
        public int[] nums;

        #endregion

        public override void Init()
        {
            base.Init();
            Instance = this;
            MsgHandler.Reg(MsgDef.SCLotteryDailyResult, OnSCLotteryDailyResult);
            MsgHandler.Reg(MsgDef.SCLotteryDailyRecord, OnSCLotteryDailyRecord);
            MsgHandler.Reg(MsgDef.SCLotteryDailyPick, OnSCLotteryDailyPick);
            MsgHandler.Reg(MsgDef.SCLotteryWeekendTime, OnSCLotteryWeekendTime);
            MsgHandler.Reg(MsgDef.SCLotteryWeekendPrizes, OnSCLotteryWeekendPrizes);
            MsgHandler.Reg(MsgDef.SCLotteryWeekendDraw, OnSCLotteryWeekendDraw);
            MsgHandler.Reg(MsgDef.SCLotteryWeekendRead, OnSCLotteryWeekendRead);
            MsgHandler.Reg(MsgDef.SCLotteryWeekendBoxOpen, OnSCLotteryWeekendBoxOpen);
            MsgHandler.Reg(MsgDef.SCRankLotteryWeekendSelf, OnSCRankLotteryWeekendSelf);
            MsgHandler.Reg(MsgDef.SCRankLotteryWeekend, OnSCRankLotteryWeekend);
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(MsgDef.SCLotteryDailyResult, OnSCLotteryDailyResult);
            MsgHandler.UnReg(MsgDef.SCLotteryDailyRecord, OnSCLotteryDailyRecord);
            MsgHandler.UnReg(MsgDef.SCLotteryDailyPick, OnSCLotteryDailyPick);
            MsgHandler.UnReg(MsgDef.SCLotteryWeekendTime, OnSCLotteryWeekendTime);
            MsgHandler.UnReg(MsgDef.SCLotteryWeekendPrizes, OnSCLotteryWeekendPrizes);
            MsgHandler.UnReg(MsgDef.SCLotteryWeekendDraw, OnSCLotteryWeekendDraw);
            MsgHandler.UnReg(MsgDef.SCLotteryWeekendRead, OnSCLotteryWeekendRead);
            MsgHandler.UnReg(MsgDef.SCLotteryWeekendBoxOpen, OnSCLotteryWeekendBoxOpen);
            MsgHandler.UnReg(MsgDef.SCRankLotteryWeekendSelf, OnSCRankLotteryWeekendSelf);
            MsgHandler.UnReg(MsgDef.SCRankLotteryWeekend, OnSCRankLotteryWeekend);
        }

        public override void Reset()
        {
            base.Reset();
            Clear();
        }

        /// <summary>
        /// Back to the state before login.
        /// </summary>
        public void Clear()
        {
            DayType = EDrawSection.SectionOne;
            HistoryList.Clear();
            DropItem.Clear();
            Points.Clear();
            SendCount = 0;
            HasAuto = true;
            CanAuto = true;
            HasClick = false;
            HasHHit = false;
            m_dayResults.Clear();
            STtime = 0;
            EDtime = 0;
            SetScrollBar = false;
            WeekSn = 0;
            WeekType = WeekPanelType.Main;
            HasTen = false;
            WeekIsGold = false;
            WeekData.Clear();
            WeekendDraw.Clear();
            HasUP.Clear();
            HasMyRankChange = false;
            WeekboxCount = 0;
            MyWeekInfo = null;
            WeekRankInfo.Clear();
            awardBoxDatas.Clear();
            AwardAniTran = null;
            boxCount = 0;
            boxlenth = 0;
            nums = null;
        }

        #region 每日

        /// <summary>
        /// Daily lottery row of a section (1 to 5) for the player's level.
        /// </summary>
        public ConfHorseDailyLottery FromSectionToItemSn(int section)
        {
            int level = PlayerModel.Instance.humanInfo != null ? PlayerModel.Instance.humanInfo.level : 0;
            for (int i = 0; i < ConfHorseDailyLottery.array.Count; i++)
            {
                ConfHorseDailyLottery conf = ConfHorseDailyLottery.array[i];
                if (conf.sn == section && level >= conf.minLevel && level <= conf.maxLevel)
                    return conf;
            }
            return null;
        }

        /// <summary>
        /// Row of the selected section. The buttons count sections from 0, the table from 1.
        /// </summary>
        public ConfHorseDailyLottery confDay
        {
            get { return FromSectionToItemSn((int)DayType + 1); }
        }

        /// <summary>
        /// Material held for the given section.
        /// </summary>
        public long FromTypeToCount(EDrawSection section)
        {
            ConfHorseDailyLottery conf = FromSectionToItemSn((int)section + 1);
            if (conf == null)
                return 0;
            return CommonUtils.GetMoney(conf.costItemSn);
        }

        /// <summary>
        /// Enough material for one draw of the selected section.
        /// </summary>
        public bool MatEnough()
        {
            ConfHorseDailyLottery conf = confDay;
            if (conf == null)
                return false;
            return CommonUtils.GetMoney(conf.costItemSn) >= conf.costItemNum;
        }

        /// <summary>
        /// Draws the material of the selected section allows.
        /// </summary>
        public long GetDayLotteryCount()
        {
            ConfHorseDailyLottery conf = confDay;
            if (conf == null || conf.costItemNum <= 0)
                return 0;
            return CommonUtils.GetMoney(conf.costItemSn) / conf.costItemNum;
        }

        private Queue<int> DayResults()
        {
            Queue<int> results;
            m_dayResults.TryGetValue(DayType, out results);
            return results;
        }

        /// <summary>
        /// Prepared results of the selected section are known.
        /// </summary>
        public bool HasInfo()
        {
            return DayResults() != null;
        }

        /// <summary>
        /// Prepared results of the selected section still to drop.
        /// </summary>
        public int InfoCount()
        {
            Queue<int> results = DayResults();
            return results == null ? 0 : results.Count;
        }

        public int DropCount
        {
            get { return DropItem.Count; }
        }

        /// <summary>
        /// Free drop points.
        /// </summary>
        public int DropLessCount()
        {
            return DROP_POINT_MAX - DropCount;
        }

        /// <summary>
        /// Drawing may go on: a drop point is free.
        /// </summary>
        public bool HasEnoughAuto
        {
            get { return DropLessCount() > 0; }
        }

        /// <summary>
        /// Takes the first free point index below count and marks it used; 0 when all are used.
        /// </summary>
        public int GetNonePoint(int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (!Points.Contains(i))
                {
                    Points.Add(i);
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Item of the next orb: HasFirst takes the oldest history entry (the caller enqueues it
        /// again), otherwise the next prepared result (consumed by AddObjToList).
        /// </summary>
        public ConfItem GetItem(bool HasFirst)
        {
            if (HasFirst)
            {
                if (HistoryList.Count <= 0)
                    return null;
                return ConfItem.Get(HistoryList.Dequeue());
            }
            Queue<int> results = DayResults();
            if (results == null || results.Count <= 0)
                return null;
            return ConfItem.Get(results.Peek());
        }

        /// <summary>
        /// Keeps a finished orb. A new draw (not rebuilt from history) uses up its prepared result
        /// and waits to be reported.
        /// </summary>
        public void AddObjToList(GameObject ob, bool HasFirst)
        {
            DropItem.Add(ob.transform);
            if (HasFirst)
                return;
            Queue<int> results = DayResults();
            if (results != null && results.Count > 0)
                results.Dequeue();
            SendCount++;
        }

        /// <summary>
        /// Orb name that picks its flight target: "2" to "5" for the material of sections 2 to 5,
        /// "0" (recycle) for anything else.
        /// </summary>
        public string GetMatName(ConfItem item)
        {
            for (int section = 2; section <= 5; section++)
            {
                ConfHorseDailyLottery conf = FromSectionToItemSn(section);
                if (conf != null && item != null && conf.costItemSn == item.sn)
                    return section.ToString();
            }
            return "0";
        }

        private void OnSCLotteryDailyResult(object data)
        {
            SCLotteryDailyResult sc = data as SCLotteryDailyResult;
            m_dayResults[sc.section] = new Queue<int>(sc.itemSnList);
        }

        /// <summary>
        /// Draws the server holds for pick-up. The history is taken only while no orb is shown,
        /// so draws still on their way are not lost.
        /// </summary>
        private void OnSCLotteryDailyRecord(object data)
        {
            SCLotteryDailyRecord sc = data as SCLotteryDailyRecord;
            if (DropCount == 0)
            {
                HistoryList.Clear();
                for (int i = 0; i < sc.itemSnList.Count; i++)
                    HistoryList.Enqueue(sc.itemSnList[i]);
                if (sc.itemSnList.Count > 0)
                    DayType = sc.section;
            }
            Messenger.Broadcast(EventName.DrawInfoUpdated);
        }

        private void OnSCLotteryDailyPick(object data)
        {
            SCLotteryDailyPick sc = data as SCLotteryDailyPick;
            if (sc.resultCode != 0)
            {
                CanAuto = true;
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            Messenger.Broadcast(EventName.ReMoveAwards);
            HistoryList.Clear();
        }

        #endregion

        #region 周末

        /// <summary>
        /// True outside the weekend event (before STtime or from EDtime on).
        /// </summary>
        public bool TimeHasSt()
        {
            long now = TimeModule.Instance.ServerTime;
            return !(now >= STtime && now < EDtime);
        }

        /// <summary>
        /// Time to the next change: the start while outside the event, else its end.
        /// </summary>
        public TimeSpan GetWeekLast()
        {
            long target = TimeHasSt() ? STtime : EDtime;
            return ChatModel.Instance.DateDiff(TimeModule.Instance.ServerTime, target);
        }

        /// <summary>
        /// Countdown text "hh:mm:ss" (hours may exceed 24); a passed time gives "00:00:00".
        /// </summary>
        public string TimerToString(TimeSpan time)
        {
            if (time.TotalSeconds <= 0)
                return "00:00:00";
            return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)time.TotalHours, time.Minutes, time.Seconds);
        }

        private ConfHorseWeekendLottery ConfWeek()
        {
            return ConfHorseWeekendLottery.Get(WeekSn);
        }

        /// <summary>
        /// Box index of a grade: the entry of horseBoxGradeRange ("min;max") that holds it; grades
        /// above every range take the last box.
        /// </summary>
        public int GetBoxIndex(int grade)
        {
            string[] ranges = GlobalParamConfig.horseBoxGradeRange;
            int index = 0;
            for (int i = 0; i < ranges.Length; i++)
            {
                string[] pair = ranges[i].Split(';');
                int min;
                if (!int.TryParse(pair[0], out min))
                    continue;
                if (grade >= min)
                    index = i;
            }
            return index;
        }

        /// <summary>
        /// Item sn standing for a box of this grade.
        /// </summary>
        public int GetParamInfo(int grade)
        {
            ConfHorseWeekendLottery conf = ConfWeek();
            if (conf == null || conf.horseBoxItemSn.Length == 0)
                return 0;
            int index = Mathf.Min(GetBoxIndex(grade), conf.horseBoxItemSn.Length - 1);
            return conf.horseBoxItemSn[index];
        }

        /// <summary>
        /// Held boxes of the highest kind.
        /// </summary>
        public int GetGoldBoxCount()
        {
            int last = GlobalParamConfig.horseBoxGradeRange.Length - 1;
            int count = 0;
            for (int i = 0; i < WeekData.Count; i++)
            {
                if (WeekData[i] != null && WeekData[i].grade > 0 && GetBoxIndex(WeekData[i].grade) == last)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// WeekData index of the next box to open, -1 when none is left.
        /// </summary>
        public int GetNextBoxIndex()
        {
            for (int i = 0; i < WeekData.Count; i++)
            {
                if (WeekData[i] != null && WeekData[i].grade > 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Cost of one weekend draw as { itemSn, num }: the ticket item while enough is held for
        /// the chosen count (1 or 10), else gold. Sets WeekIsGold to match.
        /// </summary>
        public int[] WeekLotteryMatData()
        {
            int[] cost = new int[2];
            ConfHorseWeekendLottery conf = ConfWeek();
            if (conf == null)
                return cost;
            int count = HasTen ? 10 : 1;
            WeekIsGold = CommonUtils.GetMoney(conf.costItemSn) < (long)conf.costItemNum * count;
            if (WeekIsGold)
            {
                cost[0] = (int)EMoney.Gold;
                cost[1] = conf.costGoldNum;
            }
            else
            {
                cost[0] = conf.costItemSn;
                cost[1] = conf.costItemNum;
            }
            return cost;
        }

        private void OnSCLotteryWeekendTime(object data)
        {
            SCLotteryWeekendTime sc = data as SCLotteryWeekendTime;
            // New times arm the start/end notice once more.
            if (sc.startTime != STtime || sc.endTime != EDtime)
                SetScrollBar = true;
            STtime = sc.startTime;
            EDtime = sc.endTime;
            Messenger.Broadcast(EventName.WeekLotteryInfo);
        }

        private void OnSCLotteryWeekendPrizes(object data)
        {
            SCLotteryWeekendPrizes sc = data as SCLotteryWeekendPrizes;
            PopupManager.ShowWait(false, string.Empty);
            WeekSn = sc.sn;
            WeekData.Clear();
            WeekData.AddRange(sc.prizes);
            Messenger.Broadcast(EventName.WeekLotteryInfo);
        }

        private void OnSCLotteryWeekendDraw(object data)
        {
            SCLotteryWeekendDraw sc = data as SCLotteryWeekendDraw;
            Messenger.Broadcast(EventName.WeekBtnEnable);
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            for (int i = 0; i < sc.draws.Count; i++)
                WeekendDraw.Enqueue(sc.draws[i]);
            Messenger.Broadcast(EventName.WeekLottery);
        }

        /// <summary>
        /// A box was seen: index -1 clears every new mark.
        /// </summary>
        private void OnSCLotteryWeekendRead(object data)
        {
            SCLotteryWeekendRead sc = data as SCLotteryWeekendRead;
            for (int i = 0; i < WeekData.Count; i++)
            {
                if (WeekData[i] != null && (sc.index == -1 || WeekData[i].index == sc.index))
                    WeekData[i].isNew = false;
            }
            Messenger.Broadcast(EventName.WeekLotteryInfo);
        }

        private void OnSCLotteryWeekendBoxOpen(object data)
        {
            SCLotteryWeekendBoxOpen sc = data as SCLotteryWeekendBoxOpen;
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            int grade = 0;
            for (int i = 0; i < WeekData.Count; i++)
            {
                if (WeekData[i] != null && WeekData[i].index == sc.index)
                {
                    grade = WeekData[i].grade;
                    WeekData.RemoveAt(i);
                    break;
                }
            }
            awardBoxDatas.Clear();
            awardBoxDatas.AddRange(sc.produces);
            ChallengeModel.Instance.BoxOpentypeInfo = BoxOpenType.Week;
            Messenger.Broadcast(EventName.WeekOpenBox);
            Messenger.Broadcast(EventName.WeekLotteryInfo);
            if (Singleton<PanelManager>.Instance.IsPanelOpen<GetAwardsPanel>())
                PanelManager.Instance.Close<GetAwardsPanel>();
            PanelManager.Instance.Open<OpenBoxPanel>(GetBoxIndex(grade));
        }

        private void OnSCRankLotteryWeekendSelf(object data)
        {
            SCRankLotteryWeekendSelf sc = data as SCRankLotteryWeekendSelf;
            SetMyWeekInfo(sc.rankSelf, sc.critBigSelf, sc.critSmallSelf);
            Messenger<bool>.Broadcast(EventName.WeekLotteryBoom, false);
        }

        private void OnSCRankLotteryWeekend(object data)
        {
            SCRankLotteryWeekend sc = data as SCRankLotteryWeekend;
            PopupManager.ShowWait(false, string.Empty);
            WeekRankInfo.Clear();
            WeekRankInfo.AddRange(sc.dRankLotteryWeekend);
            SetMyWeekInfo(sc.rankSelf, sc.critBigSelf, sc.critSmallSelf);
            Messenger.Broadcast(EventName.WeekLotteryRank);
        }

        private void SetMyWeekInfo(int rank, int bBoom, int mBoom)
        {
            if (MyWeekInfo == null)
                MyWeekInfo = new WeekRankSelf();
            MyWeekInfo.rank = rank;
            MyWeekInfo.bBoom = bBoom;
            MyWeekInfo.mBoom = mBoom;
        }

        #endregion
    }
}
