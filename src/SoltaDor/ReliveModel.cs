using System;
using UnityEngine;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// 复活. Counts the revives of the current fight, asks the server for a revive with the request
    /// of the fight type, and revives the local player through frame sync when it agrees.
    /// </summary>
    public class ReliveModel : BaseModel
    {
        public static ReliveModel Instance;

        // 本场战斗已复活次数
        public int ReliveTimes;

        public override void Init()
        {
            base.Init();
            Instance = this;
            MsgHandler.Reg(MsgDef.SCInstRevive, OnSCRevive);
            MsgHandler.Reg(MsgDef.SCRandomRepRevive, OnSCRevive);
            MsgHandler.Reg(MsgDef.SCChallengeRepRevive, OnSCRevive);
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(MsgDef.SCInstRevive, OnSCRevive);
            MsgHandler.UnReg(MsgDef.SCRandomRepRevive, OnSCRevive);
            MsgHandler.UnReg(MsgDef.SCChallengeRepRevive, OnSCRevive);
        }

        public override void Reset()
        {
            base.Reset();
            Clear();
        }

        public void Clear()
        {
            ReliveTimes = 0;
        }

        /// <summary>
        /// Gold for the next random-rep revive: RandomRepReliveCost by revive count, the last entry
        /// for every later one. Other fights have no listed cost.
        /// </summary>
        public int GetReliveCost()
        {
            int[] costs = GlobalParamConfig.RandomRepReliveCost;
            if (BattleLogicModule.Instance.FightType != EFight.FightRandomRep || costs == null || costs.Length == 0)
                return 0;
            return costs[Math.Min(ReliveTimes, costs.Length - 1)];
        }

        public void RequestRelive()
        {
            switch (BattleLogicModule.Instance.FightType)
            {
                case EFight.FightMainInst:
                case EFight.FightExtInst:
                    ConnectAPI.QueuePacket(new CSInstRevive());
                    break;
                case EFight.FightRandomRep:
                    ConnectAPI.QueuePacket(new CSRandomRepRevive());
                    break;
                case EFight.FightChallengeRep:
                    ConnectAPI.QueuePacket(new CSChallengeRepRevive());
                    break;
                default:
                    return;
            }
            PopupManager.ShowWait(true);
        }

        private void OnSCRevive(object data)
        {
            PopupManager.ShowWait(false);
            int resultCode = 0;
            if (data is SCInstRevive)
                resultCode = (data as SCInstRevive).resultCode;
            else if (data is SCRandomRepRevive)
                resultCode = (data as SCRandomRepRevive).resultCode;
            else if (data is SCChallengeRepRevive)
                resultCode = (data as SCChallengeRepRevive).resultCode;
            if (resultCode != 0)
            {
                PopupManager.ShowTips(resultCode);
                return;
            }
            ReliveTimes++;
            SimulateFrameModule.Instance.Relive();
            Singleton<PanelManager>.Instance.Close<ReLivePanel>();
            Singleton<PanelManager>.Instance.Open<GameplayPanel>();
        }
    }
}
