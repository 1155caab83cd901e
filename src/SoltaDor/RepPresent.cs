using UnityEngine;
using msg;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    /// <summary>
    /// Presentation for dungeon fights (every fight that is not PvP): the revive panel when the
    /// local player dies, and on victory the finish act followed by the result panel.
    /// </summary>
    public class RepPresent : BasePresent
    {
        public override void Init()
        {
            base.Init();
            // Every listener added here is removed in DeInit.
            Messenger<long, long>.AddListener(LegendEvent.UnitDie, OnUnitDie);
            Messenger<StageStatus>.AddListener(LegendEvent.SceneStateChange, OnStageStatusChange);
            Messenger.AddListener((int)BattleLogicEvent.RepOverUIEnd, OnRepOverUIEnd);
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger<long, long>.RemoveListener(LegendEvent.UnitDie, OnUnitDie);
            Messenger<StageStatus>.RemoveListener(LegendEvent.SceneStateChange, OnStageStatusChange);
            Messenger.RemoveListener((int)BattleLogicEvent.RepOverUIEnd, OnRepOverUIEnd);

            // A finish act still running when the stage is left opens nothing.
            if (ApplicationMgr.Get() != null)
            {
                ApplicationMgr.Get().CancelScheduledCallback(OnFinishActEnd);
            }
        }

        private void OnUnitDie(long battleId, long killerId)
        {
            // Only the local player's death while the stage still runs offers a revive.
            // ReliveModel closes the panel and reopens GameplayPanel once revived.
            if (battleId != PlayerModel.Instance.BattleID || StageObject.Instance.Status != StageStatus.Running)
            {
                return;
            }

            Singleton<PanelManager>.Instance.Close<GameplayPanel>();
            Singleton<PanelManager>.Instance.Open<ReLivePanel>();
        }

        private void OnStageStatusChange(StageStatus status)
        {
            // A lost challenge (time out or a fail condition) is reported without stars;
            // SCChallengeRepEnd opens ChallOverPanel.
            if (status == StageStatus.Defeat && BattleLogicModule.Instance.FightType == EFight.FightChallengeRep)
            {
                Singleton<PanelManager>.Instance.Close<ReLivePanel>();
                ChallengeModule.Instance.RequestChallRepEnd(0, (int)StageObject.Instance.CurTime);
                return;
            }
            if (status != StageStatus.Victory)
            {
                return;
            }

            // A won instance is reported; SCInstEnd (RepModel.IsInstEnd) lets RepOverPanel list the rewards.
            if (BattleLogicModule.Instance.FightType == EFight.FightMainInst || BattleLogicModule.Instance.FightType == EFight.FightExtInst)
            {
                ConnectAPI.QueuePacket(new CSInstEnd { repSn = SceneModule.Instance.CfgRep.sn });
            }
            // A won challenge reports its stars and stage time (ms); SCChallengeRepEnd opens ChallOverPanel.
            else if (BattleLogicModule.Instance.FightType == EFight.FightChallengeRep)
            {
                RepModeLogic mode = StageObject.Instance.GetRepModeLogic();
                ChallengeModule.Instance.RequestChallRepEnd(mode != null ? mode.GetStar() : 0, (int)StageObject.Instance.CurTime);
            }
            // The last room of a random rep cleared (RepModule marked it first): SCRandomRepInfo
            // brings the run's produce and SCRandomRepEnd lets RepOverPanel list it.
            else if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep && RepModule.Instance.isRandomRepComplete())
            {
                ConnectAPI.QueuePacket(new CSRandomRepEnd());
            }

            // Exit is blocked in GameplayPanel until OnStopProcessVictory.
            Messenger.Broadcast(EMessengerType.OnStartProcessVictory);

            Vector3 position = Vector3.zero;
            Vector3 forward = Vector3.forward;
            var player = BattlePresentModule.Instance.GetEntity<PlayerEntity>(PlayerModel.Instance.BattleID);
            if (player != null && player.transform != null)
            {
                position = player.transform.position;
                forward = player.transform.forward;
                if (!string.IsNullOrEmpty(GlobalParamConfig.battleVictoryAct))
                {
                    player.IsPlayingVictoryAct = true;
                    player.PlayActOnHorse(GlobalParamConfig.battleVictoryAct);
                }
            }

            // The finish act was preloaded by BattlePresentModule.Start. The result follows when
            // it ends, or at once if it could not be loaded.
            bool played = false;
            ActMgr.Instance.PlayAct(GlobalParamConfig.repFinishAct, position, forward, act =>
            {
                played = true;
                ApplicationMgr.Get().ScheduleCallback(act.Duration, false, OnFinishActEnd);
            });
            if (!played)
            {
                OnFinishActEnd(null);
            }
        }

        private void OnFinishActEnd(object data)
        {
            var player = BattlePresentModule.Instance.GetEntity<PlayerEntity>(PlayerModel.Instance.BattleID);
            if (player != null)
            {
                player.IsPlayingVictoryAct = false;
            }
            Messenger.Broadcast(EMessengerType.OnStopProcessVictory);

            // A random rep goes on to its next room until every room is cleared.
            if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep && !RepModule.Instance.isRandomRepComplete())
            {
                return;
            }
            if (BattleLogicModule.Instance.FightType == EFight.FightChallengeRep)
            {
                return;
            }

            Singleton<PanelManager>.Instance.Open<RepOverPanel>();
        }

        // The result is closed (with GameplayPanel): the finished instance is left for the town;
        // a finished random rep run is over on this client too (its produce would otherwise open
        // WaitFightReconnectPanel in the camp).
        private void OnRepOverUIEnd()
        {
            if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep)
            {
                RepModule.Instance.ClearRandomRep();
            }
            TaskModule.Instance.LoadToMainTown();
        }
    }
}
