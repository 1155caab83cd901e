using System;
using System.Collections.Generic;
using UnityEngine;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// 随机副本(天启副本) run state: the rooms the server rolled (each with its cleared flag), the
    /// room the team stands in and the room it came from.
    /// </summary>
    public class RepModule : BaseModule
    {
        public static RepModule Instance;

        public SCRandomRepInfo randomRepInfo;
        public SCRandomRepReconnect RandomRepReconnectInfo;
        // 当前房间
        public int randomRepIdx;
        // 上一个房间, -1 before the first room change
        public int LastRandomRepIdx = -1;
        // 当前房间有boss(显示boss血条)
        public bool hasBoss;

        public override void Init()
        {
            base.Init();
            Instance = this;
            MsgHandler.Reg(MsgDef.SCRandomRepInfo, OnSCRandomRepInfo); //随机副本信息
            MsgHandler.Reg(MsgDef.SCRandomRepReconnect, OnSCRandomRepReconnect); //断线重连信息
            Messenger<StageStatus>.AddListener(MessengerEvent.STAGE_STATUS_CHANGE, OnStageStatusChange);
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(MsgDef.SCRandomRepInfo, OnSCRandomRepInfo);
            MsgHandler.UnReg(MsgDef.SCRandomRepReconnect, OnSCRandomRepReconnect);
            Messenger<StageStatus>.RemoveListener(MessengerEvent.STAGE_STATUS_CHANGE, OnStageStatusChange);
        }

        public override void Reset()
        {
            base.Reset();
            ClearRandomRep();
        }

        public bool isRandomRepOver(int idx)
        {
            return randomRepInfo != null && randomRepInfo.rooms[idx].isOver;
        }

        /// <summary>
        /// Every room of the run is cleared.
        /// </summary>
        public bool isRandomRepComplete()
        {
            if (randomRepInfo == null)
                return false;
            for (int i = 0; i < randomRepInfo.rooms.Count; i++)
            {
                if (!randomRepInfo.rooms[i].isOver)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Per-room state, dropped when a rep scene is left; the run itself stays.
        /// </summary>
        public void Clear()
        {
            hasBoss = false;
        }

        /// <summary>
        /// Ends the run on this client.
        /// </summary>
        public void ClearRandomRep()
        {
            randomRepInfo = null;
            RandomRepReconnectInfo = null;
            randomRepIdx = 0;
            LastRandomRepIdx = -1;
            hasBoss = false;
        }

        /// <summary>
        /// The team moved to room roomIdx (SCRandomRepChangeRoom): that room's scene is loaded.
        /// </summary>
        public void GoToRoom(int roomIdx)
        {
            PopupManager.ShowWait(false);
            LastRandomRepIdx = randomRepIdx;
            randomRepIdx = roomIdx;
            LoadRoom();
        }

        /// <summary>
        /// 离开随机副本 (solo, or the run is over).
        /// </summary>
        public void RandomRepLeave()
        {
            CSRandomRepLeave cs = new CSRandomRepLeave();
            cs.isSingle = !TeamModel.Instance.hasTeam;
            ConnectAPI.QueuePacket(cs);
            ClearRandomRep();
        }

        /// <summary>
        /// The local player's leave-team action came back through frame sync: the player leaves
        /// the run and the team with it.
        /// </summary>
        public void RandomRepLeaveTeam()
        {
            CSRandomRepLeave cs = new CSRandomRepLeave();
            cs.isSingle = false;
            ConnectAPI.QueuePacket(cs);
            ClearRandomRep();
            PopupManager.ShowWait(true);
        }

        private void LoadRoom()
        {
            DRandomRoom room = randomRepInfo.rooms[randomRepIdx];
            SceneModule.Instance.LoadScene(room.mapSn, room.repSn, false);
        }

        /// <summary>
        /// The first info of a run starts it in room 0 and, when the player is entering a random
        /// rep, loads that room. Later infos of the same run (the final produce) only replace the
        /// data. Outside an entry (login during a run) the info is only kept.
        /// </summary>
        private void OnSCRandomRepInfo(object data)
        {
            bool isNewRun = randomRepInfo == null;
            randomRepInfo = data as SCRandomRepInfo;
            if (!isNewRun)
                return;
            randomRepIdx = 0;
            LastRandomRepIdx = -1;
            if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep && !SceneModule.Instance.IsInRepMap)
            {
                PopupManager.ShowWait(false);
                LoadRoom();
            }
        }

        private void OnSCRandomRepReconnect(object data)
        {
            RandomRepReconnectInfo = data as SCRandomRepReconnect;
            randomRepIdx = RandomRepReconnectInfo.curIdx;
        }

        private void OnStageStatusChange(StageStatus status)
        {
            if (status == StageStatus.Victory && BattleLogicModule.Instance.FightType == EFight.FightRandomRep && randomRepInfo != null)
            {
                // 本房间通关
                randomRepInfo.rooms[randomRepIdx].isOver = true;
            }
        }
    }
}
