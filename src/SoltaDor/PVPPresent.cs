/*
 * Presents the client side of the two battlefield fight modes. Init subscribes to unit death,
 * revive, stage-state and barrier-update events and opens the score panel for the current mode,
 * and DeInit removes the same four listeners and destroys the ring particle. In team battlefield
 * mode, the local player's death starts a millisecond countdown that Update advances. In the last
 * second, Update glides the camera from the death point to the spawn point and calls Relive when
 * the countdown expires. In single battlefield mode, a death instead retargets the camera to the
 * killer or another player, and victory or defeat opens the mode's result panel.
 */
using UnityEngine;
using msg;
using SoltaDor;
using DG.Tweening;

namespace SoltaDor
{ 
    public class PVPPresent : BasePresent
    {
        private long m_curCameraTarget;
        /// <summary>
        /// Milliseconds elapsed since the local player's death in team mode; -1 means no countdown
        /// is running.
        /// </summary>
        private int m_ReliveTime;
        //死亡与复活点
        private MnVector3 m_diePos;
        private MnVector3 m_relivePos;
        /// <summary>
        /// Temporary camera target that glides between the death and spawn points; it is destroyed
        /// when the local player revives.
        /// </summary>
        private GameObject m_goCam;

        private ConfBattlefield m_cfgBattlefield;
        private PVPLogic m_Logic;
        /// <summary>
        /// Ring particle effect created by the first barrier update and destroyed in DeInit.
        /// </summary>
        private GameObject m_goParticle;

        public override void Init()
        {
            base.Init();
            m_curCameraTarget = 0;
            m_ReliveTime = -1;

            // Battlefield config for this fight; its reliveTime is compared in milliseconds
            // against m_ReliveTime.
            m_cfgBattlefield = ConfBattlefield.Get(SceneModule.Instance.FightSn);

            Messenger<long, long>.AddListener(LegendEvent.UnitDie, OnUnitDie);
            Messenger<long>.AddListener(LegendEvent.UnitRevive, OnUnitRevive);
            Messenger<StageStatus>.AddListener(LegendEvent.SceneStateChange, OnStageStatusChange);

            Messenger.AddListener(ClientEvent.UpdateBarrier, OnAddBuffItems);
            // The scores, per-player data, map radius and buff distance read later all come from
            // this logic.
            m_Logic = StageObject.Instance.Logic as PVPLogic;
            if(BattleLogicModule.Instance.FightType== EFight.FightBattlefield)
            {
                Singleton<PanelManager>.Instance.Open<BattlefieldScorePanel>();
            }
            else if (BattleLogicModule.Instance.FightType == EFight.FightSingleBattlefield)
            {
                Singleton<PanelManager>.Instance.Open<SingleBattlefieldScorePanel>();
            }
        }

        public override void DeInit()
        {
            base.DeInit();
            // Must mirror the AddListener calls in Init with the same handlers, or this presenter
            // keeps receiving events after teardown.
            Messenger<long, long>.RemoveListener(LegendEvent.UnitDie, OnUnitDie);
            Messenger<long>.RemoveListener(LegendEvent.UnitRevive, OnUnitRevive);
            Messenger<StageStatus>.RemoveListener(LegendEvent.SceneStateChange, OnStageStatusChange);
            Messenger.RemoveListener(ClientEvent.UpdateBarrier, OnAddBuffItems);
            
            GameObject.Destroy(m_goParticle);
        }

        private void OnUnitRevive(long battleId)
        {
            var unit = StageObject.Instance.GetWorldObject(battleId);
            if (unit == null)
            {
                return;
            }
            var player = unit as PlayerObject;
            if (player == null)
            {
                return;
            }

            player.Transfer(player.transform.Position);

            //视角跟随本地玩家
            if (battleId == PlayerModel.Instance.BattleID)
            {
                var plyEntity = BattlePresentModule.Instance.GetEntity<PlayerEntity>(battleId);
                // Returns the camera to the local player's entity and drops the glide target, so
                // the next countdown creates a fresh one.
                SceneModule.Instance.SetCameraTarget(plyEntity.transform);
                GameObject.Destroy(m_goCam);
                m_goCam = null;
            }
        }

        private void OnStageStatusChange(StageStatus status)
        {
            // Only the two final outcomes open a result panel; every other status is ignored.
            if (status != StageStatus.Victory && status != StageStatus.Defeat)
            {
                return;
            }
            if(BattleLogicModule.Instance.FightType == EFight.FightBattlefield)
            {
                ShowBattlefieldResult();
            }
            else if (BattleLogicModule.Instance.FightType == EFight.FightSingleBattlefield)
            {
                // Single battlefield closes the gameplay panel before opening its result panel,
                // while team mode only opens its panel with the data built below.
                Singleton<PanelManager>.Instance.Close<GameplayPanel>();
                Singleton<PanelManager>.Instance.Open<SingleBattlefieldResultPanel>();
            }
        }

        private void ShowBattlefieldResult()
        {
            // Packs the logic's final scores and per-player data into the panel's open argument.
            var data = new BattlefieldResultData();
            data.myScore = m_Logic.MyScore;
            data.enemyScore = m_Logic.EnemyScore;
            data.dictData = m_Logic.DictPlayerData;

            Singleton<PanelManager>.Instance.Open<BattlefieldResultPanel>(data);
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);

            // OnUnitDie sets this to 0 to start the countdown for the local player.
            if (m_ReliveTime != -1)
            {
                // Adds the frame time in whole milliseconds; for example, deltaTime 0.016 adds 16.
                m_ReliveTime += (int)(deltaTime * 1000);
                if(m_ReliveTime >= m_cfgBattlefield.reliveTime)
                {
                    // When the countdown expires, request the revive and stop counting.
                    SimulateFrameModule.Instance.Relive();
                    m_ReliveTime = -1;
                }
                
                // In the final second, one glide target is created. For example, reliveTime 5000
                // and elapsed 4010 leave 990 ms, so the target tweens from the death point to the
                // spawn point over 0.99 s with an ease-out curve.
                if(m_goCam == null && m_cfgBattlefield.reliveTime - m_ReliveTime <= 1000)
                {
                    m_goCam = new GameObject();
                    // Stored positions are divided by 100 to get scene coordinates, the same
                    // scaling applied to MapRadius for the particle ring.
                    m_goCam.transform.position = m_diePos / 100;
                    m_goCam.transform.DOLocalMove(m_relivePos / 100, 1.0f * (m_cfgBattlefield.reliveTime - m_ReliveTime) / 1000).SetEase(Ease.OutQuad);

                    SceneModule.Instance.SetCameraTarget(m_goCam.transform);
                }
            }
        }

        private void OnUnitDie(long battleID, long killerId)
        {
            var unit = StageObject.Instance.GetWorldObject(battleID);
            if (unit == null)
            {
                return;
            }
            var player = unit as PlayerObject;
            if (player == null)
            {
                return;
            }

            // Single battlefield runs no countdown here. It only moves the camera when the dead
            // player is the local one or the followed target.
            if (BattleLogicModule.Instance.FightType == EFight.FightSingleBattlefield)
            {
                //被跟随才进入视野跟随逻辑
                if (battleID == PlayerModel.Instance.BattleID || m_curCameraTarget == battleID)
                {
                    // Follow the killer if it has a player entity. If it has none, fall back to
                    // the first other player entity in the list.
                    var unitEntity = BattlePresentModule.Instance.GetEntity<PlayerEntity>(killerId);
                    if (unitEntity != null)
                    {
                        SceneModule.Instance.SetCameraTarget(unitEntity.transform);
                    }
                    else
                    {
                        //被击杀者视野跟随另一个玩家
                        for (int i = 0; i < BattlePresentModule.Instance.EntityList.Count; i++)
                        {
                            var entity = BattlePresentModule.Instance.EntityList[i];
                            var deadEntity = BattlePresentModule.Instance.GetEntity<PlayerEntity>(battleID);
                            if (entity is PlayerEntity && entity != deadEntity)
                            {
                                SceneModule.Instance.SetCameraTarget(entity.transform);
                                break;
                            }
                        }
                    }
                }
            }
            else if (BattleLogicModule.Instance.FightType == EFight.FightBattlefield)
            {
                // The spawn index is flipped for the blue team, so 0 becomes 1 and 1 becomes 0.
                int curIdx = BattleLogicModule.Instance.BrithIdx;
                if (player.TeamBundleId == (int)Setting.TeamType.Blue)
                {
                    curIdx ^= 1;
                }

                //下一帧开始重生
                if (battleID == PlayerModel.Instance.BattleID)
                {
                    // Starts the countdown that Update advances. The death position must be read
                    // here, before InitPlayerPositionAndForward moves the player.
                    m_ReliveTime = 0;
                    m_diePos = player.transform.Position;
                }
                // Every dead player in team mode is moved to the chosen spawn point and facing,
                // not just the local one.
                BattleLogicModule.Instance.InitPlayerPositionAndForward(player, curIdx);
                // Read after the move, so it holds the local player's spawn point, where its camera glides.
                if (battleID == PlayerModel.Instance.BattleID)
                {
                    m_relivePos = player.transform.Position;
                }
            }
            
        }

        private void OnAddBuffItems()
        {
            // The first call loads the effect asynchronously and sets a ring of radius MapRadius /
            // 100 with radiusThickness 0, so particles emit only from the outer edge.
            if(m_goParticle == null)
            {
                var conf = ConfItem.Get(10002);
                var bundleName = AssetLoaderEx.GetBundleName(conf.modelAsset, BundleType.Effect);
                GameObjectLoader.LoadAsync(bundleName, conf.modelAsset, (go) =>
                {
                    m_goParticle = go;
                    m_goParticle.transform.localRotation = Quaternion.Euler(90, 0, 0);
                    var ps = m_goParticle.GetComponent<ParticleSystem>();
                    // ParticleSystem modules are struct handles whose setters write through to the
                    // system, so changing this local copy takes effect.
                    var shape = ps.shape;
                    shape.radius = m_Logic.MapRadius / 100;
                    shape.radiusThickness = 0;
                }, GameObjectLoader.ObjectCategory.Item);
            }
            else
            {
                var ps = m_goParticle.GetComponent<ParticleSystem>();
                var shape = ps.shape;
                // Later calls widen the emitting band inward as a fraction of the radius, and 1f
                // forces float division. For example, BuffItemsDist 3000 over MapRadius 6000 gives
                // 0.5.
                shape.radiusThickness = 1f * m_Logic.BuffItemsDist / m_Logic.MapRadius;
            }
        }
    }
}
