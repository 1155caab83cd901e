/*
 * Handles "go to" actions from the daily-activity list and the resource-source list. It either
 * walks the player to an NPC and then opens that NPC's dialog or enters a dungeon, or, inside an
 * instance, hands off to another event or a scene change. A scene change interrupts pathfinding,
 * so the target is kept in DailyEventModel.LoadNpcSn together with FindType. When the loading
 * panel hides, OnWillHideLoading broadcasts NpcOutSideFind, and Findload rebuilds the request from
 * the saved number and, after a short delay, calls NpcPathFinding or FindRoad again.
 */
using msg;
using UniCore;
using UnityEngine;
using DG.Tweening;
using System;

namespace SoltaDor
{
    public class DailyEventModule : BaseModule
    {
        public static DailyEventModule Instance = null;
        /// <summary>
        /// Last target NPC and activity number. They are set when pathfinding starts and read by
        /// ClickNpc, GotoRandonRep and GotoChallMap once the player arrives.
        /// </summary>
        int npcsn;
        int sn;
        public DailyEventModule()
        {
        }
        public override void Init()
        {
            base.Init();
            Instance = this;
            // Together these two listeners form a chain: a hidden loading panel makes
            // OnWillHideLoading broadcast NpcOutSideFind, which reaches Findload, registered here.
            Messenger.AddListener(EventTypeEnum.NpcOutSideFind.Bind(), Findload);
            Messenger.AddListener(EventTypeEnum.HIDE_LOADINGPANEL.Bind(), OnWillHideLoading);

        }
        public override void DeInit()
        {
            base.DeInit();
            // Removes the same delegates added in Init, so a deinitialised module stops reacting
            // to scene loads.
            Messenger.RemoveListener(EventTypeEnum.NpcOutSideFind.Bind(), Findload);
            Messenger.RemoveListener(EventTypeEnum.HIDE_LOADINGPANEL.Bind(), OnWillHideLoading);
        }

        /// <summary>
        /// 根据Data的类型寻找NPC
        /// </summary>
        /// <param name="data"></param>
        public void NpcPathFinding(DailyData data)
        {
            // Set before any branch, so the arrival callbacks see this request even when the call
            // ends in a broadcast instead of pathfinding.
            npcsn = data.npcSn;
            sn = data.sn;
            // Tells Findload to rebuild a DailyData entry, not a resource entry, after the next
            // scene load.
            DailyEventModel.Instance.FindType = FindroadType.Daily;
            System.Action cb = ClickNpc;
            // Inside an instance there is no NPC to walk to. Depending on the fight type, some
            // activity numbers broadcast GetPlayerUpLv or open ResourceGetPanel. The rest save sn
            // in LoadNpcSn and broadcast JumpScence so the search resumes in the next scene.
            if (SceneModule.Instance.IsInRepMap)
            {
                //剧情副本
                if (BattleLogicModule.Instance.FightType == EFight.FightMainInst || BattleLogicModule.Instance.FightType == EFight.FightExtInst)
                {
                    switch (sn)
                    {
                        case 1:
                            Messenger.Broadcast(EventTypeEnum.GetPlayerUpLv.Bind());
                            return;
                        case 2:
                            Singleton<PanelManager>.Instance.Open<ResourceGetPanel>(4);
                            return;
                        default:
                            DailyEventModel.Instance.LoadNpcSn = sn;
                            Messenger.Broadcast(EventTypeEnum.JumpScence.Bind());
                            return;
                    }
                }
                //随机秘境
                else if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep)
                {
                    switch (sn)
                    {
                        case 3:
                            Messenger.Broadcast(EventTypeEnum.GetPlayerUpLv.Bind());
                            return;
                        case 4:
                            Messenger.Broadcast(EventTypeEnum.GetPlayerUpLv.Bind());
                            return;
                        default:
                            DailyEventModel.Instance.LoadNpcSn = sn;
                            Messenger.Broadcast(EventTypeEnum.JumpScence.Bind());
                            return;
                    }
                }
                //闯塔
                else if (BattleLogicModule.Instance.FightType == EFight.FightChallengeRep)
                {
                    switch (sn)
                    {
                        case 5:
                            Messenger.Broadcast(EventTypeEnum.GetPlayerUpLv.Bind());
                            return;
                        default:
                            DailyEventModel.Instance.LoadNpcSn = sn;
                            Messenger.Broadcast(EventTypeEnum.JumpScence.Bind());
                            return;
                    }
                }
                else
                {
                    // Any other instance type always takes the scene-change path, whatever sn is.
                    DailyEventModel.Instance.LoadNpcSn = sn;
                    Messenger.Broadcast(EventTypeEnum.JumpScence.Bind());
                }
            }
            else
            {
                // An activity with npcSn 0 does nothing beyond a debug log, so the switch below,
                // including its panel and BuyAct cases, is never reached for it.
                if (data.npcSn != 0)
                {
                    // Default stop distance. NPC-bound cases replace it with one less than the
                    // NPC's interactiveRange; a range of 4, for example, gives 3.
                    float dis = 3;

                    switch (sn)
                    {
                        case 1:
                            var conf = ConfQuest.Get(PlayerModel.Instance.TaskiD);
                            // When the current quest has finishType 2, the target NPC is taken
                            // from customId[0], and the passed DailyData itself is changed.
                            if (conf.finishType == 2)
                            {
                                data.npcSn = conf.customId[0];
                            }
                            dis = ConfNpc.Get(data.npcSn).interactiveRange - 1;
                            break;
                        case 2:
                            Singleton<PanelManager>.Instance.Open<ResourceGetPanel>(4);
                            return;
                        // Random-dungeon and tower activities still walk to the NPC, but on
                        // arrival they run GotoRandonRep or GotoChallMap instead of ClickNpc.
                        case 3: cb = GotoRandonRep; break;
                        case 4:
                            PlayerModel.Instance.BuyAct();
                            return;
                        case 5: cb = GotoChallMap; break;
                        case 6: cb = GotoChallMap; break;
                        case 11: dis = ConfNpc.Get(data.npcSn).interactiveRange - 1; break;
                    }
                    // Outside the main town and public scenes, or when no player object exists, no
                    // pathfinding starts, but the debug line below is still written.
                    if (SceneModule.Instance.IsInMainTownMap)
                    {
                        var player = MainTownModule.Instance.Player;
                        if (player != null)
                            player.StartPathFinding(data.npcSn, cb, dis);
                    }
                    else if (SceneModule.Instance.IsInPublicScene)
                    {
                        var player = PublicSceneModule.Instance.Player;
                        if (player != null)
                            player.StartPathFinding(data.npcSn, cb, dis);
                    }
                    GameLog.LandaVel.Debug("寻路到NPC " + data.npcSn);
                }
                else
                {
                    GameLog.LandaVel.Debug("这是直接打开窗口的..待定");
                }
            }
        }

        /// <summary>
        /// 验证路径
        /// </summary>
        /// <param name="npcSn"></param>
        public void FindRoad(int npcSn)
        {
            // ClickNpc reads the npcsn field, not this argument. The TimeDragon branch of Findload
            // sets npcsn to the same number before this call is scheduled.
            if (SceneModule.Instance.IsInMainTownMap)
            {
                var player = MainTownModule.Instance.Player;
                var dis = ConfNpc.Get(npcSn).interactiveRange - 1;
                if (player != null)
                    player.StartPathFinding(npcSn, ClickNpc, dis);
            }
            else if (SceneModule.Instance.IsInPublicScene)
            {
                var player = PublicSceneModule.Instance.Player;
                var dis = ConfNpc.Get(npcSn).interactiveRange - 1;
                if (player != null)
                    player.StartPathFinding(npcSn, ClickNpc, dis);
            }


        }
        /// <summary>
        /// 根据资源产出寻路
        /// </summary>
        /// <param name="data"></param>
        public void NpcPathFinding(ConfResourceGet data)
        {
            //第一步，根据type找到NPCsn
            var NpcsnID = DailyEventModel.Instance.SetNpcId(data);

            // SetNpcId supplies the NPC for this entry. A value of 0 means no NPC and ends in the
            // log-only branch below.
            npcsn = NpcsnID;
            sn = data.sn;
            System.Action cb = ClickNpc;
            // Marks the request as a resource request, so Findload searches ResourceGet results
            // after a scene load.
            DailyEventModel.Instance.FindType = FindroadType.Resource;
            if (SceneModule.Instance.IsInRepMap)
            {
                //剧情副本
                if (BattleLogicModule.Instance.FightType == EFight.FightMainInst || BattleLogicModule.Instance.FightType == EFight.FightExtInst)
                {
                    switch (sn)
                    {
                        case 1:
                            Messenger.Broadcast(EventTypeEnum.GetPlayerUpLv.Bind());
                            return;
                        default:
                            DailyEventModel.Instance.LoadNpcSn = sn;
                            Messenger.Broadcast(EventTypeEnum.JumpScence.Bind());
                            return;
                    }
                }
                //随机秘境
                else if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep)
                {
                    // In a random dungeon only sn 2 broadcasts GetPlayerUpLv. Other numbers return
                    // without saving LoadNpcSn or changing scene.
                    switch (sn)
                    {
                        case 2:
                            Messenger.Broadcast(EventTypeEnum.GetPlayerUpLv.Bind());
                            return;
                        default:
                            return;
                    }
                }
                //闯塔
                else if (BattleLogicModule.Instance.FightType == EFight.FightChallengeRep)
                {
                    // In the tower, entry 3 with an index other than 3 broadcasts GetPlayerUpLv.
                    // Every other entry, including entry 3 with index 3, takes the scene-change
                    // path.
                    if (data.sn == 3 && data.index != 3)
                    {
                        Messenger.Broadcast(EventTypeEnum.GetPlayerUpLv.Bind());
                        return;
                    }
                    else
                    {
                        DailyEventModel.Instance.LoadNpcSn = sn;
                        Messenger.Broadcast(EventTypeEnum.JumpScence.Bind());
                    }
                }
                else
                {
                    DailyEventModel.Instance.LoadNpcSn = sn;
                    Messenger.Broadcast(EventTypeEnum.JumpScence.Bind());
                }
            }
            else
            {
                if (NpcsnID != 0)
                {
                    // Same distance rule as the daily overload: 3, except sn 1, which uses the
                    // NPC's interactiveRange minus 1.
                    int dis = 3;

                    switch (sn)
                    {
                        case 1:
                            dis = ConfNpc.Get(NpcsnID).interactiveRange - 1;
                            break;
                        case 2: cb = GotoRandonRep; break;
                        case 3: cb = GotoChallMap; break;
                    }
                    if (SceneModule.Instance.IsInMainTownMap)
                    {
                        var player = MainTownModule.Instance.Player;
                        if (player != null)
                            player.StartPathFinding(NpcsnID, cb, dis);
                    }
                    else if (SceneModule.Instance.IsInPublicScene)
                    {
                        var player = PublicSceneModule.Instance.Player;
                        if (player != null)
                            player.StartPathFinding(NpcsnID, cb, dis);
                    }
                    GameLog.LandaVel.Debug("寻路到NPC " + NpcsnID);
                }
                else
                {
                    GameLog.LandaVel.Debug("这是直接打开窗口的..待定");
                }
            }
        }

        /// <summary>
        /// 点击NPC
        /// </summary>
        private void ClickNpc()
        {
            var comnpc = ConfNpc.Get(npcsn);
            // An NPC of type 4 with value 5 only sends the player to the main town. LoadNpcSn
            // keeps sn, so the search resumes there after loading.
            var trans = (comnpc.npcType == 4 && comnpc.npcValue == 5);
            if (trans == true)
            {
                DailyEventModel.Instance.LoadNpcSn = sn;
                //寻路成功后执行的事件
                MainTownModule.Instance.GotoMainTown();
                return;
            }
            // Clearing LoadNpcSn stops Findload from starting a new search after later scene
            // loads. The dialog argument is always true here, because trans is false on this path.
            DailyEventModel.Instance.LoadNpcSn = 0;   //已到达,之后的加载不再寻路
            Messenger<bool>.Broadcast(EventTypeEnum.OpenNpcDialog.Bind(), !trans);
        }

        /// <summary>
        /// 近期活动去随机密境队伍
        /// </summary>
        private void GotoRandonRep()
        {
            if (SceneModule.Instance.IsInMainTownMap)
            {
                int scneceId = 0;
                // Scans the unlocked functions for the random dungeon. Its ConfFunction value
                // selects a ConfRandomRep row, whose scenceSn is the scene. The last match wins;
                // with no match the scene id stays 0 and is still passed to GotoScene.
                for (int i = 0; i < PlayerModel.Instance.humanInfo.modUnlockSnList.Count; i++)
                {
                    if (PlayerModel.Instance.humanInfo.modUnlockSnList[i].sn == (int)EFunction.RandomRep)
                    {
                        var value = ConfFunction.Get(PlayerModel.Instance.humanInfo.modUnlockSnList[i].sn,
                      PlayerModel.Instance.humanInfo.modUnlockSnList[i].order).value;
                        var conf = ConfRandomRep.Get(value);
                        scneceId = conf.scenceSn;
                    }
                }
                // Saving sn keeps the search alive across the scene change, so Findload walks on
                // to the NPC in the new scene.
                DailyEventModel.Instance.LoadNpcSn = sn;
                PublicSceneModule.Instance.GotoScene(scneceId);
            }
            else
            {
                // Outside the main town, arrival is handled like any other NPC through ClickNpc.
                ClickNpc();
            }
        }

        /// <summary>
        /// 去闯塔秘境
        /// </summary>
        private void GotoChallMap()
        {
            if (SceneModule.Instance.IsInMainTownMap)
            {
                int scneceId = 0;
                for (int i = 0; i < PlayerModel.Instance.humanInfo.modUnlockSnList.Count; i++)
                {
                    if (PlayerModel.Instance.humanInfo.modUnlockSnList[i].sn == (int)EFunction.ChallengeRep)
                    {
                        var value = ConfFunction.Get(PlayerModel.Instance.humanInfo.modUnlockSnList[i].sn,
                      PlayerModel.Instance.humanInfo.modUnlockSnList[i].order).value;
                        // Unlike the random dungeon, the tower uses the ConfFunction value
                        // directly as the scene id.
                        scneceId = value;
                    }
                }
                DailyEventModel.Instance.LoadNpcSn = sn;
                PublicSceneModule.Instance.GotoScene(scneceId);
            }
            else
            {
                ClickNpc();
            }
        }

        /// <summary>
        /// 进场景后有点击请求的NPC是就寻路
        /// </summary>
        private void Findload()
        {

            // Nothing is resumed when no target was saved, and a search never resumes inside an
            // instance map.
            if (DailyEventModel.Instance.LoadNpcSn == 0)
            {
                return;
            }
            else
            {
                if (SceneModule.Instance.IsInRepMap)
                {
                    return;
                }
                else
                {
                    DailyData dailyData = new DailyData();
                    ConfResourceGet resouData = new ConfResourceGet();
                    // Delay before resuming: 1 second in a public scene and 0.8 otherwise. The
                    // TimeDragon case below sets it to 0.
                    var fTime = SceneModule.Instance.IsInPublicScene ? 1 : 0.8f;
                    var type = DailyEventModel.Instance.FindType;
                    switch (type)
                    {
                        case FindroadType.None:
                            return;
                        case FindroadType.Daily:
                            // The daily list is rebuilt first. The loop keeps the last entry whose
                            // sn equals LoadNpcSn; with no match, a new empty DailyData is passed
                            // on.
                            DailyEventModel.Instance.SetTotalDailyItem();   //新场景的列表(主界面晚一帧才加载)
                            for (int i = 0; i < DailyEventModel.Instance.DailyDataList.Count; i++)
                            {
                                if (DailyEventModel.Instance.DailyDataList[i].sn == DailyEventModel.Instance.LoadNpcSn)
                                {
                                    dailyData = DailyEventModel.Instance.DailyDataList[i];
                                }
                            }
                            ApplicationMgr.Get().ScheduleCallback(fTime, true, FindLoad, dailyData);
                            break;
                        case FindroadType.Resource:
                            // Resource entries come from ResourceGet for the stored ItemSn and are
                            // matched by sn the same way, with the last match winning.
                            var resoSn = DailyEventModel.Instance.ResourceGet(DailyEventModel.Instance.ItemSn);
                            for (int i = 0; i < resoSn.Count; i++)
                            {
                                if (resoSn[i].sn == DailyEventModel.Instance.LoadNpcSn)
                                {
                                    resouData = resoSn[i];
                                }
                            }
                            ApplicationMgr.Get().ScheduleCallback(fTime, true, FindResouLoad, resouData);
                            break;
                        case FindroadType.TimeDragon:
                            fTime = 0;
                            // For TimeDragon, LoadNpcSn holds an NPC number rather than an
                            // activity number. It is copied to npcsn so ClickNpc targets that NPC
                            // once FindRoad arrives.
                            npcsn = DailyEventModel.Instance.LoadNpcSn;
                            ApplicationMgr.Get().ScheduleCallback(fTime, true, FindTimeDragon, npcsn);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 寻路执行
        /// </summary>
        /// <param name="dat"></param>
        private void FindLoad(object dat)
        {
            // The scheduled argument arrives as an object and is cast back to the type Findload
            // passed for this branch.
            DailyData data = dat as DailyData;
            NpcPathFinding(data);
        }

        /// <summary>
        /// 资源寻路执行
        /// </summary>
        /// <param name="dat"></param>
        private void FindResouLoad(object dat)
        {
            ConfResourceGet data = dat as ConfResourceGet;
            NpcPathFinding(data);
        }

        /// <summary>
        /// 时空飞艇寻路
        /// </summary>
        /// <param name="dat"></param>
        private void FindTimeDragon(object dat)
        {
            // Unboxes the NPC number that Findload scheduled as an object argument.
            int data = (int)dat;
            FindRoad(data);
        }

        /// <summary>
        /// 根据开启时间跳转界面的界面时间返回
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        public TimeSpan GetTypeTime(int sn)
        {
            TimeSpan time = new TimeSpan();

            // Maps activity numbers to countdowns from different models. Any sn not listed returns
            // a zero TimeSpan.
            switch (sn)
            {
                case (int)DailySN.RandomRep:
                    time = DailyEventModel.Instance.GetNextZeroTime();
                    break;
                case (int)DailySN.SuperMainInst:
                    time = DailyEventModel.Instance.GetNextZeroTime();
                    break;
                case (int)DailySN.ChallengeRepEndTime:
                    time = ChallengeModel.Instance.EndTime();
                    break;
                case (int)DailySN.ChallengeRepOpenTime:
                    time = ChallengeModel.Instance.StTime();
                    break;
                // Entries 8, 9 and 10 all use LotteryModel.GetWeekLast.
                case 8:
                    time = LotteryModel.Instance.GetWeekLast();
                    break;
                case 9:
                    time = LotteryModel.Instance.GetWeekLast();
                    break;
                case 10:
                    time = LotteryModel.Instance.GetWeekLast();
                    break;
            }
            return time;
        }


        /// <summary>
        /// 加载界面关闭后
        /// </summary>
        private void OnWillHideLoading()
        {
            // No NpcOutSideFind is sent inside an instance map, so pathfinding never resumes
            // there.
            if (SceneModule.Instance.IsInRepMap)
            {
                return;
            }
            else
            {
                Messenger.Broadcast(EventTypeEnum.NpcOutSideFind.Bind());
            }
        }
        
        public override void Reset()
        {
            base.Reset();
            // DailyEventModel is cleared together with the base module state.
            DailyEventModel.Instance.Clear();
        }
    }
}
