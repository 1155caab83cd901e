/*
 * Runs one combat zone of a stage: it loads the zone's monster waves from config, waits for a
 * player to touch the zone's trigger area, and then spawns waves either as tracked monsters die or
 * on timers. Init must run first; the owner then calls Update every tick and RemoveMonster
 * whenever a monster dies. Update polls CheckTrigger until the zone is entered, and after that it
 * only advances timed waves. Entering locks the entrance and exit widgets, and in random stages it
 * sets barriers and hides portals. Killing every tracked enemy when no wave is left reopens them
 * and reports the zone cleared through Messenger and the owning RepLogic.
 */
using msg;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XLua;

namespace SoltaDor
{
    public class RepZone
    {
        private enum TriggerShape
        {
            Circle = 0,
            Rect = 1,
        }

        /// <summary>
        /// Holds the runtime state of one configured wave. leftTime is the countdown used in time
        /// mode. monsterList holds the IDs that must die before the wave counts as cleared.
        /// </summary>
        private class WaveInfo
        {
            public ConfRepZone cfgZone;
            public int leftTime;
            public HashSet<long> monsterList = new HashSet<long>();

        }

        private int m_zoneSn;
        /// <summary>
        /// Set from the first wave's parameterType. When it is true, waves spawn on timers in
        /// UpdateTimeMode instead of spawning when the zone is triggered.
        /// </summary>
        private bool m_timeMode;
        /// <summary>
        /// Index i holds the config wave number i + 1, because InitWaveInfo numbers config waves
        /// from 1.
        /// </summary>
        private List<WaveInfo> m_waveList = new List<WaveInfo>();
        private RepZoneInfo m_zoneInfo;
        /// <summary>
        /// IDs of living enemy bosses across all waves. HasBoss reads it, and RemoveMonster removes
        /// from it.
        /// </summary>
        private List<long> m_bossList = new List<long>();
        private TriggerShape m_triggerShape;
        /// <summary>
        /// Stored in world units multiplied by 100, the same scale the player positions and radii
        /// are compared in by CheckTrigger.
        /// </summary>
        private MnVector3 m_triggerCenter;
        private MnDouble m_triggerRadius;
        private MnDouble m_triggerSizeX;
        private MnDouble m_triggerSizeZ;
        private MnVector3 m_triggerDir;
        /// <summary>
        /// Stays false until a player enters the trigger area; Update uses it to switch from
        /// CheckTrigger to UpdateTimeMode.
        /// </summary>
        private bool m_trigger;
        /// <summary>
        /// Index of the latest spawned wave, or -1 before any wave has spawned. Several methods
        /// treat -1 as "not yet spawned".
        /// </summary>
        private int m_waveIndex;
        private MnVector3 m_lastPlayerPos;
        private RepLogic m_repLogic;
        private WidgetObject m_entranceWidget;
        private WidgetObject m_exitWidget;
        private WidgetObject[] m_randomRepBarriers;
        /// <summary>
        /// Indexed by portal position type, because InitRandomRepWidgets assigns each portal its
        /// array index as its PositionType.
        /// </summary>
        private WidgetObject[] m_randomRepPortals;

        /// <summary>
        /// Remaining-monster threshold: once both the current wave and the whole zone are down to
        /// this many tracked monsters, the next wave spawns. With 0, the next wave waits until
        /// everything is dead.
        /// </summary>
        private int m_triggerNextWaveMonsterNum;

        public RepZone()
        {

        }

        /// <summary>
        /// Must run before Update. When the logic says no monsters are needed, no waves are loaded
        /// and the zone is marked as triggered at once. With no waves, UpdateTimeMode then returns
        /// immediately and IsAllWaveTrigger is true, since -1 &gt;= 0 - 1.
        /// </summary>
        public void Init(int repSn, int zoneGroupSn, int zoneSn, RepZoneInfo zoneInfo, RepLogic repLogic)
        {
            m_zoneSn = zoneSn;
            m_waveIndex = -1;
            m_repLogic = repLogic;
            m_zoneInfo = zoneInfo;

            //如果是假据点（战斗混合时），不需要创建怪物
            if (!repLogic.NoNeedCreateMonster)
            {
                InitWaveInfo(repSn, zoneGroupSn, zoneSn);

                List<int> randomSnList = new List<int>();
                // Always draws exactly five values from the shared stage random stream, so the
                // draws stay in the same order as any other consumer of that stream.
                for (int i = 0; i < 5; ++i)
                {
                    randomSnList.Add(Singleton<StageRandom>.Instance.NextInt());
                }
                zoneInfo.InitRandomBirthList(randomSnList);
                if (!InitTriggerInfo(zoneInfo.m_triggerTrans))
                {
                    GameLog.Sytabex.Error("RepZoneInfo触发区域配置错误RepSn:{0}, ZoneGroupSn:{1}, ZoneSn:{2}", repSn, zoneGroupSn, zoneSn);
                }

                m_entranceWidget = m_repLogic.GetWidgetObject(zoneInfo.m_entrance);
                m_exitWidget = m_repLogic.GetWidgetObject(zoneInfo.m_exit);
            }
            else
            {
                m_trigger = true;
            }

            // Runs in both branches, so random-stage portals and barriers are set up even for a
            // zone that spawns no monsters.
            InitRandomRepWidgets(zoneInfo);
        }

        private void InitWaveInfo(int repSn, int zoneGroupSn, int zoneSn)
        {
            ConfRepZoneGroup group = ConfRepZoneGroup.Get(repSn, zoneGroupSn);
            if (group != null)
            {
                m_triggerNextWaveMonsterNum = group.triggerNextWaveMonsterNum;
            }
            // Reads consecutive wave numbers starting at 1 and stops at the first one missing,
            // with at most 100 waves. A zone with no wave 1 gets an empty wave list.
            for (int i = 1; i <= 100; ++i)
            {
                ConfRepZone confItem = ConfRepZone.Get(repSn, zoneGroupSn, zoneSn, i);
                if (confItem == null)
                {
                    break;
                }

                if (i == 1)
                {
                    m_timeMode = confItem.parameterType == 1;
                }

                WaveInfo item = new WaveInfo();
                item.cfgZone = confItem;
                // Scaled by 1000 into the same units as the deltaTime that UpdateTimeMode
                // subtracts. For example, a parameterValue of 10 gives a leftTime of 10000.
                item.leftTime = confItem.parameterValue * 1000;
                m_waveList.Add(item);
            }
        }

        /// <summary>
        /// Returns false only when the transform or its collider is missing. Init then logs a
        /// config error but still continues.
        /// </summary>
        private bool InitTriggerInfo(Transform triggerTrans)
        {
            if (triggerTrans == null)
            {
                return false;
            }
            Collider collider = triggerTrans.GetComponent<Collider>();
            if (collider == null)
            {
                return false;
            }

            // Positions are scaled by 100 to match the logic units. For example, a world position
            // of (1, 0, 2) becomes (100, 0, 200).
            m_triggerCenter = (MnVector3)(triggerTrans.position * 100f);

            if (collider is CapsuleCollider)
            {
                m_triggerShape = TriggerShape.Circle;
                // The radius uses only the x axis of the lossy scale. For example, a radius of 0.5
                // at scale x 2 gives 0.5 * 2 * 100 = 100.
                m_triggerRadius = (MnDouble)((collider as CapsuleCollider).radius * triggerTrans.lossyScale.x * 100f);
            }
            else if (collider is BoxCollider)
            {
                m_triggerShape = TriggerShape.Rect;
                m_triggerSizeX = (MnDouble)((collider as BoxCollider).size.x * triggerTrans.lossyScale.x * 100f);
                m_triggerSizeZ = (MnDouble)((collider as BoxCollider).size.z * triggerTrans.lossyScale.z * 100f);
                // The forward vector gives the rectangle's orientation for the rect-versus-circle
                // test in CheckTrigger.
                m_triggerDir = (MnVector3)triggerTrans.forward;
            }

            return true;
        }

        /// <summary>
        /// Only does anything in random-stage fights. It resolves barrier and portal widgets and
        /// sets each portal's initial visibility and interactivity from the scene's portal types.
        /// </summary>
        private void InitRandomRepWidgets(RepZoneInfo zoneInfo)
        {
            if (BattleLogicModule.Instance.FightType != EFight.FightRandomRep)
            {
                return;
            }

            int barrierNum = zoneInfo.m_randomRepBarriers.Length;
            if (barrierNum > 0)
            {
                m_randomRepBarriers = new WidgetObject[barrierNum];
                for (int i = 0; i < barrierNum; ++i)
                {
                    var barrier = m_repLogic.GetWidgetObject(zoneInfo.m_randomRepBarriers[i]);
                    m_randomRepBarriers[i] = barrier;
                }
            }

            int portalNum = zoneInfo.m_randomRepPortals.Length;
            if (portalNum > 0)
            {
                m_randomRepPortals = new WidgetObject[portalNum];
                for (int i = 0; i < portalNum; ++i)
                {
                    // Entries that are not portal widgets leave a null slot. The loops below skip
                    // these slots.
                    var portal = zoneInfo.m_randomRepPortals[i] as PortalWidget;
                    if (portal == null)
                    {
                        continue;
                    }

                    var item = m_repLogic.GetWidgetObject(portal);
                    m_randomRepPortals[i] = item;
                    // Makes the array index and the portal's position type the same, which the
                    // later lookups by type.Key rely on.
                    portal.PositionType = (RandomRepPortal.PositionType)i;
                }

                bool isFirstRandomRep = RepModule.Instance.randomRepIdx == 0;
                var firstPositionType = SceneModule.Instance.GetFirstRoomBirthPosition();
                var portalTypes = SceneModule.Instance.GetRandomRepPortalTypes(null);
                foreach (var type in portalTypes)
                {
                    // Keys beyond the configured portal count are ignored, which prevents an
                    // out-of-range index.
                    if ((int)type.Key < m_randomRepPortals.Length)
                    {
                        var portal = m_randomRepPortals[(int)type.Key];
                        if (portal == null)
                        {
                            continue;
                        }
                        portal.Show(type.Value == RandomRepPortal.PortalType.Open);

                        // Only in the first random stage, the portal sitting at the first room's
                        // birth position is made non-interactive; every other portal stays
                        // interactive.
                        bool canInteractive = !isFirstRandomRep || type.Key != firstPositionType;
                        portal.Widget.CanInteractive = canInteractive;
                    }
                }
            }
        }

        /// <summary>
        /// deltaTime is in the same units as WaveInfo.leftTime.
        /// </summary>
        public void Update(int deltaTime)
        {
            if (!m_trigger)
            {
                CheckTrigger();
            }
            else
            {
                UpdateTimeMode(deltaTime);
            }
        }

        /// <summary>
        /// Tests players in list order and acts on the first one whose radius intersects the
        /// trigger shape; it ignores the rest.
        /// </summary>
        private void CheckTrigger()
        {
            List<PlayerObject> playerList = StageObject.Instance.PlayerObjectList;
            for (int i = 0; i < playerList.Count; ++i)
            {
                PlayerObject player = playerList[i];
                MnVector3 pos = player.transform.Position;

                bool trigger = false;

                if (m_triggerShape == TriggerShape.Circle)
                {
                    trigger = CollisionHelper.IsTwoCircleIntersect(pos, player.Radius, m_triggerCenter, m_triggerRadius);
                }
                else if (m_triggerShape == TriggerShape.Rect)
                {
                    trigger = CollisionHelper.IsRectAndCircleIntersect(m_triggerCenter, m_triggerDir, m_triggerSizeX, m_triggerSizeZ, pos, player.Radius);
                }

                if (trigger)
                {
                    // While the enter animation plays, the first wave may spawn early, but
                    // m_trigger stays false. The check therefore repeats on later ticks, and it
                    // fires the full trigger once the animation ends. Because m_waveIndex is then
                    // 0, the wave does not spawn a second time.
                    if (StageObject.Instance.IsPlayingEnterRepAnim)
                    {
                        //延迟加载刷怪逻辑
                        if (m_timeMode == false && m_waveIndex == -1)
                        {
                            SpawnWave(0);
                        }
                        break;
                    }

                    m_trigger = trigger;
                    OnZoneTriggered(true);
                    break;
                }
            }
        }

        /// <summary>
        /// With start true, it spawns the first wave if needed and locks the exits. With start
        /// false, called when the zone is cleared, it reopens the exit, opens every barrier and
        /// restores portal visibility. Both paths finish by notifying the RepLogic.
        /// </summary>
        private void OnZoneTriggered(bool start)
        {
            if (start)
            {
                // In time mode, no wave spawns here; UpdateTimeMode spawns wave 0 once its own
                // timer runs out.
                if (m_timeMode == false && m_waveIndex == -1)
                {
                    SpawnWave(0);
                }
                if (m_entranceWidget != null)
                {
                    m_entranceWidget.SetLock(true);
                }
                if (m_exitWidget != null)
                {
                    m_exitWidget.SetLock(true);
                }
                if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep)
                {
                    if (m_randomRepBarriers != null)
                    {
                        var typeList = SceneModule.Instance.GetRandomRepPortalTypes(null);
                        foreach (var type in typeList)
                        {
                            if ((int)type.Key < m_randomRepBarriers.Length)
                            {
                                //无光环先上锁
                                if (type.Value == RandomRepPortal.PortalType.None)
                                {
                                    m_randomRepBarriers[(int)type.Key].SetLock(true);
                                }
                                else
                                {
                                    m_randomRepBarriers[(int)type.Key].SetOpen(true, true);
                                }
                            }
                        }
                    }

                    if (m_randomRepPortals != null)
                    {
                        foreach (var item in m_randomRepPortals)
                        {
                            if (item != null)
                            {
                                item.Show(false);
                            }
                        }
                    }
                }
            }
            else
            {
                // Only the exit is reopened here; the entrance lock set on start is left as it is.
                if (m_exitWidget != null)
                {
                    m_exitWidget.SetOpen(true, false);
                }
                if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep)
                {
                    if (m_randomRepBarriers != null)
                    {
                        foreach (var item in m_randomRepBarriers)
                        {
                            item.SetOpen(true, false);

                        }
                    }

                    if (m_randomRepPortals != null)
                    {
                        var typeList = SceneModule.Instance.GetRandomRepPortalTypes(null);
                        foreach (var type in typeList)
                        {
                            if ((int)type.Key < m_randomRepPortals.Length && m_randomRepPortals[(int)type.Key] != null)
                            {
                                m_randomRepPortals[(int)type.Key].Show(type.Value == RandomRepPortal.PortalType.Open);
                            }
                        }
                    }
                }
            }

            m_repLogic.OnZoneTriggered(start, m_zoneSn);
        }

        /// <summary>
        /// Returns false when waveIndex is past the last wave, and RemoveMonster uses this to
        /// detect that no waves are left. Both broadcasts send a 1-based wave number; for example,
        /// spawning index 0 of 3 waves sends 1 and then (1, 3).
        /// </summary>
        private bool SpawnWave(int waveIndex)
        {
            if (waveIndex < m_waveList.Count)
            {
                m_waveIndex = waveIndex;
                SpawnMonster(m_waveList[m_waveIndex]);
                Messenger<int, int>.Broadcast(MessengerEvent.REP_ZONE_TRIGGERED, m_zoneSn, m_waveIndex + 1);
                Messenger<int, int>.Broadcast(MessengerEvent.REP_WAVE_CHANGED,m_waveIndex+1,m_waveList.Count);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates every monster listed for the wave and hands each one to the RepLogic. Only
        /// enemies, and henchmen added later, are tracked in the wave's monsterList, which drives
        /// wave progression.
        /// </summary>
        private void SpawnMonster(WaveInfo info)
        {
            foreach (ConfRepZone.ConfRepZonesub repItem in info.cfgZone.confRepZonesub)
            {
                var monster = ConfMonster.Get(repItem.monsterSn);
                if (monster == null)
                {
                    continue;
                }

                var soulDrops = repItem.soulDrops;
                // The soul drop count is clamped to the monster count, so the soul arrays are
                // never indexed past their length.
                if (soulDrops > repItem.count)
                {
                    GameLog.Sytabex.Error("[sn:{0}, zoneGroupSn:{1}, zoneSn:{2}, zoneWaveSn:{3}, monsterSn:{4}]神魂掉落数量[{5}]超过怪物数量[{6}]", info.cfgZone.sn, info.cfgZone.zoneGroupSn, info.cfgZone.zoneSn, info.cfgZone.zoneWaveSn, repItem.monsterSn, soulDrops, repItem.count);
                    soulDrops = repItem.count;
                }
                var soulAvg = MathHelper.GetAverageValues(repItem.soulForAvg, soulDrops);
                var soulRnd = MathHelper.GetRandomValues(repItem.soulForRnd, soulDrops);

                int monsterLv = repItem.monsterLevel;
                if (BattleLogicModule.Instance.FightType == EFight.FightChallengeRep)
                {
                    monsterLv = ChallengeModel.Instance.CurRepLevel;
                }

                // birthIndex is 1-based in config, so it is shifted to a 0-based index.
                RepMonsterBirthInfo birthInfo = m_zoneInfo.GetRepMonsterBirthInfo(repItem.birthIndex - 1);

                for (int i = 0; i < repItem.count; ++i)
                {
                    Vector3 birthPosition;
                    float birthRange;
                    birthInfo.GetTargetInfo(out birthPosition, out birthRange);
                    // Each monster gets its own point inside the birth circle, taken from the
                    // shared stage random stream.
                    MnVector3 position = Singleton<StageRandom>.Instance.GetPointInCircle((MnVector3)birthPosition, (MnDouble)birthRange);
                    GameLog.Fight.Info("SpawnMonster item.birthIndex:{0};pos:{1};birthCenter:{2};birthRange:{3}", repItem.birthIndex, position, birthPosition, birthRange);
                    MonsterObject monsterObject = new MonsterObject();

                    monsterObject.Init(new object[] { monster, monsterLv, repItem.monsterPropCorrect });
                    monsterObject.BirthInfo = birthInfo;
                    monsterObject.BornActIndex = repItem.bornActIndex;
                    // Only the first soulDrops monsters of the entry carry souls. For example,
                    // with count 5 and soulDrops 2, monsters 0 and 1 get avg + rnd, and monsters 2
                    // to 4 get 0.
                    monsterObject.Souls = i < soulDrops ? soulAvg[i] + soulRnd[i] : 0;
                    monsterObject.DropItems = m_repLogic.GetDropItems((MonsterType)monster.type);
                    // 经验（定死的）
                    monsterObject.DropExp = RepModel.Instance.GetMonsterExp((MonsterType)monster.type);
                    monsterObject.TeamBundleId = StageHelper.GetTeamBundleIdForPvE((MonsterFriendType)repItem.friendType);

                    // The height is corrected before the position is assigned, and facing is
                    // computed from the corrected point.
                    position = StageHelper.CorrectPositionHeight(position);
                    monsterObject.transform.Position = position;
                    monsterObject.transform.SetFaceTarget(StageHelper.GetNearestPlayerPosition(position), false);

                    // Monsters that are not enemies are spawned but not tracked, so they never
                    // block wave progression or the zone clear.
                    if (repItem.friendType == (int)MonsterFriendType.Enemy)
                    {
                        info.monsterList.Add(monsterObject.ID);
                        if (monster.type == (int)MonsterType.Boss)
                        {
                            m_bossList.Add(monsterObject.ID);
                            RepModule.Instance.hasBoss = true;  // 有boss，显示boss血条
                        }
                    }
                    if (repItem.henchmanSn > 0)
                    {
                        CreateHenchman(repItem, monsterObject);
                    }
                    // Henchmen that appear later, of any friend type, are added to the same wave's
                    // list, so the wave is not cleared until they are gone too.
                    monsterObject.RegisterAddHenchmanCallback((unitObj) =>
                    {
                        info.monsterList.Add(unitObj.ID);
                    });
                    monsterObject.IsGlobalActive = m_repLogic.IsMonsterGlobalActive;

                    m_repLogic.AddSpawnMonster(monsterObject);
                }
            }
        }

        private void CreateHenchman(ConfRepZone.ConfRepZonesub cfgRepZoneSub, MonsterObject masterMonster)
        {
            ConfHenchman cfgHenchman = ConfHenchman.Get(cfgRepZoneSub.henchmanSn);
            if (cfgHenchman == null)
            {
                return;
            }

            // henchmanLevel is an offset on top of the monster level. For example, 10 + 2 gives
            // 12, unless a challenge stage overrides it with the current stage level.
            int henchmanLevel = cfgRepZoneSub.monsterLevel + cfgRepZoneSub.henchmanLevel;
            if (BattleLogicModule.Instance.FightType == EFight.FightChallengeRep)
            {
                henchmanLevel = ChallengeModel.Instance.CurRepLevel;
            }
            
            // Scaled by 1000, the same way as the wave timers.
            masterMonster.SetDelayTriggerHenchmanTime(cfgHenchman.delayTime * 1000);

            foreach (var cfgItem in cfgHenchman.confHenchmansub)
            {
                masterMonster.AddHenchmanTriggerInfo(Singleton<HenchmanManager>.Instance.CreateHenchmanTriggerInfo((HenchmanTriggerType)cfgItem.triggerType, cfgItem.triggerParam, 
                    henchmanLevel, cfgRepZoneSub.henchmanPropCorrect, cfgItem.henchmanList, m_zoneInfo));
            }
        }

        /// <summary>
        /// Returns true only when the ID belonged to a wave spawned so far, from index 0 through
        /// m_waveIndex. Before any wave has spawned, the loop does not run and the method returns
        /// false.
        /// </summary>
        public bool RemoveMonster(long id)
        {
            if (m_bossList.Contains(id))
            {
                m_bossList.Remove(id);
            }

            for (int i = 0; i <= m_waveIndex; ++i)
            {
                WaveInfo info = m_waveList[i];
                if (info.monsterList.Contains(id))
                {
                    info.monsterList.Remove(id);
                    // Example: with a threshold of 2, a wave has 3 enemies and no others are left.
                    // Killing one leaves 2, so the total is 2 ≤ 2 and the next wave spawns.
                    if (info.monsterList.Count <= m_triggerNextWaveMonsterNum)
                    {
                        int monsterNum = GetMonsterNum();
                        if (monsterNum <= m_triggerNextWaveMonsterNum)
                        {
                            if (!SpawnWave(m_waveIndex + 1))
                            {
                                // The zone counts as finished only when no wave is left to spawn
                                // and the total from before the spawn attempt is 0. In that case,
                                // the -1 clear event and the zone-end handling come before the
                                // per-wave clear event below.
                                if (monsterNum == 0)
                                {
                                    Messenger<int, int>.Broadcast(MessengerEvent.REP_ZONE_CLEARED, m_zoneSn, -1);

                                    OnZoneTriggered(false);
                                }
                            }
                        }
                        if (info.monsterList.Count == 0)
                        {
                            // Sends the 1-based number of the wave that just emptied. This can
                            // happen on the same kill that spawned the next wave.
                            Messenger<int, int>.Broadcast(MessengerEvent.REP_ZONE_CLEARED, m_zoneSn, i + 1);
                        }
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when no wave has a tracked monster left, which includes waves that have not spawned
        /// yet and a zone with no waves.
        /// </summary>
        public bool CheckMonsterClear()
        {
            for (int i = 0; i < m_waveList.Count; ++i)
            {
                if (m_waveList[i].monsterList.Count > 0)
                {
                    return false;
                }
            }
            return true;
        }

        private int GetMonsterNum()
        {
            int monsterNum = 0;
            for (int i = 0; i < m_waveList.Count; ++i)
            {
                monsterNum += m_waveList[i].monsterList.Count;
            }
            return monsterNum;
        }

        /// <summary>
        /// The timers of every unspawned wave count down together from the moment of the trigger,
        /// so each parameterValue is measured from the trigger and not from the previous wave. The
        /// countdown pauses while all players are dead. For example, values 0, 10 and 20 spawn wave
        /// 0 on the first tick and wave 1 after 10000 accumulated deltaTime.
        /// </summary>
        private void UpdateTimeMode(int deltaTime)
        {
            if (m_timeMode == false)
            {
                return;
            }
            if (StageObject.Instance.IsAllPlayerDead())
            {
                return;
            }
            for (int i = m_waveIndex + 1; i < m_waveList.Count; ++i)
            {
                WaveInfo info = m_waveList[i];
                info.leftTime -= deltaTime;
                if (info.leftTime <= 0)
                {
                    SpawnWave(i);
                }
            }
        }

        public int GetExitWidgetId()
        {
            // Returns 0 when the zone has no exit widget.
            return m_exitWidget == null ? 0 : (int)m_exitWidget.ID;
        }

        public bool HasBoss()
        {
            return m_bossList.Count > 0;
        }

        public bool IsTrigger
        {
            get { return m_trigger; }
        }

        public bool IsAllWaveTrigger
        {
            // True once the last wave has spawned, and also for a zone with no waves, because -1
            // >= -1.
            get { return m_waveIndex >= m_waveList.Count - 1; }
        }

        public int GetTotalWaveCount()
        {
            return m_waveList.Count;
        }
    }
}
