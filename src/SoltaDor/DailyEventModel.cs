/*
 * Builds two ranked lists from player state and config tables: a list of daily activity hints for
 * a daily panel, and a list of item source entries for a resource panel. SetTotalDailyItem first
 * picks the scene module, then asks five builders (main task or tier, Act currency, challenge,
 * daily lottery, weekly lottery) for one DailyData each, drops the nulls, sorts, caps the
 * recommendation marks at three and refills DailyShowList. Most builders turn one measured number
 * into a priority band through SetDailyInfo and resolve a target NPC through SetNpcId. All NPC
 * lookups read CurScene from sceneModule, which is only assigned in SetTotalDailyItem, so that
 * call must come before any lookup, including those reached from ResourceGet. ResourceGet maps an
 * item's achieving codes to ConfResourceGet rows keyed by category and state, then sorts them the
 * same way.
 */
using System;
using System.Collections.Generic;


namespace SoltaDor
{
    using XLua;
    using UnityEngine;

    #region Model

    /// <summary>
    /// 日常数据模型层
    /// </summary>
    public class DailyEventModel : BaseModel
    {
        /// <summary>
        /// Assigned in Init, so it holds whichever instance ran Init last and stays null until Init
        /// has run.
        /// </summary>
        public static DailyEventModel Instance;

        #region M层
        //每日的日常任务数据列表
        public List<DailyData> DailyDataList
        {
            get;
            set;
        }

        //每日列表的显示列表
        public List<DailyData> DailyShowList
        {
            get;
            set;
        }

		public FindroadType FindType //寻路类型
		{
			get;
			set;
		}

		public int LoadNpcSn //我们的npcsn
		{
			get;
			set;
		}

		public int ItemSn //物品sn
		{
			get;
			set;
		}

        /// <summary>
        /// Chosen at the start of every SetTotalDailyItem call as either the main-town module or
        /// the public-scene module. Every NPC lookup in this class reads CurScene from it, so those
        /// lookups need SetTotalDailyItem to have run at least once.
        /// </summary>
        private SceneBaseModule sceneModule;
        #endregion

        #region P层
        /// <summary>
        /// 初始化，Model层M状态初始化
        /// </summary>
        public override void Init()
        {
            base.Init();
			// Published before the lists are created, so a reader that goes through Instance
			// during base.Init would not yet see them.
			Instance = this;
            // Both lists start empty, so DailyShowList.Clear and the loop in FindMainTaskNpc work
            // before the first SetTotalDailyItem call.
            DailyDataList = new List<DailyData>();
            DailyShowList = new List<DailyData>();
        }

		public void Clear()
		{
			// Resets only LoadNpcSn; DailyDataList and DailyShowList keep their contents.
			LoadNpcSn = 0;
		}

        /// <summary>
        /// 获得日期距离明天0点的剩余时间
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetNextZeroTime()
        {
            // ServerTime is read as milliseconds since the Unix epoch and turned into a local
            // DateTime, so the date parts below are local.
            var nextDate = ConvertStringToDateTime(TimeModule.Instance.ServerTime);
            // Rebuilds today's date at the configured reset hour as text with a "0" pad in front
            // of the hour; for example, a dailyHourReset of 5 gives a string ending in " 05:00".
            var dateString = nextDate.Year + "-" + nextDate.Month + "-" + nextDate.Day + " " + "0" + GlobalParamConfig.dailyHourReset + ":00";
            // Convert.ToDateTime parses that text with the current culture's rules.
            var curDate = Convert.ToDateTime(dateString);
            var nextTime = ConvertDateTimeToInt(curDate);
            // If today's reset moment is already behind the server time, the target moves to the
            // same hour tomorrow by adding 86,400,000 ms (24 × 60 × 60 × 1000).
            if (nextTime < TimeModule.Instance.ServerTime)
            {
                nextTime = nextTime + 24 * 60 * 60 * 1000;    //这里时间转化要统一成毫秒，之前服务器时间转化成不是秒的时间戳是错误的
            }
            // Both values are millisecond stamps, and ChatModel.DateDiff turns the pair into the
            // remaining span.
            TimeSpan ts = ChatModel.Instance.DateDiff(TimeModule.Instance.ServerTime, nextTime);

            return ts;
        }


        /// <summary>
        /// 将dateime转换为时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static long ConvertDateTimeToInt(System.DateTime time)
        {
            // The epoch is converted to local time, so subtracting its ticks from a local DateTime
            // gives milliseconds since the epoch on the same basis as ServerTime.
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            // A tick is 100 ns, so dividing the tick difference by 10,000 gives milliseconds; for
            // example, one second is 10,000,000 ticks, which becomes 1000.
            long t = (time.Ticks - startTime.Ticks) / 10000;   //除10000调整为13位      
            return t;
        }


        /// <summary>
        /// 将long转换为时间戳
        /// </summary>
        /// <returns></returns>
        DateTime ConvertStringToDateTime(long timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // This is the inverse of ConvertDateTimeToInt: milliseconds times 10,000 gives ticks,
            // which are added to the local epoch. For example, 86,400,000 ms comes out as one day
            // after the epoch.
            TimeSpan toNow = new TimeSpan(timeStamp * 10000);//滴答 10000是将 单位毫秒转换成 秒
            return dtStart.Add(toNow);
        }


        /// <summary>
        /// 设置配置表信息进Model层，设置到DailtyData类里 通用
        /// </summary>
        public void SetTotalDailyItem(int sn = 0,int order=0)
        {
            // Only non-null builder results go in. Each builder returns null when its feature is
            // locked or its player or config data is missing.
            List<DailyData> dailyData = new List<DailyData>();  //存放所有数据表内的信息
            
            // The scene module must be chosen before the builders run, because SetNpcId and
            // FindTranNpc read its CurScene.
            if (SceneModule.Instance.IsInMainTownMap)
            {
                sceneModule = MainTownModule.Instance;
            }
            else
            {
                sceneModule = PublicSceneModule.Instance;
            }

            #region 计算各个数据信息
            DailyData taskInfo = CalcTask();
            DailyData radonrep = CalcRadonRep();
            DailyData challRep = ChallRep();
            DailyData dailyLottery = DailyLottery();
            DailyData weekLottery = WeekLottery();
            #endregion
            #region 装入队列
            // The insertion order here (task, currency, challenge, daily lottery, weekly lottery)
            // breaks ties. SortList swaps only on a strict difference, so entries whose priority
            // and inPriority are both equal keep this order.
            if (taskInfo!=null)
            {
                dailyData.Add(taskInfo);
            }
            if (radonrep!=null)
            {
                dailyData.Add(radonrep);
            }
            if (challRep!=null)
            {
                dailyData.Add(challRep);
            }
            if (dailyLottery != null)
            {
                dailyData.Add(dailyLottery);
            }
            if (weekLottery!=null)
            {
                dailyData.Add(weekLottery);
            }
            #endregion

            #region 接受数据到Model
            // A list of zero or one entry is already in order, so sorting is skipped.
            if (dailyData.Count<=1)
            {
                DailyDataList = dailyData;
            }
            else
            {
                DailyDataList = SortList(dailyData);
            }

            // Runs after sorting, so the three HasJian marks that survive belong to the three
            // highest-ranked entries that carry one.
            DailyDataList = SetThreeJian(DailyDataList);//判断是否有剑，最多三剑

            #region 装载展示数据列表
            // DailyShowList keeps the same list object across calls; it is cleared and refilled,
            // not replaced.
            DailyShowList.Clear();

            // With a positive sn, every entry whose ConfDailymatter fun equals sn is shown first,
            // whatever its HasShow flag and whatever the count. For example, with two matches, the
            // top-up loop can add only one more HasShow entry.
            if (sn > 0)
            {
                for (int i = 0; i < DailyDataList.Count; i++)
                {
                    // ConfDailymatter.Get is given the entry's sn, which is the row index its
                    // builder chose.
                    ConfDailymatter temp = ConfDailymatter.Get(DailyDataList[i].sn);
                    if (sn == temp.fun)
                    {
                        DailyShowList.Add(DailyDataList[i]);
                    }
                }
                for (int i = 0; i < DailyDataList.Count; i++)  //再次遍历点出三个
                {
                    // Contains stops an entry already added as a match from being added twice. The
                    // under-three check means the list is topped up only while it is short.
                    if (DailyDataList[i].HasShow && DailyShowList.Count < 3 && !DailyShowList.Contains(DailyDataList[i]))
                    {
                        DailyShowList.Add(DailyDataList[i]);
                    }
                }

            }
            else
            {
                // Without sn, the first three HasShow entries in ranked order are shown, or fewer
                // if fewer carry the flag.
                for (int i = 0; i < DailyDataList.Count; i++)  //遍历点出三个
                {
                    if (DailyDataList[i].HasShow && DailyShowList.Count < 3)
                    {
                        DailyShowList.Add(DailyDataList[i]);
                    }
                }
            }
#endregion
#endregion
        }

        /// <summary>
        /// 设置带键的日常提示,增加剑提示 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private List<DailyData> SetThreeJian(List<DailyData> data)
        {
            // Counts HasJian entries in list order and clears the flag on the fourth and later
            // ones. For example, flags at positions 0, 2, 3 and 5 leave position 5 cleared.
            int temp = 0;
            for (int i = 0; i <data.Count; i++)
            {
                if (data[i].HasJian)
                {
                    if (temp<3)
                    {
                        temp++;
                    }
                    else
                    {
                        data[i].HasJian = false;   //超过三个
                    }
                }
            }
            // The entries are changed in place, and the same list object is returned.
            return data;
        }

        /// <summary>
        /// 数据列表排序
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        List<DailyData> SortList(List<DailyData> list)
        {
            // In-place bubble sort, descending by priority, with ties ordered by descending
            // inPriority. For example, A(p1), B(p3, in2), C(p3, in5) becomes B, C, A after the
            // first pass and C, B, A after the second.
            for (int i = 0; i < list.Count - 1; i++)
            {
                for (int j = 0; j < list.Count - (1 + i); j++)
                {
                    if (list[j].priority < list[j + 1].priority)
                    {
                        DailyData dd = list[j + 1];
                        list[j + 1] = list[j];
                        list[j] = dd;
                    }
                    else if (list[j].priority == list[j + 1].priority && list[j].inPriority < list[j + 1].inPriority)
                    {
                        DailyData dd = list[j + 1];
                        list[j + 1] = list[j];
                        list[j] = dd;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 看这个函数是否已经解锁了
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        private bool HasUnlock(int sn)
        {
            // With no player info yet, every feature gated here reads as locked, so the builders
            // return null.
            if (PlayerModel.Instance.humanInfo == null)
            {
                return false;
            }

            // Linear scan of the unlocked module list for an entry whose sn matches the argument.
            for (int i = 0; i < PlayerModel.Instance.humanInfo.modUnlockSnList.Count; i++)
            {
                if (PlayerModel.Instance.humanInfo.modUnlockSnList[i].sn == sn)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 任务信息计算
        /// </summary>
        /// <returns></returns>
        private DailyData CalcTask()
        {
            // confIndex selects the ConfDailymatter row: 1 for a current task the player has the
            // level for, 2 when the level is too low, and 11 when there is no task but a next tier
            // exists.
            int confIndex = 0;
            bool HasLevelLimit = false;
            // On the tier path (confIndex 11) taskConf and rep stay as fresh defaults; they are
            // only read when confIndex is not 11.
            var taskConf = new ConfQuest();
            ConfRep rep = new ConfRep();

            var taskDataInfo = new DailyData();

            if (PlayerModel.Instance.humanInfo == null)
            {
                return null;
            }

            // A positive TaskiD means there is a current task; zero or less takes the tier path.
            int taskSn = PlayerModel.Instance.TaskiD;

            if (taskSn > 0)
            {
                taskConf = ConfQuest.Get(taskSn);

                if (taskConf == null)
                {
                    return null;
                }

                // Only the first customId is looked up. A task with finishType 1 is dropped
                // without its ConfRep row; other finish types continue without it.
                rep = ConfRep.Get(taskConf.customId[0]);

                if (rep == null && taskConf.finishType == 1)
                {
                    return null;
                }

                // The task counts as level-blocked when the player's level is strictly below
                // levelLimit.
                HasLevelLimit = PlayerModel.Instance.humanInfo.level < taskConf.levelLimit;

                confIndex = !HasLevelLimit ? 1 : 2;
            }
            else
            {
                // Looks one tier ahead (tierId + 1). If no such row exists there is nothing to
                // suggest, and the entry is dropped.
                var tierConf = ConfTierConfig.Get(PlayerModel.Instance.humanInfo.tierId + 1);

                if (tierConf != null)   //传奇升级提示
                {
                    confIndex = 11;
                }
                else
                {
                    return null;
                }

            }

            // The row for confIndex is used straight away, with no null check.
            var confInfo = ConfDailymatter.Get(confIndex);


            taskDataInfo.sn = confIndex;
            taskDataInfo.name = confInfo.name;
            taskDataInfo.desc = confInfo.desc;
            taskDataInfo.icon = confInfo.icon;
            taskDataInfo.inPriority = confInfo.priority;  //存的是表内优先级
            taskDataInfo.str1 = confInfo.contentName1;
            taskDataInfo.str2 = confInfo.contentName2;
            taskDataInfo.type = confInfo.linkType;//linktype跳转类型
            // The NPC chosen from linkType here can be overwritten later by FindTranNpc for
            // finishType 3 tasks.
            taskDataInfo.npcSn = SetNpcId(confInfo);  //设置我们主界面   ，，按钮的跳转NPCsn
            if (confIndex == 11)
            {
                // The tier hint shows the lvSn of the player's current tier, not the next one.
                var tierinfo = ConfTierConfig.Get(PlayerModel.Instance.humanInfo.tierId);
                taskDataInfo.info1 = tierinfo.lvSn.ToString();
            }
            else
            {
                taskDataInfo.info1 = taskConf.name;  //info1填充任务名
            }
            taskDataInfo.Info1Color = ColorConst.text;

            // For a task the player has the level for, finishType 3 returns here, and so do
            // finishType 2 and a ConfRep whose needFight is false; both use band 0 settings. Any
            // other such task falls through to the difficulty bands below.
            if (confIndex != 11 && !HasLevelLimit)
            {
                if (taskConf.finishType == 3)  //如果等级足够，是的六环任务则info2等于现在
                {
                    taskDataInfo.str2 = SysMsgManager.GetMsg(31006); //descrption：前往
                    taskDataInfo.info2 = SysMsgManager.GetMsg(31007);   //转生普通任务 id31007 
                    taskDataInfo.Info2Color = ColorConst.text;
                    taskDataInfo.priority = confInfo.confDailymattersub[0].priorityValue;
                    taskDataInfo.HasJian = confInfo.confDailymattersub[0].ifRecommend;
                    taskDataInfo.HasShow = confInfo.confDailymattersub[0].ifShow;
                    // For finishType 3, the NPC found by FindTranNpc in the current scene replaces
                    // the one found from linkType.
                    taskDataInfo.npcSn = FindTranNpc();
                    return taskDataInfo;
                }
                else if (taskConf.finishType == 2 || !rep.needFight)
                {
                    taskDataInfo.str2 = SysMsgManager.GetMsg(31006);
                    taskDataInfo.info2 = SysMsgManager.GetMsg(31007);   //id31007->转生普通任务
                    taskDataInfo.Info2Color = ColorConst.text;
                    taskDataInfo.priority = confInfo.confDailymattersub[0].priorityValue;
                    taskDataInfo.HasJian = confInfo.confDailymattersub[0].ifRecommend;
                    taskDataInfo.HasShow = confInfo.confDailymattersub[0].ifShow;
                    return taskDataInfo;
                }  //如果等级足够且任务是领取奖励，则info2显示"转生普通任务"
            }
            else    //如果不满足等级限制，或者是每日任务
            {
                // Covers both the tier hint and level-blocked tasks with band 0 settings. The
                // info2 set here survives only for the tier hint; level-blocked tasks get it
                // overwritten below.
                taskDataInfo.info2 = SysMsgManager.GetMsg(31008);  //id31008->充足的行囊钥匙3个，凤凰羽毛1个
                taskDataInfo.Info2Color = ColorConst.text;
                taskDataInfo.priority = confInfo.confDailymattersub[0].priorityValue;
                taskDataInfo.HasJian = confInfo.confDailymattersub[0].ifRecommend;
                taskDataInfo.HasShow = confInfo.confDailymattersub[0].ifShow;
            }

            // The tier hint needs no difficulty or level text, so it is complete here.
            if (confIndex==11)
            {
                return taskDataInfo;
            }
            //茫茫多的if在加载数据,存进taskDataInfo让Cell来加载数据
            string tempStr = string.Empty;
            // Only confIndex 1 gets a difficulty band. confIndex 2 keeps band 0 and receives the
            // level message further down.
            if (confIndex == 1)  
            {
                GetAllTaskId taskInfo = TaskModule.Instance.GetTaskInfo(taskSn);
                    //战力规划，有改动,有PushBat的状态在下载新表时会改
                    //RecommandBat对应表配置的ID值，一一对应

                float ignoreTaskPushPercent = (taskInfo.RecommandBat - PlayerModel.Instance.humanInfo.combat) * 1f / taskInfo.PushParam * 100f;  //process
                // The six values act as ascending upper bounds, and the first band whose bound is
                // not exceeded wins. For example, with bounds (0, 20, 40, 60, 80, 100), 50 lands
                // in band 3 and shows message 11004. Negative infinity lands in band 0.
                int[] questHardInfo = GlobalParamConfig.questHardInfo;
                if (questHardInfo[0] >= ignoreTaskPushPercent)       //简单进度条已完成
                {
                    taskDataInfo.priority = confInfo.confDailymattersub[0].priorityValue;
                    taskDataInfo.HasJian = confInfo.confDailymattersub[0].ifRecommend;
                    taskDataInfo.HasShow = confInfo.confDailymattersub[0].ifShow;
                    tempStr = SysMsgManager.GetMsg(11001);   //简单                    
                    taskDataInfo.Info2Color = QualityConst.green;
                }
                else if (questHardInfo[1] >= ignoreTaskPushPercent && ignoreTaskPushPercent > questHardInfo[0])  //容易
                {
                    taskDataInfo.priority = confInfo.confDailymattersub[1].priorityValue;
                    taskDataInfo.HasJian = confInfo.confDailymattersub[1].ifRecommend;
                    taskDataInfo.HasShow = confInfo.confDailymattersub[1].ifShow;
                    tempStr = SysMsgManager.GetMsg(11002);
                    taskDataInfo.Info2Color = QualityConst.green;
                }
                else if (questHardInfo[2] >= ignoreTaskPushPercent && ignoreTaskPushPercent > questHardInfo[1])  //正常
                {
                    taskDataInfo.priority = confInfo.confDailymattersub[2].priorityValue;
                    taskDataInfo.HasJian = confInfo.confDailymattersub[2].ifRecommend;
                    taskDataInfo.HasShow = confInfo.confDailymattersub[2].ifShow;
                    tempStr = SysMsgManager.GetMsg(11003);
                    taskDataInfo.Info2Color = ColorConst.title;    //正常是蓝

                }
                else if (questHardInfo[3] >= ignoreTaskPushPercent && ignoreTaskPushPercent > questHardInfo[2])  //已挑战
                {
                    taskDataInfo.priority = confInfo.confDailymattersub[3].priorityValue;
                    taskDataInfo.HasJian = confInfo.confDailymattersub[3].ifRecommend;
                    taskDataInfo.HasShow = confInfo.confDailymattersub[3].ifShow;
                    tempStr = SysMsgManager.GetMsg(11004);
                    taskDataInfo.Info2Color = QualityConst.golden;
                }
                else if (questHardInfo[4] >= ignoreTaskPushPercent && ignoreTaskPushPercent > questHardInfo[3])  //难
                {
                    taskDataInfo.priority = confInfo.confDailymattersub[4].priorityValue;
                    taskDataInfo.HasJian = confInfo.confDailymattersub[4].ifRecommend;
                    taskDataInfo.HasShow = confInfo.confDailymattersub[4].ifShow;
                    tempStr = SysMsgManager.GetMsg(11005);
                    taskDataInfo.Info2Color = QualityConst.golden;
                }
                else if (questHardInfo[5] >= ignoreTaskPushPercent && ignoreTaskPushPercent > questHardInfo[4])  //非常难
                {
                    taskDataInfo.priority = confInfo.confDailymattersub[5].priorityValue;
                    taskDataInfo.HasJian = confInfo.confDailymattersub[5].ifRecommend;
                    taskDataInfo.HasShow = confInfo.confDailymattersub[5].ifShow;
                    tempStr = SysMsgManager.GetMsg(11006);
                    taskDataInfo.Info2Color = ColorConst.error;
                }
                else    //危险
                {
                    // Any value above questHardInfo[5], as well as positive infinity and NaN
                    // (which fail every comparison), ends up in band 6.
                    taskDataInfo.priority = confInfo.confDailymattersub[6].priorityValue;
                    taskDataInfo.HasJian = confInfo.confDailymattersub[6].ifRecommend;
                    taskDataInfo.HasShow = confInfo.confDailymattersub[6].ifShow;
                    tempStr = SysMsgManager.GetMsg(11007);
                    taskDataInfo.Info2Color = ColorConst.error;
                }
            }



            // For task rows, the level check decides info2: a level-blocked task shows message
            // 10612 formatted with the required level in limitRed; otherwise the band text chosen
            // above is used.
            if (confIndex != 11)
            {
                if (HasLevelLimit) //等级不足
                {
                    taskDataInfo.info2 = string.Format(SysMsgManager.GetMsg(10612), taskConf.levelLimit);
                    taskDataInfo.Info2Color = QualityConst.limitRed;
                }
                else
                {
                    taskDataInfo.info2 = tempStr;
                }
            }

            return taskDataInfo;
        }

        /// <summary>
        /// 赚钱界面配置
        /// </summary>
        /// <returns></returns>
        private DailyData CalcRadonRep()
        {
            DailyData radonInfo = new DailyData();

            // Module 3 gates the Act-currency hint.
            if (!HasUnlock(3))     //未达到开启赚魔晶条件，后续判断
            {
                return null;
            }

            // The player's balance of the Act money type drives both the row choice and the band.
            long mojing = CommonUtils.GetMoney(msg.EMoney.Act);

            int confindex = 0;

            // A balance below 5 selects row 4, which shows purchases used; 5 or more selects row
            // 3, which shows the balance against the level cap.
            if (mojing < 5)
            {
                confindex = 4;
            }
            else
            {
                confindex = 3;
            }

            var confInfo = ConfDailymatter.Get(confindex);   //ConfDailymatter表

            var subConf = confInfo.confDailymattersub;

            // SetDailyInfo returns a new DailyData, so it has to run before the other fields are
            // copied onto it.
            radonInfo = SetDailyInfo(mojing, subConf);   //这一步通过MJ数量计算出当前优先级 ，HasShow，HasJian

            radonInfo.sn = confindex;
            radonInfo.name = confInfo.name;
            radonInfo.desc = confInfo.desc;
            radonInfo.icon = confInfo.icon;
            radonInfo.inPriority = confInfo.priority;
            radonInfo.str1 = confInfo.contentName1;
            radonInfo.str2 = confInfo.contentName2;
            radonInfo.type = confInfo.linkType;
            radonInfo.npcSn = SetNpcId(confInfo);


            if (confindex == 4)   //小于5时  赚钱模块
            {
                // info1 reads today's purchases over ActMaxBuy, for example "2 / 5".
                radonInfo.info1 = PlayerModel.Instance.humanInfo.dDailyCostBuy.dailyActBuyNum + " / " + PlayerModel.Instance.ActMaxBuy();
            }
            else  //不小于5时赚钱模块，得知优先等级
            {
                ConfLevelUp confLevel = ConfLevelUp.Get(PlayerModel.Instance.humanInfo.level);

                // info1 reads the balance over the cap for the player's current level, for example
                // a balance of 30 with lvActMax 120 gives "30 / 120".
                radonInfo.info1 = mojing + " / " + confLevel.lvActMax;

            }


            // info2 is the countdown to the next daily reset from GetNextZeroTime, formatted by
            // LotteryModel.
            var DT = GetNextZeroTime();
            radonInfo.info2 = LotteryModel.Instance.TimerToString(DT);
            radonInfo.Info1Color = ColorConst.text;
            radonInfo.Info2Color = ColorConst.text;
            radonInfo.HasTime = true;

            return radonInfo;
        }

        //挑战赛配置，优先级为当前升星数
        private DailyData ChallRep()
        {                             
            DailyData chall = new DailyData();
            // Module 15 gates the challenge hint.
            if (!HasUnlock(15))   //挑战赛未开启跳下一个
            {
                return null;
            }
            // hasSt is the negation of TimeHasSt. When TimeHasSt is true row 6 is used; otherwise
            // row 5 is used.
            bool hasSt = !ChallengeModel.Instance.TimeHasSt();   //后端TimeHasSt函数改了,周日时返回false，其余true,还是星数大于0时有宝箱,去掉value传这个布尔值的方式，直接判断布尔值

            int confindex = !hasSt ? 6 : 5;   //判断是否有宝箱：
            var confInfo = ConfDailymatter.Get(confindex);
            var subConf = confInfo.confDailymattersub;
            // BoxStar is the value passed to SetDailyInfo for the band, whichever row is chosen.
            var star = ChallengeModel.Instance.BoxStar;
            chall = SetDailyInfo(star, subConf);

            chall.sn = confindex;
            chall.name = confInfo.name;
            chall.desc = confInfo.desc;
            chall.icon = confInfo.icon;
            chall.inPriority = confInfo.priority;
            chall.str1 = confInfo.contentName1;
            chall.str2 = confInfo.contentName2;
            chall.type = confInfo.linkType;
            chall.npcSn = SetNpcId(confInfo);

            if (confindex == 5) //判断是否有宝箱，其余配置给info赋值
            {
                // Row 5 shows stars out of a fixed 25, for example "12/25".
                chall.info1 = star.ToString() + "/25";
                chall.Info1Color = ColorConst.text;
            }
            else if (confindex == 6)
            {
                // Row 6 shows message 31009 in red instead of a star count.
                chall.info1 = SysMsgManager.GetMsg(31009);
                chall.Info1Color = ColorConst.red;
            }

            // Only info2's colour is set here; info2 itself is left as the new DailyData had it.
            chall.Info2Color = ColorConst.text;
            chall.HasTime = true;
            return chall;
        }

        //个人每日抽奖转盘，优先级为剩余抽奖次数
        private DailyData DailyLottery()
        {
            // Module 10 gates the daily lottery hint.
            if (!HasUnlock(10))
            {
                return null;
            }

            DailyData daily = new DailyData();

            // The daily lottery always uses row 7.
            int confinedex = 7;

            var confInfo = ConfDailymatter.Get(confinedex);

            // The Coin balance is shown as info1; it does not affect the band.
            var moGe = CommonUtils.GetMoney(msg.EMoney.Coin);

            var subConf = confInfo.confDailymattersub;  

            // The remaining daily draw count from LotteryModel drives the band.
            var Dayli = LotteryModel.Instance.GetDayLotteryCount();

            GameLog.LinYe.Debug("每日可抽奖次数为" + Dayli);
            daily = SetDailyInfo(Dayli, subConf);  //设置进展现数据结构中                                     
                                               
            daily.sn = confinedex;
            daily.name = confInfo.name;
            daily.desc = confInfo.desc;
            daily.icon = confInfo.icon;
            daily.inPriority = confInfo.priority;
            daily.str1 = confInfo.contentName1;
            daily.str2 = confInfo.contentName2;
            daily.type = confInfo.linkType;
            daily.npcSn = SetNpcId(confInfo);


            daily.info1 = StringUtils.FormatNumber(moGe,false);
            daily.info2 = SysMsgManager.GetMsg(31008);
            daily.Info1Color = ColorConst.text;
            daily.Info2Color = ColorConst.text;
            // This is the only builder that sets HasTime to false; its info2 is a fixed message,
            // not a countdown.
            daily.HasTime = false;
            return daily;
        }

        //每周转盘，优先级为(情人票，金宝箱，银宝箱)
        private DailyData WeekLottery()
        {
            // Module 11 gates the weekly lottery hint.
            if (!HasUnlock(11))
            {
                return null;
            }
            DailyData weekly = new DailyData();
            // Same inversion as in ChallRep: hasSt is true when TimeHasSt returns false.
            bool hasSt = !LotteryModel.Instance.TimeHasSt();
            long moJing = CommonUtils.GetMoney(msg.EMoney.Money21);
            int confIndex = 0;

            // Row choice: 8 when hasSt and the Money21 balance is positive, 9 when hasSt and the
            // balance is zero or less, 10 otherwise.
            if (hasSt)  //如果超过周日时间 
            {
                if (moJing > 0)       //如果情人票大于零则提示
                {
                    confIndex = 8;
                }
                else//如果没有情人票则提示宝箱数
                {
                    confIndex = 9;
                }
            }
            else  //如果没超过周日星期 代表有免费次数
            {
                confIndex = 10;
            }
            var confInfo = ConfDailymatter.Get(confIndex);
            var subConf = confInfo.confDailymattersub;
            // This repeats the branching above so each row gets its own band input: the Money21
            // balance for row 8, the gold box count for row 9, or the count of graded weekly
            // entries for row 10.
            if (hasSt)
            {
                if (moJing > 0)
                {
                    weekly = SetDailyInfo(moJing, subConf);
                    weekly.info1 = moJing.ToString();
                }
                else  //有免费次数，情人票为零
                {
                    var goldBoxCount = LotteryModel.Instance.GetGoldBoxCount();

                    weekly = SetDailyInfo(goldBoxCount, subConf);
                    weekly.info1 = goldBoxCount.ToString();
                    confIndex = 9;

                }
            }
            else
            {
                // Counts WeekData entries that are non-null with a grade above zero. A null
                // WeekData list counts as zero, and so do null items.
                int weekLeft = 0;
                if (LotteryModel.Instance.WeekData != null)
                {
                    int num = LotteryModel.Instance.WeekData.Count;
                    for (int i = 0; i < num; i++)
                    {
                        if (LotteryModel.Instance.WeekData[i] == null)
                        {
                            continue;
                        }
                        if (LotteryModel.Instance.WeekData[i].grade > 0)
                        {
                            weekLeft++;
                        }
                    }
                }

                weekly = SetDailyInfo(weekLeft, subConf);
                weekly.info1 = weekLeft.ToString();
                confIndex = 10;
            }
            weekly.sn = confIndex;
            weekly.name = confInfo.name;
            weekly.desc = confInfo.desc;
            weekly.icon = confInfo.icon;
            weekly.inPriority = confInfo.priority;
            weekly.str1 = confInfo.contentName1;
            weekly.str2 = confInfo.contentName2;
            weekly.type = confInfo.linkType;
            weekly.npcSn = SetNpcId(confInfo);

            // info2 is the countdown from GetWeekLast, not the daily reset.
            TimeSpan time = LotteryModel.Instance.GetWeekLast();

            weekly.info2 = LotteryModel.Instance.TimerToString(time);
            weekly.Info1Color = ColorConst.text;
            weekly.Info2Color = ColorConst.text;
            weekly.HasTime = true;

            return weekly;
        }

        /// <summary>
        /// 将后台数据传入到数据层，根据具体配置判断到具体indx数据，比较大小
        /// </summary>
        /// <param name="moJing"></param>
        /// <param name="confSub"></param>
        /// <returns></returns>
        private DailyData SetDailyInfo(long moJing, ConfDailymatter.ConfDailymattersub[] confSub)
        {
            // Maps a value onto seven cumulative bands. Band 0 covers values at or below
            // confSub[0].priorityType, and band k covers values above confSub[k-1].priorityType up
            // to confSub[k].priorityType. For example, with thresholds 0, 2, 5, a value of 3
            // selects band 2.
            DailyData radonInfo = new DailyData();

            // Zero and negative values fall into band 0 whenever confSub[0].priorityType is zero
            // or more.
            if (moJing <= confSub[0].priorityType)    
            {
                radonInfo.priority = confSub[0].priorityValue;       
                radonInfo.HasJian = confSub[0].ifRecommend;          
                radonInfo.HasShow = confSub[0].ifShow;               
            }
            else if (moJing > confSub[0].priorityType && moJing <= confSub[1].priorityType)
            {
                radonInfo.priority = confSub[1].priorityValue;
                radonInfo.HasJian = confSub[1].ifRecommend;
                radonInfo.HasShow = confSub[1].ifShow;
            }
            else if (moJing > confSub[1].priorityType && moJing <= confSub[2].priorityType)
            {
                radonInfo.priority = confSub[2].priorityValue;
                radonInfo.HasJian = confSub[2].ifRecommend;
                radonInfo.HasShow = confSub[2].ifShow;
            }
            else if (moJing > confSub[2].priorityType && moJing <= confSub[3].priorityType)
            {
                radonInfo.priority = confSub[3].priorityValue;
                radonInfo.HasJian = confSub[3].ifRecommend;
                radonInfo.HasShow = confSub[3].ifShow;
            }
            else if (moJing > confSub[3].priorityType && moJing <= confSub[4].priorityType)
            {
                radonInfo.priority = confSub[4].priorityValue;
                radonInfo.HasJian = confSub[4].ifRecommend;
                radonInfo.HasShow = confSub[4].ifShow;
            }
            else if (moJing > confSub[4].priorityType && moJing <= confSub[5].priorityType)
            {
                radonInfo.priority = confSub[5].priorityValue;
                radonInfo.HasJian = confSub[5].ifRecommend;
                radonInfo.HasShow = confSub[5].ifShow;
            }
            else if (moJing > confSub[5].priorityType && moJing <= confSub[6].priorityType)
            {
                radonInfo.priority = confSub[6].priorityValue;
                radonInfo.HasJian = confSub[6].ifRecommend;
                radonInfo.HasShow = confSub[6].ifShow;
            }

            // A value above confSub[6].priorityType matches no band, and the returned DailyData
            // keeps its default priority, HasJian and HasShow. confSub is indexed only as far as
            // the value reaches, up to index 6.
            return radonInfo;
        }

        #region 用来将NPCsn填充到数据model.SetNpcSn调用的函数
        private int GetNpcSn(ConfDailymatter info) //把配在Confdaily表里linktype里的数据拿出来与当前场景的Sn比较，符合的才传出去
        {
            // Each linkValue entry is read as "sceneSn;npcSn", and the first entry whose scene sn
            // matches the current scene returns its npc sn. For example, "1001;205" in scene 1001
            // returns 205.
            string[] typelink = new string[2];

            for (int i = 0; i < info.linkValue.Length; i++)
            {
                typelink = info.linkValue[i].Split(';'); //存储当前配置的NpcSn，与当前所在场景比较，符合的话。传出NPCsn
                // int.Parse throws on a scene part that is not an integer.
                int scenesn = int.Parse(typelink[0]); //场景sn
                // With no current scene the result is 0, which SetNpcId treats as "not found" and
                // answers with the fallback search.
                if (sceneModule.CurScene == null)
                {
                    return 0;
                }
                if (sceneModule.CurScene.sn == scenesn)
                {
                    return int.Parse(typelink[1]);
                }
            }
            return 0;
        }
        private int GetNpcSn(ConfResourceGet info)  //linktype填数字
        {
            string[] typelink = new string[2];

            // Same "sceneSn;npcSn" parsing as the ConfDailymatter overload, applied to typelink; 0
            // means no entry for the current scene.
            for (int i = 0; i < info.typelink.Length; i++)
            {
                typelink = info.typelink[i].Split(';'); //存储当前配置的NpcSn，与当前所在场景比较，符合的话。传出NPCsn
                int scenesn = int.Parse(typelink[0]); //场景sn

                if (sceneModule.CurScene == null)
                {
                    return 0;
                }
                if (sceneModule.CurScene.sn == scenesn)
                {
                    return int.Parse(typelink[1]);
                }
            }
            return 0;
        }
        private int SetNpcId(ConfDailymatter info)  //传入当前配在表里的信息，返回一个Npcsn  模块用
        {
            int npcSn = 0;
            // linkType 1 uses the scene-keyed lookup and falls back to the type 4 / npcValue 5
            // search. linkType 2 leaves 0 for a panel jump. linkType 3 matches NPCs by npcValue2.
            // Any other value yields 0.
            switch (info.linkType)
            {
                case 1:         //如果类型为1 ，Npcsn有三种，3是固定场景 ，5离我最近 ，4为固定Npcsn 。
                    npcSn = GetNpcSn(info);  //返回存储NpcSn                              
                    if (npcSn == 0)
                    {
                        npcSn=GetLeaveNpcID(info);    //如果当前数据存储中没有当前场景Sn，离我最近
                    }
                    break;
                case 2:  //界面处理，如果类型为2则打开某个界面，面板层处理
                    break;
                case 3:       //如果类型为3，同样有三种，5：离我最近，4：固定Npcsn  3：固定场景
                    npcSn = GetNpcID(info);   //npcgetid
                    break;
            }
            return npcSn;
        }
        /// <summary>
        /// 设置NpcSn 限定--给资源获取界面提供NPCsn,界面处理。
        /// </summary>
        /// <param name="info"></param>
        public int SetNpcId(ConfResourceGet info)
        {
            int npcSn = 0;
            // Same dispatch, keyed on info.type. Because it is public and reads sceneModule, it
            // depends on an earlier SetTotalDailyItem call having set that field.
            switch (info.type)
            {
                case 1:         //如果类型为1 ，Npcsn有三种，3是固定场景 ，5离我最近 ，4为固定Npcsn 。
                    npcSn = GetNpcSn(info);  //返回存储NpcSn                              
                    if (npcSn == 0)
                    {
                        npcSn = GetLeaveNpcID(info);    //如果当前数据存储中没有当前场景Sn，离我最近
                    }
                    break;
                case 2:  //界面处理，如果类型为2则打开某个界面，面板层处理
                    break;
                case 3:       //如果类型为3，同样有三种，5：离我最近，4：固定Npcsn  3：固定场景
                    npcSn = GetNpcID(info);   //npcgetid 面板处理
                    break;
            }
            return npcSn;

        }

        #endregion
        #endregion

        #region 用来寻找npc
        /// <summary>
        /// 主线剧情找NPC小飞  
        /// </summary>
        public void FindMainTaskNpc()
        {
            // If no entry has sn 1, a fresh empty DailyData is still passed to NpcPathFinding.
            var info = new DailyData();
            for (int i = 0; i < DailyDataList.Count; i++)
            {
                // sn 1 is the row CalcTask uses for a current task the player has the level for.
                if (DailyDataList[i].sn == 1)
                {
                    info = DailyDataList[i];
                    break;
                }
            }
            DailyEventModule.Instance.NpcPathFinding(info);
        }

        /// <summary>
        /// 当在同一地图上时，其上的6环任务找小飞
        /// </summary>
        /// <returns></returns>
        public int FindTranNpc()
        {
            // Returns 0 when there is no current scene or no ConfPublicScene row. An NPC id
            // missing from ConfNpc also returns 0, ending the search instead of skipping that NPC.
            int npcSn = 0;
            if (sceneModule.CurScene == null)
            {
                return npcSn;
            }       //判断是否为空
            ConfPublicScene confScene = ConfPublicScene.Get(sceneModule.CurScene.sn); //获取配置表对象
            if (confScene == null)
            {
                GameLog.LinYe.Error("公共场景表不存在" + sceneModule.CurScene.sn);
                return npcSn;
            }

            // NPCs are checked in scene order. For each one, type 4 with npcValue 3 is tried
            // before type 4 with npcValue 5. Neither inner check uses n, so an NPC with an empty
            // npcValue2 never matches.
            for (int i = 0; i < confScene.npc.Length; i++)
            {
                ConfNpc conNpc = ConfNpc.Get(confScene.npc[i]);
                if (conNpc == null)
                {
                    GameLog.LinYe.Error("公共场景表里NPC在NPC表找不到" + confScene.npc[i]);
                    return npcSn;
                }
                for (int n = 0; n < conNpc.npcValue2.Length; n++)
                {
                    if (conNpc.npcType == 4 && conNpc.npcValue == 3)
                    {
                        return conNpc.sn;
                    }
                }
                for (int n = 0; n < conNpc.npcValue2.Length; n++)
                {
                    if (conNpc.npcType == 4 && conNpc.npcValue == 5)
                    {
                        return conNpc.sn;
                    }
                }
            }
            return npcSn;
        }

        /// <summary>
        /// 给资源获取界面离我最近的npc
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private int GetLeaveNpcID(ConfResourceGet info)  //查表数据把NpcSn填充进DailtyModelEvent的model层
        {
            // Returns the first NPC in the current public scene that has npcType 4, npcValue 5 and
            // a non-empty npcValue2. info is used only in the debug log.
            int npcSn = 0;
            if (sceneModule.CurScene == null)
            {
                return npcSn;
            }
            ConfPublicScene confScene = ConfPublicScene.Get(sceneModule.CurScene.sn);  //获取Npc表内的当前配置值
            if (confScene == null)
            {
                GameLog.LinYe.Error("公共场景表不存在" + sceneModule.CurScene.sn);
                return npcSn;
            }
            for (int i = 0; i < confScene.npc.Length; i++)
            {
                ConfNpc conNpc = ConfNpc.Get(confScene.npc[i]);
                if (conNpc == null)
                {
                    GameLog.LinYe.Error("公共场景表里NPC在NPC表找不到" + confScene.npc[i]);
                    return npcSn;
                }
                for (int n = 0; n < conNpc.npcValue2.Length; n++)
                {
                    if (conNpc.npcType == 4 && conNpc.npcValue == 5)  //遍历寻找离我最近
                    {
                        return conNpc.sn;
                    }

                }
            }
            // Reached when no NPC matches; the log shows the scene sn and the typelink array.
            GameLog.LinYe.Debug("{0}找不到对应的NPC{1}", sceneModule.CurScene.sn, info.typelink);
            return npcSn;
        }

        /// <summary>
        /// 获取离场景最近的NPCsn
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private int GetLeaveNpcID(ConfDailymatter info)
        {
            // Same search as the ConfResourceGet overload. info is used only in the log message,
            // and 0 means nothing matched.
            int npcSn = 0;
            if (sceneModule.CurScene == null)
            {
                return npcSn;
            }
            ConfPublicScene confScene = ConfPublicScene.Get(sceneModule.CurScene.sn);  //获取Npc表内的当前配置值
            if (confScene == null)
            {
                GameLog.LinYe.Error("公共场景表不存在" + sceneModule.CurScene.sn);
                return npcSn;
            }
            for (int i = 0; i < confScene.npc.Length; i++)
            {
                ConfNpc conNpc = ConfNpc.Get(confScene.npc[i]);

                if (conNpc == null)
                {
                    GameLog.LinYe.Error("公共场景表里NPC在NPC表找不到" + confScene.npc[i]);
                    return npcSn;
                }
                for (int n = 0; n < conNpc.npcValue2.Length; n++)
                {
                    if (conNpc.npcType == 4 && conNpc.npcValue == 5)  //遍历寻找离我最近
                    {
                        return conNpc.sn;
                    }

                }
            }
            GameLog.LinYe.Debug("{0}找不到对应的NPC{1}", sceneModule.CurScene.sn,info.linkValue);
            return npcSn;
        }
        /// <summary>
        /// 给资源获取界面，获取NpcSn,面板传输
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private int GetNpcID(ConfResourceGet info)   //一样的写法，传入两个参数不同的config数据
        {
            // For each NPC in scene order, first tries to match any npcValue2 value against any
            // typelink entry, then accepts type 4 with npcValue 5. The first NPC meeting either
            // test wins, so an earlier NPC of that type beats an exact match on a later NPC.
            int npcSn = 0;
            if (sceneModule.CurScene == null)
            {
                return npcSn;
            }
            ConfPublicScene confScene = ConfPublicScene.Get(sceneModule.CurScene.sn);  //获取Npc表内的当前配置值
            if (confScene == null)
            {
                GameLog.LinYe.Error("公共场景表不存在" + sceneModule.CurScene.sn);
                return npcSn;
            }
            for (int i = 0; i < confScene.npc.Length; i++)
            {
                ConfNpc conNpc = ConfNpc.Get(confScene.npc[i]);
                if (conNpc == null)
                {
                    GameLog.LinYe.Error("公共场景表里NPC在NPC表找不到" + confScene.npc[i]);
                    return npcSn;
                }
                for (int n = 0; n < conNpc.npcValue2.Length; n++)
                {
                    for (int m = 0; m < info.typelink.Length; m++)
                    {
                        // Here typelink entries are parsed as plain integers, and int.Parse throws
                        // on any entry that is not one.
                        if (conNpc.npcValue2[n] == int.Parse(info.typelink[m]))
                        {
                            
                            return conNpc.sn;
                        }
                    }
			    }
			    for (int n = 0; n < conNpc.npcValue2.Length; n++)
			    {
				    if (conNpc.npcType == 4 && conNpc.npcValue == 5)  //遍历寻找离我最近
				    {
					    return conNpc.sn;
				    }


			    }
            }
            GameLog.LinYe.Debug("{0}找不到对应的NPC{1}", sceneModule.CurScene.sn,info.typelink);
            return npcSn;
        }

        /// <summary>
        /// 通用的柔，允许我们在日常任务界面使用一个Npcsn的函数
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private int GetNpcID(ConfDailymatter info)
        {
            // Same two-step search as the ConfResourceGet overload, comparing npcValue2 against
            // linkValue entries parsed as integers, with the type 4 / npcValue 5 fallback.
            int npcSn = 0;
            if (sceneModule.CurScene == null)
            {
                return npcSn;
            }
            ConfPublicScene confScene = ConfPublicScene.Get(sceneModule.CurScene.sn);  //获取Npc表内的当前配置值
            if (confScene == null)
            {
                GameLog.LinYe.Error("公共场景表不存在" + sceneModule.CurScene.sn);
                return npcSn;
            }
            for (int i = 0; i < confScene.npc.Length; i++)
            {
                ConfNpc conNpc = ConfNpc.Get(confScene.npc[i]);
                if (conNpc == null)
                {
                    GameLog.LinYe.Error("公共场景表里NPC在NPC表找不到" + confScene.npc[i]);
                    return npcSn;
                }
                for (int n = 0; n < conNpc.npcValue2.Length; n++)
                {
                    for (int m = 0; m < info.linkValue.Length; m++)
                    {
                        if (conNpc.npcValue2[n] == int.Parse(info.linkValue[m]))
                        {
                            return conNpc.sn;
                        }
                    }
                }
                for (int n = 0; n < conNpc.npcValue2.Length; n++)
                {
                    if (conNpc.npcType == 4 && conNpc.npcValue == 5)  //遍历寻找离我最近
                    {
                        return conNpc.sn;
                    }

                }
            }
            GameLog.LinYe.Debug("{0}找不到对应的NPC{1}", sceneModule.CurScene.sn, info.linkValue);
            return npcSn;
        }
        #endregion

        #region 到Model 资源获取列表的M状态
        public List<ConfResourceGet> ResourceGet(int itemSn)
        {

            // Returns null when the item row is missing or its achieving list is empty. Otherwise
            // it returns a list, possibly empty, with one ConfResourceGet row per recognised code
            // whose builder did not return null.
            List<ConfResourceGet> info = new List<ConfResourceGet>();

            ConfItem item = ConfItem.Get(itemSn);

            if (item == null)
            {
                GameLog.LinYe.Error("item表的Sn不存在" + itemSn);
                return null;
            }

            var state = ConfItem.Get(itemSn).achieving;

            if (state.Length <= 0)
            {
                GameLog.LinYe.Error("item表对应的achieving没填" + itemSn);
                return null;
            }
            ConfResourceGet temp = new ConfResourceGet();

            for (int i = 0; i < state.Length; i++)
            {
                // Codes outside 1–7 are ignored, and a repeated code adds its row again.
                switch (state[i])
                {
                    case 1:

                        temp = TaskInfo();
                        if (temp != null)
                        {

                            info.Add(temp);
                        }
                        break;
                    case 2:
                        temp = RadomInfo();
                        if (temp != null)
                        {

                            info.Add(temp);
                        }
                        break;
                    case 3:
                        temp = ChallInfo();
                        if (temp != null)
                        {
                            info.Add(temp);
                        }
                        break;
                    case 4:
                        temp = dayLotteryInfo();
                        if (temp != null)
                        {
                            info.Add(temp);
                        }
                        break;
                    case 5:
                        temp = weekLotteryInfo();
                        if (temp != null)
                        {
                            info.Add(temp);
                        }
                        break;
                    case 6:
                        temp = EquipInfo();
                        if (temp != null)
                        {
                            info.Add(temp);
                        }
                        break;
                    case 7:
                        temp = StrongBuy();
                        if (temp != null)
                        {
                            info.Add(temp);
                        }
                        break;
                }
            }
            // Sorted in place, by descending priority and then descending sn.
            info = SortList(info);

            return info;
        }

        /// <summary>
        /// 获取数据来源信息排序
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<ConfResourceGet> SortList(List<ConfResourceGet> list)
        {
            // Same in-place bubble sort as the DailyData version, with ties broken by descending
            // sn. Equal priority and equal sn keep their order.
            for (int i = 0; i < list.Count - 1; i++)
            {
                for (int j = 0; j < list.Count - (1 + i); j++)
                {
                    if (list[j].priority < list[j + 1].priority)
                    {

                        ConfResourceGet dd = list[j + 1];
                        list[j + 1] = list[j];
                        list[j] = dd;
                    }
                    else if (list[j].priority == list[j + 1].priority && list[j].sn < list[j + 1].sn)
                    {
                        ConfResourceGet dd = list[j + 1];
                        list[j + 1] = list[j];
                        list[j] = dd;
                    }
                }
            }
            return list;
        }

        private ConfResourceGet TaskInfo()
        {
            ConfResourceGet info = new ConfResourceGet();
            // state is the ConfResourceGet key under category 1: 3 when the task is level-blocked,
            // otherwise 2 when GetHardInt is above 4, else 1.
            int state = 0;
            int taskSn = PlayerModel.Instance.TaskiD;

            if (taskSn <= 0)  //任务sn板判定
            {
                return null;
            }


            if (taskSn > 0)
            {
                var conf = ConfQuest.Get(PlayerModel.Instance.TaskiD);
                if (conf == null)  //conf板判定
                {
                    return null;
                }

                // Uses the same checks as CalcTask, so this returns null in the same cases.
                ConfRep rep = ConfRep.Get(conf.customId[0]);  //rep板判定 ，主任务信息为空则为转生普通任务
                if (rep == null && conf.finishType == 1)
                {
                    return null;
                }


                var HasLevelLimit = PlayerModel.Instance.humanInfo.level < conf.levelLimit;

                state = !HasLevelLimit ? 0 : 3;   //判断是否满足等级限制
            }



            if (state != 3)    //如果不超过限制，则判断简单许多
            {
                int hard = TaskModule.Instance.GetHardInt(taskSn);
                // For example, a difficulty of 5 gives state 2 and a difficulty of 4 gives state
                // 1.
                state = hard > 4 ? 2 : 1;

            }

            info = ConfResourceGet.Get(1, state);
            // A missing row is logged and null is returned, and ResourceGet then leaves it out.
            if (info == null)
            {
                GameLog.LinYe.Error("资源获取信息不存在,类型{0},k2:{1}", 1, state);
            }

            return info;

        }

        /// <summary>
        /// 寻找魔晶
        /// </summary>
        /// <returns></returns>
        private ConfResourceGet RadomInfo()
        {

            if (!HasUnlock(3))
            {
                return null;
            }

            ConfResourceGet info;

            long moJing = CommonUtils.GetMoney(msg.EMoney.Act);

            // Purchases still available today: ActMaxBuy minus today's purchase count.
            int maxNum = PlayerModel.Instance.ActMaxBuy() - PlayerModel.Instance.humanInfo.dDailyCostBuy.dailyActBuyNum;

            int state = 0;
            // Category 2 states: 1 when the Act balance is above 5, 3 when it is 5 or less with no
            // purchases left, and 2 when it is 5 or less with purchases left. For example, a
            // balance of 5 with 3 allowed and 3 used gives 3.
            if (moJing > 5)  //购买魔晶
            {
                state = 1;
            }
            else if (moJing <= 5 && maxNum <= 0)
            {
                state = 3;
            }
            else
            {
                state = 2;
            }

            info = ConfResourceGet.Get(2, state);
            if (info == null)
            {
                GameLog.LinYe.Error("资源获取信息不存在,类型{0},k2:{1}", 2, state);
            }
            return info;
        }

        /// <summary>
        /// 挑战赛daraobuy
        /// </summary>
        /// <returns></returns>
        private ConfResourceGet ChallInfo()
        {
            if (!HasUnlock(15))
            {
                return null;
            }
            ConfResourceGet info = new ConfResourceGet();
            int state = 0;
            // hasTime is the negation of TimeHasSt. State 3 when TimeHasSt is true; otherwise 1
            // below 25 stars and 2 at 25 stars or more.
            bool hasTime = !ChallengeModel.Instance.TimeHasSt();
            var star = ChallengeModel.Instance.BoxStar;
            state = !hasTime ? 3 : 0;   //判断是否已经过期,传入state
            if (state == 0)
            {
                state = star < 25 ? 1 : 2;  //挑战赛是否已满星，state = 2，objfollow改动名字执行
            }
            info = ConfResourceGet.Get(3, state);
            if (info == null)
            {
                GameLog.LinYe.Error("资源获取信息不存在,类型{0},k2:{1}", 3, state);
            }
            return info;
        }

        /// <summary>
        /// 来源信息，每日免费抽奖转盘
        /// </summary>
        /// <returns></returns>
        private ConfResourceGet dayLotteryInfo()
        {
            if (!HasUnlock(10))
            {
                return null;
            }
            ConfResourceGet info = new ConfResourceGet();

            long moJing = CommonUtils.GetMoney(msg.EMoney.Act);

            long moGe = 0;

            // Sums the balances of money types 14 through 17, passed as plain integers; any
            // positive total gives state 1.
            for (int i = 0; i < 4; i++)
            {
                moGe += CommonUtils.GetMoney(14 + i);
            }

            int state = 0;

            if (moGe > 0)
            {
                state = 1;  //月卡 丰饶 也有抽奖次数 
            }
            else
            {
                // Otherwise the Act balance decides: below 50,000 gives state 3 and 50,000 or more
                // gives 2. For example, 49,999 gives 3.
                state = moJing < 50000 ? 3 : 2;
            }

            info = ConfResourceGet.Get(4, state);
            if (info == null)
            {
                GameLog.LinYe.Error("资源获取信息不存在,类型{0},k2:{1}", 4, state);
            }
            return info;
        }

        /// <summary>
        /// 周抽奖转盘  //如果有免费抽奖次数，以及情人票
        /// </summary>
        /// <returns></returns>
        private ConfResourceGet weekLotteryInfo()
        {
            if (!HasUnlock(11))
            {
                return null;
            }
            ConfResourceGet info = new ConfResourceGet();
            // Same inversion as WeekLottery. When TimeHasSt is false, state is 1 with a positive
            // Money21 balance and 2 without one; when it is true, state is 3.
            bool hasTime = !LotteryModel.Instance.TimeHasSt();

            long moJing = CommonUtils.GetMoney(msg.EMoney.Money21);

            int state = 0;

            if (hasTime)  //如果超过时间
            {
                if (moJing > 0)       //如果超过时间，有情人票
                {
                    state = 1;
                }
                else  //否则直接去获取宝箱
                {
                    state = 2;
                }
            }
            else  //如果没超过时间
            {
                state = 3;
            }

            info = ConfResourceGet.Get(5, state);
            if (info == null)
            {
                GameLog.LinYe.Error("资源获取信息不存在,类型{0},k2:{1}", 5, state);
            }
            return info;
        }
        /// <summary>
        /// 装备信息判断
        /// </summary>
        /// <returns></returns>
        private ConfResourceGet EquipInfo()
        {
            ConfResourceGet info = new ConfResourceGet();

            int state = 0;

            // Quality 4 in the bag gives state 1, quality 3 without quality 4 gives 2, and neither
            // gives 3. For example, a bag holding both gives 1.
            bool isPurpleEquip = EquipModel.Instance.HasQualityEquipInBag(3);
            bool isOrangeEquip = EquipModel.Instance.HasQualityEquipInBag(4);

            if (isOrangeEquip)
            {
                state = 1;
            }

            if (!isOrangeEquip)
            {
                if (isPurpleEquip)
                {
                    state = 2;

                }
            }

            if (!isPurpleEquip && !isOrangeEquip)
            {
                state = 3;
            }

            info = ConfResourceGet.Get(6, state);
            if (info == null)
            {
                GameLog.LinYe.Error("资源获取信息不存在,类型{0},k2:{1}", 6, state);
            }
            return info;
        }

        private ConfResourceGet StrongBuy()
        {
            ConfResourceGet info = new ConfResourceGet();
            // The key is fixed at category 7, state 1, whatever the player's state.
            info = ConfResourceGet.Get(7, 1);
            if (info == null)
            {
                GameLog.LinYe.Error("资源获取信息不存在,类型{0},k2:{1}", 7, 1);
            }
            return info;
        }
        #endregion

    }
    #endregion
}
