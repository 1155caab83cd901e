/*
 * Holds every object of a running stage and drives it tick by tick. Init sets the static Instance,
 * seeds the shared random source, picks PVPLogic or RepLogic and registers the zone-trigger
 * listener, and DeInit undoes each of these. Update advances time, runs the one-time entry
 * animation, updates each object and the rep logic, then applies queued removals. Objects sit in a
 * list for ordered updates and in a dictionary for ID lookup, with players also kept in their own
 * list. Stage-wide effects on CampB monsters (spasticity, a shared buff, random-rep property
 * scaling) and the stage status rules live here too.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
    public class StageObject
    {
        /// <summary>
        /// Assigned in Init and set back to null in DeInit, so it is null outside that window.
        /// </summary>
        public static StageObject Instance { get; set; }

        /// <summary>
        /// Update order for every object on the stage; GetWorldObject uses the dictionary kept
        /// beside it.
        /// </summary>
        private List<WorldObject> m_worldObjectList = new List<WorldObject>();

        /// <summary>
        /// Keyed by WorldObject.ID and changed together with m_worldObjectList in the add and
        /// remove paths.
        /// </summary>
        private Dictionary<long, WorldObject> m_worldObjectDict = new Dictionary<long, WorldObject>();

        /// <summary>
        /// Holds only the PlayerObject entries of the world list, for the player loops here.
        /// </summary>
        private List<PlayerObject> m_playerObjectList = new List<PlayerObject>();

        /// <summary>
        /// Removals queued by RemoveWorldObject, applied after all objects have been updated in
        /// Update.
        /// </summary>
        private List<WorldObject> m_deleteObjectList = new List<WorldObject>();

        private ConfMap m_cfgMap;

        private BaseRepLogic m_repLogic;

        /// <summary>
        /// Sum of every deltaTime passed to an unpaused Update since Init reset it to 0.
        /// </summary>
        private long m_curTime;

        private int m_deltaTime;

        /// <summary>
        /// Reset to 1000 in Init; ApplyObjectId pre-increments it, so the first ID it hands out is
        /// 1001.
        /// </summary>
        private long m_applyObjectId;

        private StageStatus m_status;

        private bool m_isPause;

        /// <summary>
        /// Only monsters whose config type is one of these five have spasticity cleared by
        /// SetAllMonsterSpasticityState.
        /// </summary>
        private List<MonsterType> m_needSpasticityMonsterTypes = new List<MonsterType>
        {
            MonsterType.Mini,
            MonsterType.Small,
            MonsterType.Medium,
            MonsterType.Large,
            MonsterType.Elite,
        };

        /// <summary>
        /// Nesting depth of spasticity requests; only the calls that move it to 1 or to 0 get past
        /// the early return.
        /// </summary>
        private int m_allMonsterSpasticityCount = 0;

        /// <summary>
        /// Buff that OnMonsterBorn gives to new CampB monsters; 0 means none.
        /// </summary>
        private int m_allMonsterBuffId = 0;

        private bool m_playedEnterRepAnim;

        private bool m_playingEnterRepAnim;

        private int m_playEnterRepAnimTime;

        /// <summary>
        /// Property name to multiplier, filled only for random-rep fights by
        /// InitMonsterPropCorrectDict.
        /// </summary>
        private Dictionary<string, MnDouble> m_monsterPropCorrectDict = new Dictionary<string, MnDouble>();

        private msg.DCombatVerify m_combatVerifyInfo;

        public StageObject()
        { }

        public long CurTime
        {
            get
            {
                return m_curTime;
            }
        }

        public BaseRepLogic Logic
        {
            get
            {
                return m_repLogic;
            }
        }

        public int DeltaTime
        {
            get
            {
                return m_deltaTime;
            }
        }

        public StageStatus Status
        {
            get
            {
                return m_status;
            }

            set
            {
                // From Pause, only a change to Running is accepted.
                if (m_status == StageStatus.Pause && value != StageStatus.Running)
                {
                    return;
                }

                // From any status other than Pause or Running, every change is ignored, so those
                // statuses stay put. From Running any value is taken, even Running again, which
                // still logs and broadcasts.
                if (m_status != StageStatus.Pause && m_status != StageStatus.Running)
                {
                    return;
                }

                m_status = value;

                GameLog.Galrato.Debug("StageStatusChange:{0}", m_status);
                // The Victory handling runs before listeners get the broadcast.
                OnStageStatusChange(value);
                Messenger<StageStatus>.Broadcast(MessengerEvent.STAGE_STATUS_CHANGE, m_status);
            }
        }

        public void Init(ConfMap cfgMap, int fightSn)
        {
            // Later StageObjects replace this one as Instance; every field below is reset so a
            // reused object starts fresh.
            Instance = this;

            m_isPause = false;
            m_status = StageStatus.Running;
            m_curTime = 0;
            m_cfgMap = cfgMap;
            m_applyObjectId = 1000;
            m_allMonsterSpasticityCount = 0;
            m_playedEnterRepAnim = false;
            m_playingEnterRepAnim = false;

            InitMonsterPropCorrectDict();
            InitCombatVerifyInfo();

            // Random-rep team fights and battlefield fights seed from a shared seed; other fights
            // seed from the clock's ticks cast to int.
            if (BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep && TeamModel.Instance.hasTeam)
            {
                Singleton<StageRandom>.Instance.Init(RepModule.Instance.randomRepInfo.seed);
            }
            else if (BattleLogicModule.Instance.FightType == msg.EFight.FightBattlefield || BattleLogicModule.Instance.FightType == msg.EFight.FightSingleBattlefield)
            {
                Singleton<StageRandom>.Instance.Init(TeamModule.Instance.MatchedInfo.seed);
            }
            else
            {
                Singleton<StageRandom>.Instance.Init((int)DateTime.Now.Ticks);
            }
            // Removed again in DeInit; calling Init twice without DeInit would register it twice.
            Messenger<bool, int, bool>.AddListener(MessengerEvent.REP_ZONE_TRIGGER, OnRepZoneTrigger);

            // With fightSn 0 no rep logic is made: Update skips it and the RepLogic queries return
            // their defaults, but StartFight dereferences it and throws.
            if (fightSn != 0)
            {
                if (BattleLogicModule.Instance.IsPVP)
                {
                    m_repLogic = new PVPLogic();
                }
                else
                {
                    m_repLogic = new RepLogic();
                }

                m_repLogic.Init(fightSn);
            }
        }

        public void DeInit(bool excludePlayer)
        {
            Instance = null;
            Messenger<bool, int, bool>.RemoveListener(MessengerEvent.REP_ZONE_TRIGGER, OnRepZoneTrigger);

            if (m_repLogic != null)
            {
                m_repLogic.DeInit();
                m_repLogic = null;
            }

            // With excludePlayer true, players stay registered and get ResetStatus instead of
            // DeInit.
            RemoveAllObject(excludePlayer);
        }

        /// <summary>
        /// update当前场景
        /// </summary>
        /// <param name="deltaTime"> u丢s</param>
        public void Update(int deltaTime)
        {
            // While paused, neither time nor any object advances.
            if (m_isPause)
            {
                return;
            }

            m_deltaTime = deltaTime;

            m_curTime += deltaTime;

            // Runs before the object loop, so the tick that starts the entry animation already
            // skips object updates.
            UpdatePlayEnterRepAnim(deltaTime);

            // During the entry animation objects are frozen, but the rep logic below still ticks.
            if (!m_playingEnterRepAnim)
            {
                for (int i = 0; i < m_worldObjectList.Count; i++)
                {
                    WorldObject obj = m_worldObjectList[i];
                    obj.Update(deltaTime);
                }
            }

            //repLogic update
            if (m_repLogic != null)
            {
                m_repLogic.Update(deltaTime);
            }

            // Removals happen only here, after the loops above, so objects removed during their
            // own Update never shift the list being iterated.
            if (m_deleteObjectList.Count > 0)
            {
                for (int i = 0; i < m_deleteObjectList.Count; i++)
                {
                    RemoveWorldObjectImp(m_deleteObjectList[i]);
                }
                m_deleteObjectList.Clear();
            }
        }

        /// <summary>
        /// Only clears the flag; movement stopped by PauseAll is not resumed here.
        /// </summary>
        public void ContinueAll()
        {
            m_isPause = false;
        }

        public void PauseAll()
        {
            // Blocks Update from the next call on; the loop below also halts movement of monsters
            // and players right away.
            m_isPause = true;

            for (int i = 0; i < m_worldObjectList.Count; i++)
            {
                WorldObject obj = m_worldObjectList[i];

                if (obj is MonsterObject)
                {
                    MonsterObject monster = obj as MonsterObject;
                    monster.StopMove();
                }

                if (obj is PlayerObject)
                {
                    PlayerObject player = obj as PlayerObject;
                    player.StopMove();
                }
            }
        }

        //鑾峰彇鐩稿悓id鐨勬墍鏈夋€墿
        public List<WorldObject> GetWorldObjectByMonsterId(int monsterId)
        {
            // Matches on the monster config's sn and returns a new list, empty when none match.
            List<WorldObject> result = new List<WorldObject>();
            for (int i = 0; i < m_worldObjectList.Count; i++)
            {
                WorldObject obj = m_worldObjectList[i];
                if (obj is MonsterObject)
                {
                    MonsterObject monster = obj as MonsterObject;
                    if (monster.CfgMonster.sn == monsterId)
                    {
                        result.Add(monster);
                    }
                }
            }
            return result;
        }

        public void AddWorldObject(WorldObject obj)
        {
            m_worldObjectList.Add(obj);
            // An ID already in the dictionary has its entry replaced, while the list gains another
            // element.
            m_worldObjectDict[obj.ID] = obj;

            if (obj is PlayerObject)
            {
                m_playerObjectList.Add(obj as PlayerObject);
            }
        }

        /// <summary>
        /// 浣跨敤寤惰繜鍒犻櫎
        /// </summary>
        /// <param name="obj"></param>
        public void RemoveWorldObject(WorldObject obj)
        {
            // Deferred: the object stays in every list and stays findable by ID until the end of
            // the next unpaused Update.
            m_deleteObjectList.Add(obj);
        }

        /// <summary>
        /// 娓呴櫎缁撴潫鐨勫璞? 鍙嶇洿鎺ヨ皟鐢?
        /// </summary>
        /// <param name="obj"></param>
        private void RemoveWorldObjectImp(WorldObject obj)
        {
            // Takes the object out of all three collections, then calls DeInit on units.
            m_worldObjectList.Remove(obj);
            m_worldObjectDict.Remove(obj.ID);

            if (obj is PlayerObject)
            {
                m_playerObjectList.Remove(obj as PlayerObject);
            }

            if (obj is UnitObject)
            {
                (obj as UnitObject).DeInit();
            }
        }

        public void RemoveAllObject(bool excludePlayer)
        {
            // Removes and deinitializes everything, players included; queued deletions are left in
            // m_deleteObjectList.
            if (!excludePlayer)
            {
                foreach (var obj in m_worldObjectList)
                {
                    if (obj is UnitObject)
                    {
                        (obj as UnitObject).DeInit();
                    }
                }
                m_worldObjectList.Clear();
                m_worldObjectDict.Clear();
                m_playerObjectList.Clear();
            }
            else
            {
                // Walks backwards so RemoveAt does not skip the element after each removed one;
                // players are reset and kept, so m_playerObjectList is left as is.
                for (int i = m_worldObjectList.Count - 1; i >= 0; i--)
                {
                    WorldObject obj = m_worldObjectList[i];
                    if (obj is PlayerObject)
                    {
                        (obj as PlayerObject).ResetStatus();
                        continue;
                    }
                    if (obj is UnitObject)
                    {
                        (obj as UnitObject).DeInit();
                    }
                    m_worldObjectList.RemoveAt(i);
                    m_worldObjectDict.Remove(obj.ID);
                }
            }
        }

        /// <summary>
        /// 鑾峰彇嵂d鐨剋orld瀵硅薄
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public WorldObject GetWorldObject(long id)
        {
            WorldObject obj;
            // Gives null when the ID is unknown or the object has been removed.
            m_worldObjectDict.TryGetValue(id, out obj);
            return obj;
        }

        /// <summary>
        /// Returns the live internal list, so changes made through it bypass the ID dictionary and
        /// the player list.
        /// </summary>
        public List<WorldObject> WorldObjectList //for lua
        {
            get
            {
                return m_worldObjectList;
            }
        }

        public List<PlayerObject> PlayerObjectList //for lua
        {
            get
            {
                return m_playerObjectList;
            }
        }

        public long ApplyObjectId()
        {
            // Each call yields the next ID, counting upward from 1001 after Init.
            return ++m_applyObjectId;
        }

        private void OnRepZoneTrigger(bool start, int zoneSn, bool isLastZone)
        {
            // start true marks the zone's fight as begun; each player gets the same flag.
            IsFighting = start;

            foreach (var player in m_playerObjectList)
            {
                player.OnRepZoneTrigger(start);
            }
        }

        public bool IsFighting { get; set; }

        /// <summary>
        /// Needs Init to have been called with a nonzero fightSn.
        /// </summary>
        public void StartFight()
        {
            m_repLogic.StartFight();
        }

        //娓呯┖棣栨瘮鐨勬墍鏈夋€墿
        public void ClearAllMonster()
        {
            for (int i = 0; i < m_worldObjectList.Count; i++)
            {
                WorldObject obj = m_worldObjectList[i];
                // CampB monsters are the ones removed here and targeted by the spasticity and buff
                // calls below.
                if (obj is MonsterObject && obj.TeamBundleId == (int)CampType.CampB)
                {
                    MonsterObject monster = obj as MonsterObject;
                    monster.Die(true);
                }
            }
        }

        public void ClearAllDotAndBullet()
        {
            for (int i = 0; i < m_worldObjectList.Count; i++)
            {
                WorldObject obj = m_worldObjectList[i];
                // Dots and bullets leave the stage; other objects are left alone.
                if (obj is DotObject || obj is BulletObject)
                {
                    obj.LeaveStage();
                }
            }
        }

        //閲岀▼纰戒娇鐢ㄧ殑锛屽挨鎯冲啓鎴愮敤鏉ユЩ闄?
        public int GetFinalZoneExitWidgetId()
        {
            // Returns 0 when there is no rep logic or it is not a RepLogic.
            RepLogic repLogic = m_repLogic as RepLogic;
            if (repLogic != null)
            {
                return repLogic.GetFinalZoneExitWidgetId();
            }
            else
            {
                return 0;
            }
        }

        public void SetAllMonsterSpasticityState(bool state)
        {
            if (state)
            {
                // Example: two true calls bring the count to 2; the first false call lowers it to
                // 1 and returns, and only the second false call, at 0, clears stuns.
                m_allMonsterSpasticityCount++;
            }
            else
            {
                m_allMonsterSpasticityCount--;
            }

            // The counter counts nested requests. Only a request that raises the count to 1, or a
            // release that lowers it to 0, reaches the loop, and stuns are only cleared there
            // (when state is false). Adding a stun here never touches the monsters.
            if (state ? m_allMonsterSpasticityCount > 1 : m_allMonsterSpasticityCount > 0)
            {
                //鍙湁绗竴涓皟鐢ㄨ€呮墠鑳芥帶鍒剁姸鎬?
                return;
            }

            //杩欓噷浼氬慨鏀瑰厓绱犲€硷紝涓嶈兘浣跨敤foreach
            for (int i = 0; i < m_worldObjectList.Count; i++)
            {
                WorldObject obj = m_worldObjectList[i];
                if (obj is MonsterObject && obj.TeamBundleId == (int)CampType.CampB)
                {
                    MonsterObject monster = obj as MonsterObject;
                    // The config type is an int cast to MonsterType before the membership check.
                    if (m_needSpasticityMonsterTypes.Contains((MonsterType)monster.CfgMonster.type))
                    {
                        if (!state)
                        {
                            monster.RemoveSpasticityState();
                        }
                    }
                }
            }
        }

        public void AddBuffToAllMonster(int buffId)
        {
            // Only one shared buff is remembered; a second call replaces the ID that OnMonsterBorn
            // will give to new monsters.
            m_allMonsterBuffId = buffId;

            //杩欓噷浼氬慨鏀瑰厓绱犲€硷紝涓嶈兘浣跨敤foreach
            for (int i = 0; i < m_worldObjectList.Count; i++)
            {
                WorldObject obj = m_worldObjectList[i];
                if (obj is MonsterObject && obj.TeamBundleId == (int)CampType.CampB)
                {
                    MonsterObject monster = obj as MonsterObject;
                    UnitBuffProxy.AddBuff(monster, buffId);
                }
            }
        }

        public void RemoveBuffFromAllMonster(int buffId)
        {
            //杩欓噷浼氬慨鏀瑰厓绱犲€硷紝涓嶈兘浣跨敤foreach
            for (int i = 0; i < m_worldObjectList.Count; i++)
            {
                WorldObject obj = m_worldObjectList[i];
                if (obj is MonsterObject && obj.TeamBundleId == (int)CampType.CampB)
                {
                    MonsterObject monster = obj as MonsterObject;
                    UnitBuffProxy.RemoveBuff(monster, 0, buffId);
                }
            }

            // Cleared whatever buffId was passed, so new monsters get no shared buff afterwards.
            m_allMonsterBuffId = 0;
        }

        public void OnMonsterBorn(MonsterObject monster)
        {
            // Gives a newly born CampB monster the buff that AddBuffToAllMonster applied to the
            // monsters already present.
            if (m_allMonsterBuffId != 0 && monster.TeamBundleId == (int)CampType.CampB)
            {
                UnitBuffProxy.AddBuff(monster, m_allMonsterBuffId);
            }
        }

        public bool IsAllMonsterClear()
        {
            RepLogic repLogic = m_repLogic as RepLogic;
            // False when the logic is missing or not a RepLogic; IsAllBossClear below works the
            // same way.
            return repLogic != null && repLogic.IsAllMonsterClear();
        }

        public bool IsAllBossClear()
        {
            RepLogic repLogic = m_repLogic as RepLogic;
            return repLogic != null && repLogic.IsAllBossClear();
        }

        public bool IsAllPlayerDead()
        {
            // An empty player list counts as all dead and returns true.
            for (int i = 0; i < m_playerObjectList.Count; i++)
            {
                PlayerObject obj = m_playerObjectList[i];
                if (!obj.IsDead)
                {
                    return false;
                }
            }
            return true;
        }

        private void OnStageStatusChange(StageStatus status) //for lua
        {
            // Only a random-rep victory acts: dead players are revived and living ones healed by
            // their full HpMax.
            if (status == StageStatus.Victory && BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep)
            {
                foreach (var obj in m_playerObjectList)
                {
                    if (obj.IsDead)
                    {
                        obj.Revive(false);
                    }
                    else
                    {
                        UnitPropertyProxy.AddHp(obj, null, obj.Prop.GetProp("HpMax"), false);
                    }
                }
                // A revive panel that is open or about to open is swapped for the gameplay panel,
                // since every player is alive again.
                if (Singleton<PanelManager>.Instance.IsPanelOpen<ReLivePanel>() || Singleton<PanelManager>.Instance.IsPanelWillOpen<ReLivePanel>())
                {
                    Singleton<PanelManager>.Instance.Close<ReLivePanel>();
                    Singleton<PanelManager>.Instance.Open<GameplayPanel>();
                }
            }
        }

        public RepModeLogic GetRepModeLogic()
        {
            RepLogic repLogic = m_repLogic as RepLogic;
            if (repLogic != null)
            {
                return repLogic.GetRepModelLogic();
            }
            else
            {
                return null;
            }
        }

        public int GetRepTotalWaveCount() //for lua
        {
            RepLogic repLogic = m_repLogic as RepLogic;
            if (repLogic != null)
            {
                return repLogic.GetTotalWaveCount();
            }
            else
            {
                return 0;
            }
        }

        public int GetMonsterSearchRange() //for lua
        {
            if (SceneModule.Instance.CfgRep == null)
            {
                return 0;
            }
            else
            {
                // Reads the zone group with index 1 of the current rep; 0 if the rep or that group
                // is missing.
                ConfRepZoneGroup cfgZoneGroup = ConfRepZoneGroup.Get(SceneModule.Instance.CfgRep.sn, 1);
                if (cfgZoneGroup != null)
                {
                    return cfgZoneGroup.monsterSearchRange;
                }
                else
                {
                    return 0;
                }
            }
        }

        public bool NeedPlayEnterRepAnim
        {
            get
            {
                // PvP short-circuits before CfgRep is read; otherwise CfgRep must be loaded.
                return !BattleLogicModule.Instance.IsPVP && SceneModule.Instance.CfgRep.needFight && SceneModule.Instance.CfgRep.needEnterAnimation;
            }
        }

        private void UpdatePlayEnterRepAnim(int deltaTime)
        {
            // Once played, the entry animation never restarts until Init resets the flag.
            if (m_playedEnterRepAnim)
            {
                return;
            }

            if (!NeedPlayEnterRepAnim)
            {
                // Without an animation this still ends the phase, so the story broadcast happens
                // on the first tick.
                OnEnterRepAnimEnd();
            }
            else
            {
                if (!m_playingEnterRepAnim)
                {
                    // The start tick only sets the timer; counting down begins on the next tick.
                    OnEnterRepAnimStart();
                }
                else
                {
                    // Example: a timer of 100 and ticks of 40 give 60, 20, then -20, so the
                    // animation ends on the third tick after the start tick.
                    m_playEnterRepAnimTime -= deltaTime;
                    if (m_playEnterRepAnimTime <= 0)
                    {
                        OnEnterRepAnimEnd();
                    }
                }
            }
        }

        private void OnEnterRepAnimStart()
        {
            m_playingEnterRepAnim = true;
            foreach (var player in m_playerObjectList)
            {
                Messenger<long>.Broadcast(MessengerEvent.PLAYER_ENTER_REP_ANIM_START, player.ID);
            }
            // Timer length comes from global config, in the same units as deltaTime.
            m_playEnterRepAnimTime = GlobalParamConfig.playEnterRepAnimTime;

            Singleton<PanelManager>.Instance.HideAllCanvas(PanelLayer.Plot);
        }

        private void OnEnterRepAnimEnd()
        {
            // Canvases are shown and end events sent only if a start happened, so the path with no
            // animation sends no end events.
            if (m_playingEnterRepAnim)
            {
                m_playingEnterRepAnim = false;
                Singleton<PanelManager>.Instance.ShowAllCanvas();
                foreach (var player in m_playerObjectList)
                {
                    Messenger<long>.Broadcast(MessengerEvent.PLAYER_ENTER_REP_ANIM_END, player.ID);
                }
            }

            m_playedEnterRepAnim = true;

            // A PvP fight loads no CfgRep (SceneModule.LoadScene) and has no rep story.
            if (BattleLogicModule.Instance.IsPVP) return;
            Messenger<int>.Broadcast(MessengerEvent.START_PLAY_REP_STORY_IF_HAVE, SceneModule.Instance.CfgRep.sn);
        }

        public bool IsPlayingEnterRepAnim
        {
            get
            {
                return m_playingEnterRepAnim;
            }
        }

        private void InitMonsterPropCorrectDict()
        {
            // Cleared on each Init, so fights other than random reps apply no correction.
            m_monsterPropCorrectDict.Clear();

            if (BattleLogicModule.Instance.FightType != msg.EFight.FightRandomRep)
            {
                return;
            }

            // A null config here would throw when its arrays are read below.
            ConfRandomRep cfgRandomRep = ConfRandomRep.Get(TeamModel.Instance.RepSn);

            string[] propStrList;

            if (TeamModel.Instance.hasTeam)
            {
                int playerCount = TeamModel.Instance.MyMenberInfo.Count;

                // A team picks the array by member count: 1, 2, 3, and any other count, including
                // 0, uses the fourth.
                if (playerCount == 1)
                {
                    propStrList = cfgRandomRep.monsterPropCorrect1;
                }
                else if (playerCount == 2)
                {
                    propStrList = cfgRandomRep.monsterPropCorrect2;
                }
                else if (playerCount == 3)
                {
                    propStrList = cfgRandomRep.monsterPropCorrect3;
                }
                else
                {
                    propStrList = cfgRandomRep.monsterPropCorrect4;
                }
            }
            else
            {
                propStrList = cfgRandomRep.monsterPropCorrect1;
            }
            

            foreach (var propStr in propStrList)
            {
                // Each entry has the form "name;percent", for example "X;150", which stores 1.5
                // for X. An entry without ';' or with a non-integer percent throws.
                string[] kv = propStr.Split(';');

                m_monsterPropCorrectDict[kv[0]] = (MnDouble)(Convert.ToInt32(kv[1])/100.0);
            }
        }

        public void CorrectMonsterProp(List<string> propNameList, List<int> propValueList)
        {
            // Pairs entries by index up to the shorter list; names without a correction keep their
            // value.
            for (int i = 0; i < propNameList.Count && i < propValueList.Count; i++)
            {
                MnDouble correct;

                if (m_monsterPropCorrectDict.TryGetValue(propNameList[i], out correct))
                {
                    // Scales in place and truncates toward zero, for example 333 with 1.5 becomes
                    // 499.
                    propValueList[i] = (int)(double)(propValueList[i] * correct);
                }
            }
        }

        private void InitCombatVerifyInfo()
        {
            // Battlefield fights and any type not listed leave the field as it was; it is not
            // cleared here.
            switch (BattleLogicModule.Instance.FightType)
            {
                case msg.EFight.FightMainInst:
                case msg.EFight.FightExtInst:
                    {
                        m_combatVerifyInfo = RepModel.Instance.InstEnterData.dCombatVerify;
                    }
                    break;
                case msg.EFight.FightRandomRep:
                    {
                        m_combatVerifyInfo = TeamModel.Instance.CombatVerifyInfo;
                    }
                    break;
                case msg.EFight.FightBattlefield:
                    break;
                case msg.EFight.FightSingleBattlefield:
                    break;
                case msg.EFight.FightChallengeRep:
                    {
                        m_combatVerifyInfo = ChallengeModel.Instance.CombatVerifyInfo;
                    }
                    break;
            }
        }

        /// <summary>
        /// Taken from the model that matches the fight type when Init ran.
        /// </summary>
        public msg.DCombatVerify CombatVerifyInfo
        {
            get
            {
                return m_combatVerifyInfo;
            }
        }
    }
}
