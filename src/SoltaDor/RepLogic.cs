/*
 * Runs one fight stage on top of BaseRepLogic. Init loads the config for the fight number. For
 * fighting configs it builds widget objects and zones, and, unless a finished random stage needs
 * no monsters, the drops plus the condition and mode logic. Each zone receives this object in its
 * Init. While the stage is Running, Update counts down monster global activation, moves queued
 * monsters into the stage, then updates zones, mode logic and condition logic in that order.
 * Non-fighting configs instead end in Victory once the player stops. DeInit clears the collections
 * and removes the RemoveUnit listener that Init added.
 */
using System.Collections.Generic;
using msg;
using UnityEngine;

namespace SoltaDor
{
    public class RepLogic : BaseRepLogic
    {
        private RepConditionLogic m_repConditionLogic; // 战斗条件逻辑
        private RepModeLogic m_repModeLogic; // 战斗模式逻辑
        /// <summary>
        /// Set in Init from ConfRep.Get. Update reads needFight from it on every tick, so Init must
        /// run before Update.
        /// </summary>
        private ConfRep m_cfgRep;
        /// <summary>
        /// Filled in config group order and then zone order within each group. GetTotalWaveCount
        /// reads the first zone and GetFinalZoneExitWidgetId the last.
        /// </summary>
        private readonly List<RepZone> m_zones = new List<RepZone>();

        public bool NoNeedCreateMonster { get; set; }  //完成随机副本就不需要生成怪物

        private int m_spawnMonsterTime;
        /// <summary>
        /// Filled by AddSpawnMonster and emptied by UpdateMonsterEnterStage, so a queued monster
        /// enters the stage on the next Running Update of a fighting config.
        /// </summary>
        private readonly Queue<MonsterObject> m_spawnQueue = new Queue<MonsterObject>();

        // 部件
        private readonly Dictionary<BaseWidget, WidgetObject> m_widgetDict =
            new Dictionary<BaseWidget, WidgetObject>();

        /// <summary>
        /// Per monster type, the count passed to RepModel's GetDrops; GetDropItems explains how it
        /// advances.
        /// </summary>
        private Dictionary<MonsterType, int> m_monsterSpawnCounter =
            new Dictionary<MonsterType, int>(); // 怪物出现次数统计

        // 全局激活状态
        private bool m_isMonsterGlobalActive = true;

        // 怪物全局激活倒计时（毫秒）
        private int m_leftMonsterGlobalActiveTime = 3000;

        // 战斗区域触发情况
        private bool m_zoneTrigger;

        // 当前触发的区域编号
        private int m_triggerZoneSn;

        public override void Init( int fightSn )
        {
            base.Init( fightSn );

            m_cfgRep = ConfRep.Get( fightSn );

            InitNpcs( m_cfgRep.npc );
            InitSceneItems( m_cfgRep.sceneItems );
            if( m_cfgRep.needFight )
            {
                InitWidgets();
                // True only for the random fight type when RepModule reports the current random
                // index as finished. Zones are still built, but drops, condition logic and mode
                // logic are not, so those two stay null and Update skips them.
                NoNeedCreateMonster = BattleLogicModule.Instance.FightType ==
                    EFight.FightRandomRep &&
                    RepModule.Instance.isRandomRepOver(
                        RepModule.Instance.randomRepIdx );
                InitRepZones(); // 初始化战斗区域
                if( !NoNeedCreateMonster )
                {
                    RepModel.Instance.CreateDropsAndExp();

                    if( m_cfgRep != null )
                    {
                        // 初始化战斗条件逻辑
                        m_repConditionLogic = new RepConditionLogic();
                        m_repConditionLogic.Init( m_cfgRep );
                    }

                    // 初始化战斗模式逻辑
                    m_repModeLogic = new RepModeLogic();
                    m_repModeLogic.Init( m_cfgRep );
                }

            }

            // Registered for every config, including non-fighting ones; DeInit removes the same
            // handler.
            Messenger<long, long>.AddListener( MessageName.RemoveUnit,
                OnUnitDie );
        }

        public override void DeInit()
        {
            base.DeInit();

            m_zones.Clear();

            // 释放部件
            m_widgetDict.Clear();

            // 释放怪物队列
            m_spawnQueue.Clear();

            // 清理怪物出现统计
            m_monsterSpawnCounter.Clear();

            if( m_repConditionLogic != null )
            {
                m_repConditionLogic.DeInit();
                m_repConditionLogic = null;
            }

            if( m_repModeLogic != null )
            {
                m_repModeLogic.DeInit(); //不需要置空，控制流程。
            }

            Messenger<long, long>.RemoveListener( MessageName.RemoveUnit,
                OnUnitDie );
        }

        public override void StartFight()
        {
            base.StartFight();

            // 播放第一个区域
            OnZoneTriggered( false, 0 );
        }

        public override void Update( int deltaTime )
        {
            base.Update( deltaTime );
            // Once the status is Victory or Defeat, nothing below runs, so the zones and condition
            // logic stop changing.
            if( StageObject.Instance.Status != StageStatus.Running )
            {
                return;
            }

            if( m_cfgRep.needFight )
            {
                UpdateMonsterGlobalActive( deltaTime ); // 怪物全局激活判断
                UpdateMonsterEnterStage( deltaTime ); // 怪物进场判断

                // 更新战斗区域
                foreach( var rZone in m_zones )
                {
                    rZone.Update( deltaTime );
                }

                if( m_repModeLogic != null )
                {
                    // 更新战斗模式逻辑
                    m_repModeLogic.Update( deltaTime );
                }

                if( m_repConditionLogic != null )
                {
                    // 更新战斗条件逻辑
                    m_repConditionLogic.Update( deltaTime );
                }
            }

            else
            {
                CheckTalkRepComplete();
            }
        }

        private void CheckTalkRepComplete()
        {
            var players = StageObject.Instance.PlayerObjectList;

            // The player is taken as the first entry of the list. While that unit is still moving,
            // the method returns and is retried on the next Update.
            if( players.Count > 0 )
            {
                var myPlayer = players[0];

                if( myPlayer.IsMoving == false )
                {
                    // Quaternion.Euler takes degrees, so a playerRotation of 90 turns
                    // Vector3.forward (0,0,1) into (1,0,0).
                    var euler = Quaternion.Euler(
                        0, m_cfgRep.playerRotation, 0 );
                    var forward = euler * Vector3.forward;

                    myPlayer.transform.SetForward( forward, true );

                    StageObject.Instance.Status = StageStatus.Victory;
                }

                return;
            }

            // With no players there is nothing to wait for, so the stage is won at once.
            StageObject.Instance.Status = StageStatus.Victory;
        }

        private void UpdateMonsterEnterStage( int deltaTime )
        {
            if( m_spawnQueue.Count <= 0 )
            {
                Messenger.Broadcast( MessageName.MessageSceneRepFightStart );
                // 队列清空的情况下触发一次进入场景，解决不刷新的问题
                return;
            }

            // Clearing after the loop rather than dequeuing inside it keeps the queue unchanged
            // while foreach walks it.
            foreach( var m in m_spawnQueue )
            {
                m.EnterStage();
                m.GetUnitMove().CheckCollision();
            }

            m_spawnQueue.Clear();
        }

        // 初始化战斗区域
        private void InitRepZones()
        {
            var rZoneInfoList = SceneModule.Instance.RepZoneInfoList;

            // index runs across every group, so the scene's zone infos are used in order. For
            // example, if group 1 has two zones they take infos 0 and 1, and the first zone of
            // group 2 takes info 2.
            var index = 0;
            for( var group = 1; group <= m_cfgRep.zoneGroupLimit; group++ )
            {
                // 获取区域组配置
                var cfgZoneGroup = ConfRepZoneGroup.Get(
                    m_cfgRep.sn, group );

                if( cfgZoneGroup == null )
                {
                    // A missing group config is skipped without using any scene zone info.
                    continue;
                }

                // 生成区域
                for( var i = 0; i < cfgZoneGroup.zones.Length; i++ )
                {
                    if( index >= rZoneInfoList.Count )
                    {
                        GameLog.Sytabex.Error(
                            "场景RepZoneInfo区域数量配置不足[{0}<{1}]",
                            rZoneInfoList.Count, index + 1 );
                        // This only leaves the current group's loop; each later group logs again
                        // and stops at once, because index stays at or past the count.
                        break;
                    }

                    var rZone = new RepZone();

                    rZone.Init( m_cfgRep.sn,
                        group,
                        cfgZoneGroup.zones[i],
                        rZoneInfoList[index++], this );
                    m_zones.Add( rZone );
                }
            }
        }

        // 添加Spawn怪物（加入刷新队列）
        public void AddSpawnMonster( MonsterObject monster )
        {
            m_spawnQueue.Enqueue( monster );
        }

        // 移除怪物
        public void RemoveMonster( long id )
        {
            // The search stops at the first zone that reports it removed the monster.
            foreach( var zone in m_zones )
            {
                if( !zone.RemoveMonster( id ) )
                {
                    continue;
                }

                break;
            }
        }

        // 进入战斗（触发）区域
        public void OnZoneTriggered( bool start, int zoneSn )
        {
            // The state is recorded even when the broadcast below is held back. The
            // IsMonsterGlobalActive setter uses it to send the broadcast later.
            m_zoneTrigger = start;
            m_triggerZoneSn = zoneSn;

            // A zone start while monsters are not globally active sends nothing. Zone ends always
            // broadcast.
            if( !start || IsMonsterGlobalActive )
            {
                Messenger<bool, int, bool>.Broadcast(
                    MessageName.MessageSceneRepZoneTrigger,
                    start, zoneSn, IsAllZoneTrigger() );
            }
        }

        // 获取指定怪物的物品掉落清单
        public List<KeyValuePair<int, int>> GetDropItems( MonsterType t )
        {
            // TryGetValue leaves o at 0 when the type is absent. The first call for a type stores
            // 0 and passes 0, the second passes 1, and so on, so the count equals the earlier
            // calls for that type.
            int o;

            // 怪物出现次数统计
            if( m_monsterSpawnCounter.TryGetValue( t, out o ) )
            {
                o++;
            }
            m_monsterSpawnCounter[t] = o;

            // 计算物品掉落
            return RepModel.Instance.GetDrops( t, o );
        }

        // 初始化部件（门/隔墙/触发器）
        private void InitWidgets()
        {
            // Every BaseWidget in the loaded scene gets one WidgetObject, positioned at the scene
            // position times 100 and facing the scene forward, and is entered into the stage.
            var ws = Object.FindObjectsOfType<BaseWidget>();
            foreach( var w in ws )
            {
                var o = new WidgetObject();
                o.Init( w );
                o.transform.Position = w.transform.position * 100;
                o.transform.SetForward( w.transform.forward, false );
                o.EnterStage();
                m_widgetDict.Add( w, o );
            }
        }

        // 根据部件获取部件对象
        public WidgetObject GetWidgetObject( BaseWidget widget )
        {
            // A null widget, or one not found by InitWidgets, gives null.
            if( widget == null )
            {
                return null;
            }
            WidgetObject o;
            m_widgetDict.TryGetValue( widget, out o );
            return o;
        }

        // 获取最终区域退出部件编号
        public int GetFinalZoneExitWidgetId()
        {
            // With no zones this gives 0.
            if( m_zones.Count > 0 )
            {
                return m_zones[m_zones.Count - 1].GetExitWidgetId();
            }
            return 0;
        }

        // 所有怪物已清理完成
        public bool IsAllMonsterClear()
        {
            // A zone fails the check if it is untriggered, has waves not yet triggered, or still
            // has monsters; with no zones the result is true.
            foreach( var zone in m_zones )
            {
                if( !zone.IsTrigger )
                {
                    return false;
                }

                if( !zone.IsAllWaveTrigger )
                {
                    return false;
                }

                if( !zone.CheckMonsterClear() )
                {
                    return false;
                }
            }

            return true;
        }

        // 所有BOSS已清理完成
        public bool IsAllBossClear()
        {
            // Same gating as IsAllMonsterClear, but the last test is whether a boss remains.
            foreach( var zone in m_zones )
            {
                if( !zone.IsTrigger )
                {
                    return false;
                }

                if( !zone.IsAllWaveTrigger )
                {
                    return false;
                }

                if( zone.HasBoss() )
                {
                    return false;
                }
            }

            return true;
        }

        // 所有区域已触发
        public bool IsAllZoneTrigger()
        {
            // True when the list is empty.
            foreach( var zone in m_zones )
            {
                if( !zone.IsTrigger )
                {
                    return false;
                }
            }

            return true;
        }

        // 怪物是否全局激活
        public bool IsMonsterGlobalActive
        {
            get { return m_isMonsterGlobalActive; }
            set
            {
                m_isMonsterGlobalActive = value;

                // 调整全局激活状态
                var wos = StageObject.Instance.WorldObjectList;
                // Only MonsterObjects in the world list get the new flag; other world objects are
                // skipped.
                foreach( var o in wos )
                {
                    if( !( o is MonsterObject ) )
                    {
                        continue;
                    }
                    (o as MonsterObject).IsGlobalActive = value;
                }

                // Switching on while a zone is triggered replays OnZoneTriggered, which sends the
                // start broadcast that was held back.
                if( value && m_zoneTrigger )
                {
                    OnZoneTriggered( m_zoneTrigger, m_triggerZoneSn );
                }
            }
        }

        // 更新怪物全局激活状态
        private void UpdateMonsterGlobalActive( int deltaTime ) // 毫秒
        {
            // The countdown only runs while a zone is triggered and monsters are inactive. For
            // example, 3000 left with 1000 per tick reaches 0 on the third tick and sets the
            // property, which then updates the monsters.
            if( m_zoneTrigger && !m_isMonsterGlobalActive &&
                m_leftMonsterGlobalActiveTime >= 0 )
            {
                m_leftMonsterGlobalActiveTime -= deltaTime;
                if( m_leftMonsterGlobalActiveTime <= 0 )
                {
                    IsMonsterGlobalActive = true;
                }
            }
        }

        public RepModeLogic GetRepModelLogic()
        {
            return m_repModeLogic;
        }

        public int GetTotalWaveCount()
        {
            // Only the first zone's wave count is used; with no zones this gives 0.
            if( m_zones.Count > 0 )
            {
                return m_zones[0].GetTotalWaveCount();
            }

            return 0;
        }

        // 重置怪物全局激活信息
        private void ResetMonsterGlobalActiveInfo()
        {
            // Writes the field directly rather than through the property, so monsters'
            // IsGlobalActive flags are not changed here. It also reloads the countdown from
            // GlobalParamConfig.
            m_isMonsterGlobalActive = false;

            m_leftMonsterGlobalActiveTime =
                GlobalParamConfig.monsterGlobalActiveTime;
        }

        private void OnUnitDie( long id, long killerId )
        {
            // Only units that still resolve to a MonsterObject in the stage are passed on for zone
            // removal.
            var worldObj = StageObject.Instance.GetWorldObject( id );

            if( worldObj != null && worldObj is MonsterObject )
            {
                RemoveMonster( id );
            }
        }
    }
}
