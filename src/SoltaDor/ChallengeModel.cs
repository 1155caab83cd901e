/*
 * Holds the client's view of the challenge dungeon and updates it from server replies. Init
 * publishes the instance and registers one handler per reply type, and DeInit unregisters them.
 * The handlers store the reply fields and rebuild derived data such as the star-box list. They
 * then broadcast Messenger events or open and close panels, so the UI reads the model only after
 * it has been updated. The helper methods turn the stored config and state into what the panels
 * show: unlocked map index, map slots, box states, next-box progress and formatted times.
 */
using System;
using System.Collections.Generic;
using msg;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Challenge-dungeon state: round times, the player's maps and stars, star boxes, ranking, the
    /// rep being fought, and the handlers of the challenge replies.
    /// </summary>
    public class ChallengeModel : BaseModel
    {
        /// <summary>
        /// Set in Init. It is not cleared by DeInit or Clear, so it keeps pointing at the last
        /// initialised model.
        /// </summary>
        public static ChallengeModel Instance;

        public DChallengeRep ChallRepInfo;

        /// <summary>
        /// Round start and end (server ms).
        /// </summary>
        public long ChallStTime;
        public long ChallEdTime;

        /// <summary>
        /// Set when a time reply brought nothing newer, so ChallengeModule stops asking.
        /// </summary>
        public bool TimeOut;

        public bool SetScrollBar;

        /// <summary>
        /// Stars gathered this round, counted toward the star boxes.
        /// </summary>
        public int BoxStar;

        public List<ChallBoxData> ChallBoxDatas = new List<ChallBoxData>();
        public BoxOpenType BoxOpentypeInfo = BoxOpenType.Week;
        public List<DProduce> challBoxAwards = new List<DProduce>();

        public int MyRank;
        public int MyStar;
        public int MyTime;
        public List<DRankChallengeRep> ChallRankDatas = new List<DRankChallengeRep>();

        public int CurRepSn;
        public int CurRepLevel;
        public int CurRepBuffSn;
        public DCombatVerify CombatVerifyInfo;

        /// <summary>
        /// Time used in the last finished fight (ms).
        /// </summary>
        public int RepOverTime;

        public ChallOverData ChallOverData;

        public override void Init()
        {
            base.Init();
            Instance = this;
            // Each handler registered here has a matching UnReg in DeInit with the same method
            // group; two delegates for one instance method compare equal, so unregistering works.
            MsgHandler.Reg(MsgDef.SCChallengeRepTime, OnSCChallengeRepTime);
            MsgHandler.Reg(MsgDef.SCChallengeRep, OnSCChallengeRep);
            MsgHandler.Reg(MsgDef.SCChallengeRepBoxOpen, OnSCChallengeRepBoxOpen);
            MsgHandler.Reg(MsgDef.SCChallengeRepEnter, OnSCChallengeRepEnter);
            MsgHandler.Reg(MsgDef.SCChallengeRepEnd, OnSCChallengeRepEnd);
            MsgHandler.Reg(MsgDef.SCChallengeRepRefight, OnSCChallengeRepRefight);
            MsgHandler.Reg(MsgDef.SCRankChallengeRepSelf, OnSCRankChallengeRepSelf);
            MsgHandler.Reg(MsgDef.SCRankChallengeRep, OnSCRankChallengeRep);
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(MsgDef.SCChallengeRepTime, OnSCChallengeRepTime);
            MsgHandler.UnReg(MsgDef.SCChallengeRep, OnSCChallengeRep);
            MsgHandler.UnReg(MsgDef.SCChallengeRepBoxOpen, OnSCChallengeRepBoxOpen);
            MsgHandler.UnReg(MsgDef.SCChallengeRepEnter, OnSCChallengeRepEnter);
            MsgHandler.UnReg(MsgDef.SCChallengeRepEnd, OnSCChallengeRepEnd);
            MsgHandler.UnReg(MsgDef.SCChallengeRepRefight, OnSCChallengeRepRefight);
            MsgHandler.UnReg(MsgDef.SCRankChallengeRepSelf, OnSCRankChallengeRepSelf);
            MsgHandler.UnReg(MsgDef.SCRankChallengeRep, OnSCRankChallengeRep);
        }

        /// <summary>
        /// Restores every field to its initial value but leaves the message handlers registered.
        /// </summary>
        public void Clear()
        {
            ChallRepInfo = null;
            ChallStTime = 0;
            ChallEdTime = 0;
            TimeOut = false;
            SetScrollBar = false;
            BoxStar = 0;
            ChallBoxDatas.Clear();
            BoxOpentypeInfo = BoxOpenType.Week;
            challBoxAwards.Clear();
            MyRank = 0;
            MyStar = 0;
            MyTime = 0;
            ChallRankDatas.Clear();
            CurRepSn = 0;
            CurRepLevel = 0;
            CurRepBuffSn = 0;
            CombatVerifyInfo = null;
            RepOverTime = 0;
            ChallOverData = null;
        }

        /// <summary>
        /// True outside the round (before its start or from its end on).
        /// </summary>
        public bool TimeHasSt()
        {
            long now = TimeModule.Instance.ServerTime;
            // For example, with start 1000 and end 2000: now 1500 gives false, while 999 and 2000
            // both give true, because the end is exclusive.
            return !(now >= ChallStTime && now < ChallEdTime);
        }

        public TimeSpan EndTime()
        {
            return ChatModel.Instance.DateDiff(TimeModule.Instance.ServerTime, ChallEdTime);
        }

        public TimeSpan StTime()
        {
            return ChatModel.Instance.DateDiff(TimeModule.Instance.ServerTime, ChallStTime);
        }

        /// <summary>
        /// Fight time in ms as "mm:ss.ff", e.g. 83500 gives "01:23.50".
        /// </summary>
        public string GetDateTime(long time)
        {
            TimeSpan span = TimeSpan.FromMilliseconds(time);
            // TotalMinutes is used so times over an hour keep counting minutes, e.g. 3723000 ms
            // gives "62:03.00". Hundredths are truncated, so 83509 gives "01:23.50".
            return string.Format("{0:D2}:{1:D2}.{2:D2}", (int)span.TotalMinutes, span.Seconds, span.Milliseconds / 10);
        }

        /// <summary>
        /// Index of the last playable map: the first map is always open, each map with stars
        /// opens the next.
        /// </summary>
        public int UnlockSn()
        {
            if (ChallRepInfo == null)
                return 0;
            int unlock = 0;
            // The loop stops one short of the last slot so the result never passes the last index.
            // For example, mode {3,2,0,0} unlocks 1, then 2, and stops at the zero, giving 2. An
            // empty mode list gives 0.
            for (int i = 0; i < ChallRepInfo.mode.Count - 1; i++)
            {
                if (ChallRepInfo.mode[i] <= 0)
                    break;
                unlock = i + 1;
            }
            return unlock;
        }

        /// <summary>
        /// Map slot i of challenge sn: the rep is ConfChallengeRep.mapSn[i], stars are the mode
        /// entry, rewards the slot's first-clear rewards ("itemSn;num").
        /// </summary>
        public ChallMapData CreateMapData(int sn, int modeInfo, int i)
        {
            ConfChallengeRep conf = ConfChallengeRep.Get(sn);
            // Null for an unknown sn or an index past the map list.
            if (conf == null || i >= conf.mapSn.Length)
                return null;
            ChallMapData data = new ChallMapData();
            data.index = i;
            data.sn = conf.mapSn[i];
            data.starcount = modeInfo;
            ConfRep rep = ConfRep.Get(data.sn);
            // Without a ConfRep, the name, icon and text fields stay null.
            if (rep != null)
            {
                data.name = rep.name;
                data.icon = rep.res;
                data.desc = rep.desc;
                data.playInfo = rep.playingDesc;
            }
            data.awardList = new List<string[]>();
            // Reward slots can be fewer than maps; then awardList stays empty rather than
            // throwing.
            if (i < conf.confChallengeRepsub.Length)
            {
                string[] rewards = conf.confChallengeRepsub[i].firstReward;
                for (int j = 0; j < rewards.Length; j++)
                    data.awardList.Add(rewards[j].Split(';'));
            }
            return data;
        }

        /// <summary>
        /// Rebuilds ChallBoxDatas from the star boxes of the current challenge: state 0 locked, 1
        /// claimable, 2 opened.
        /// </summary>
        public void SetAwardBoxInfo()
        {
            ChallBoxDatas.Clear();
            if (ChallRepInfo == null)
                return;
            ConfChallengeRep conf = ConfChallengeRep.Get(ChallRepInfo.sn);
            if (conf == null)
                return;
            // The first box's limit sets how many boxes there are. Indexes are 1-based, and a gap
            // ends the list early.
            ConfChallengeRepBox first = ConfChallengeRepBox.Get(conf.challengeRepBoxSn, 1);
            if (first == null)
                return;
            int stStar = 0;
            for (int index = 1; index <= first.limit; index++)
            {
                ConfChallengeRepBox box = ConfChallengeRepBox.Get(conf.challengeRepBoxSn, index);
                if (box == null)
                    break;
                ChallBoxData data = new ChallBoxData();
                data.k1 = box.sn;
                data.k2 = box.index;
                data.index = box.index;
                data.icon = box.res;
                // STstar is the previous box's threshold, so each box covers the range up to its
                // own star count. For example, thresholds 5, 10 and 15 give the ranges 0–5, 5–10
                // and 10–15.
                data.STstar = stStar;
                data.EDstar = box.star;
                data.HasEd = BoxStar >= box.star;
                // An opened box stays at state 2 even though its stars are also reached.
                if (ChallRepInfo.boxList.Contains(box.index))
                    data.State = 2;
                else if (data.HasEd)
                    data.State = 1;
                else
                    data.State = 0;
                ChallBoxDatas.Add(data);
                stStar = box.star;
            }
        }

        /// <summary>
        /// { stars now, stars of the next box, index of the next box }; past the last box it is
        /// the last one.
        /// </summary>
        public int[] GetMaxBoxString()
        {
            int[] info = new int[3];
            info[0] = BoxStar;
            // Called for its side effect of rebuilding ChallBoxDatas against the current BoxStar
            // before the scan.
            SetAwardBoxInfo();
            for (int i = 0; i < ChallBoxDatas.Count; i++)
            {
                info[1] = ChallBoxDatas[i].EDstar;
                info[2] = ChallBoxDatas[i].index;
                // For example, with 7 stars and thresholds 5, 10 and 15, the scan stops at the
                // second box and gives {7,10,2}. With 20 stars it runs to the end and gives
                // {20,15,3}. With no boxes it gives {BoxStar,0,0}.
                if (BoxStar < ChallBoxDatas[i].EDstar)
                    break;
            }
            return info;
        }

        private void OnSCChallengeRepTime(object data)
        {
            SCChallengeRepTime sc = data as SCChallengeRepTime;
            PopupManager.ShowWait(false);
            // SetScrollBar is only ever raised here and stays set until Clear.
            if (sc.startTime != ChallStTime || sc.endTime != ChallEdTime)
                SetScrollBar = true;
            ChallStTime = sc.startTime;
            ChallEdTime = sc.endTime;
            // Nothing newer than now: stop asking until the next round is announced.
            long now = TimeModule.Instance.ServerTime;
            // For example, with a round from 1000 to 2000, now 2500 sets TimeOut and now 1500
            // clears it.
            TimeOut = ChallEdTime <= now && ChallStTime <= now;
        }

        private void OnSCChallengeRep(object data)
        {
            SCChallengeRep sc = data as SCChallengeRep;
            // Captured before the overwrite, so the rank request event below fires only for the
            // first challenge reply after a Clear.
            bool first = ChallRepInfo == null;
            ChallRepInfo = sc.info;
            // BoxStar must be updated before SetAwardBoxInfo, since each box's reached state
            // compares against it.
            BoxStar = sc.info.star;
            SetAwardBoxInfo();
            Messenger.Broadcast(MessageDefines.ChallSetMap);
            Messenger.Broadcast(MessageDefines.ChallMyRankInit);
            Messenger.Broadcast(ChallengeEvent.FreshChallBox);
            // The rank panel waits for the challenge sn before asking for its list.
            if (first)
                Messenger.Broadcast((int)Challenge.FreshRankList);
        }

        private void OnSCChallengeRepBoxOpen(object data)
        {
            SCChallengeRepBoxOpen sc = data as SCChallengeRepBoxOpen;
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            // The index is added only once, so a repeated reply cannot list a box twice; the
            // opened state comes from boxList.
            if (ChallRepInfo != null && !ChallRepInfo.boxList.Contains(sc.index))
                ChallRepInfo.boxList.Add(sc.index);
            challBoxAwards.Clear();
            challBoxAwards.AddRange(sc.produces);
            // Marks that challBoxAwards came from a challenge box; Clear sets it back to Week.
            BoxOpentypeInfo = BoxOpenType.Chall;
            SetAwardBoxInfo();
            Messenger.Broadcast((int)Challenge.FreshAward);
            Messenger.Broadcast(ChallengeEvent.FreshChallBox);
            // Box indexes are 1-based while model slots are 0-based, and the result is clamped to
            // the available models. For example, index 5 with three models gives slot 2, and index
            // 0 gives slot 0.
            int model = Mathf.Clamp(sc.index - 1, 0, GlobalParamConfig.WeekBoxModels.Length - 1);
            PanelManager.Instance.Open<OpenBoxPanel>(model);
        }

        private void OnSCChallengeRepEnter(object data)
        {
            SCChallengeRepEnter sc = data as SCChallengeRepEnter;
            PopupManager.ShowWait(false);
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            CurRepSn = sc.repSn;
            CurRepLevel = sc.level;
            CurRepBuffSn = sc.buffSn;
            CombatVerifyInfo = sc.combatVerify;
            // The fight type is switched before the start and map panels close, so whatever reacts
            // to their closing already sees the challenge fight.
            BattleLogicModule.Instance.setFightType(EFight.FightChallengeRep);
            if (Singleton<PanelManager>.Instance.IsPanelOpen<ChallStartPanel>())
                PanelManager.Instance.Close<ChallStartPanel>();
            if (Singleton<PanelManager>.Instance.IsPanelOpen<ChallMapPanel>())
                PanelManager.Instance.Close<ChallMapPanel>();
        }

        private void OnSCChallengeRepEnd(object data)
        {
            SCChallengeRepEnd sc = data as SCChallengeRepEnd;
            PopupManager.ShowWait(false);
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            ChallOverData over = new ChallOverData();
            over.sn = sc.sn;
            over.repSn = sc.repSn;
            over.star = sc.star;
            over.time = sc.tmUse;
            over.IsFirst = sc.isFirst;
            over.awardList = new List<string[]>();
            ConfChallengeRep conf = ConfChallengeRep.Get(sc.sn);
            if (conf != null)
            {
                // IndexOf gives -1 when the rep is not one of this challenge's maps. The index
                // then stays -1 and awardList stays empty.
                over.index = Array.IndexOf(conf.mapSn, sc.repSn);
                if (over.index >= 0 && over.index < conf.confChallengeRepsub.Length)
                {
                    string[] rewards = conf.confChallengeRepsub[over.index].firstReward;
                    for (int i = 0; i < rewards.Length; i++)
                        over.awardList.Add(rewards[i].Split(';'));
                }
            }
            // Stored before ChallOverPanel opens, so the panel can read it when it starts.
            ChallOverData = over;
            PanelManager.Instance.Open<ChallOverPanel>();
        }

        private void OnSCChallengeRepRefight(object data)
        {
            SCChallengeRepRefight sc = data as SCChallengeRepRefight;
            PopupManager.ShowWait(false);
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            if (Singleton<PanelManager>.Instance.IsPanelOpen<ChallOverPanel>())
                PanelManager.Instance.Close<ChallOverPanel>();
        }

        private void OnSCRankChallengeRepSelf(object data)
        {
            SCRankChallengeRepSelf sc = data as SCRankChallengeRepSelf;
            // The self-only reply leaves MyTime and the ranking list untouched; only the full
            // ranking reply refreshes those.
            MyRank = sc.rankSelf;
            MyStar = sc.starSelf;
            Messenger.Broadcast(MessageDefines.ChallMyRankInit);
        }

        private void OnSCRankChallengeRep(object data)
        {
            SCRankChallengeRep sc = data as SCRankChallengeRep;
            PopupManager.ShowWait(false);
            ChallRankDatas.Clear();
            // The list is replaced as a whole, not merged.
            ChallRankDatas.AddRange(sc.dRankChallengeRep);
            MyRank = sc.rankSelf;
            MyStar = sc.starSelf;
            MyTime = sc.tmUseSelf;
            Messenger.Broadcast((int)Challenge.SetAllRank);
        }
    }
}
