/*
 * Runs a dungeon stage's mode rules and star rating from the group config found for the dungeon.
 * Init reads that config, sets up either a time limit or a guarded monster, and subscribes to unit
 * revive, death, HP-change and hit events, which DeInit must remove again. Update advances the
 * time limit and re-rates stars in time star mode, while the event callbacks re-rate stars for the
 * other star modes and report changes through SetStar. m_isFinish halts Update after a timeout or
 * the guarded monster's death until the player revives, and m_oldStar holds the last star count
 * broadcast.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace SoltaDor
{
    // 副本玩法逻辑
    public class RepModeLogic
    {
        private RepMode m_repMode; // 副本玩法
        private RepStarMode m_starMode; // 能量结晶机制
        /// <summary>
        /// Stays null when Init finds no group; the mode fields then keep their defaults and no
        /// listeners are registered.
        /// </summary>
        private ConfRepZoneGroup m_cfgRepGroup;
        //限时副本
        private int m_timeModeTotalTime; //限时模式总时间
        /// <summary>
        /// Milliseconds summed from Update deltas; a player revive can pull it back below the
        /// total.
        /// </summary>
        private int m_timeModeElapseTime; //限时模式经过时间
        private string m_timeModeFailedActName; //限时结束动作名
        private string m_timeModeTitle;

        //守护城墙
        private int m_guardModeMonsterId; //城墙怪物ID
        private int m_guardModeMonsterLevel; //城墙怪物等级
        private MonsterObject m_guardModeMonster; //城墙怪

        /// <summary>
        /// Set once the time limit ends or the guarded monster dies, making Update a no-op; a
        /// player revive clears it.
        /// </summary>
        private bool m_isFinish;
        /// <summary>
        /// Last broadcast star count, compared against so a change is broadcast only once; it
        /// starts at 0, so an initial rating of 0 is never broadcast.
        /// </summary>
        private int m_oldStar;

        // Constructors
        public RepModeLogic() { }

        /// <summary>
        /// Looks up group 1 for the dungeon's sn; with no group it returns before subscribing, so
        /// no callbacks will fire.
        /// </summary>
        public void Init(ConfRep cfgRep)
        {
            m_cfgRepGroup = ConfRepZoneGroup.Get(cfgRep.sn, 1);
            if (m_cfgRepGroup == null)
            {
                return;
            }
            m_repMode = (RepMode)m_cfgRepGroup.type;
            m_starMode = (RepStarMode)m_cfgRepGroup.starMode;

            switch (m_repMode)
            {
                case RepMode.Time:
                    {
                        m_timeModeTotalTime = m_cfgRepGroup.typeParams[0] * 1000;
                        m_timeModeFailedActName = m_cfgRepGroup.timeModeFailedAct;
                        m_timeModeTitle = m_cfgRepGroup.timeModeTitle;
                    }
                    break;
                case RepMode.Guard:
                    {
                        // Guard mode reads two typeParams entries: the monster sn and its level.
                        m_guardModeMonsterId = m_cfgRepGroup.typeParams[0];
                        m_guardModeMonsterLevel = m_cfgRepGroup.typeParams[1];
                        // The guarded monster is placed right away, using the scene's zone info as
                        // it stands at Init.
                        this.CreateGuardModeMonster();
                    }
                    break;
            }

            // Each handler added here is removed by DeInit with the same signature; DeInit must be
            // called or the handlers stay attached.
            Messenger<long>.AddListener(MessengerEvent.EVT_UNIT_REVIVE, OnUnitRevive);
            Messenger<long, long>.AddListener(MessengerEvent.EVT_UNIT_DIE, OnUnitDie);
            Messenger<long, long, int, int>.AddListener(MessengerEvent.EVT_UNIT_HP_CHANGE, OnUnitHpChange);
            Messenger<long, ConfSkillHit, AmountInfo>.AddListener(MessengerEvent.EVT_UNIT_HIT, OnUnitHit);
        }

        public void DeInit()
        {
            Messenger<long>.RemoveListener(MessengerEvent.EVT_UNIT_REVIVE, OnUnitRevive);
            Messenger<long, long>.RemoveListener(MessengerEvent.EVT_UNIT_DIE, OnUnitDie);
            Messenger<long, long, int, int>.RemoveListener(MessengerEvent.EVT_UNIT_HP_CHANGE, OnUnitHpChange);
            Messenger<long, ConfSkillHit, AmountInfo>.RemoveListener(MessengerEvent.EVT_UNIT_HIT, OnUnitHit);
        }

        //查询副本模式
        public RepMode GetRepMode()
        {
            return m_repMode;
        }

        //查询评星模式
        public RepStarMode GetRepStarMode()
        {
            return m_starMode;
        }

        /// <summary>
        /// deltaTime is added to the millisecond total, so it must be in milliseconds.
        /// </summary>
        public void Update(int deltaTime)
        {
            if (m_isFinish) { return; }

            //限时模式判定
            if (m_repMode == RepMode.Time)
            {
                m_timeModeElapseTime += deltaTime;
                if (m_timeModeElapseTime >= m_timeModeTotalTime)
                {
                    // At timeout, kill-count star mode with at least one star earns victory; every
                    // other case forces the player to die.
                    if (m_starMode == RepStarMode.KillEnemyCount && GetStar() > 0)
                    {
                        GetVictory();
                    }
                    else
                    {
                        //玩家死亡
                        var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
                        player.Die(true);
                    }
                    // Marks the timeout as handled so it runs once; only a player revive resets
                    // it.
                    m_isFinish = true;
                }
            }

            //星星判定
            if (m_starMode == RepStarMode.Time)
            {
                // Time star mode is re-rated every frame because stage time keeps growing without
                // any event.
                int star = GetStar();
                if (star != m_oldStar)
                {
                    SetStar(star);
                }
            }
        }

        //unit复活时回调
        private void OnUnitRevive(long id)
        {
            // Only the player's own revive matters here.
            if (id != PlayerModel.Instance.BattleID) { return; }

            switch (m_repMode)
            {
                case RepMode.Time:
                    {
                        //减去一段死亡恢复时间
                        m_timeModeElapseTime = Math.Min(m_timeModeElapseTime, m_timeModeTotalTime - GlobalParamConfig.repTimeModeReviveRecoverTime);
                    }
                    break;
                case RepMode.Guard:
                    {
                        if(m_guardModeMonster != null)
                        {
                            if (m_guardModeMonster.IsDead)
                            {
                                m_guardModeMonster.Revive();
                            }

                            //刷新hp，按照百分比
                            int addHp = (int)(double)((MnDouble)m_guardModeMonster.Prop.GetProp("HpMax") * ((MnDouble)GlobalParamConfig.repGuardModeReviveRecoverTargetHpPct / (MnDouble)100));
                            // Only tops up to the target: current 1000 adds 1500, current 3000
                            // adds nothing.
                            addHp = Math.Max(0, addHp - m_guardModeMonster.Prop.m_hpCur);
                            if (addHp > 0)
                            {
                                UnitPropertyProxy.AddHp(m_guardModeMonster, null, addHp, true);
                            }
                        }
                    }
                    break;
            }

            // Cleared in every mode, so Update resumes the timer and star checks after revival.
            this.m_isFinish = false;
        }

        //unit死亡时回调
        private void OnUnitDie(long id, long killerId)
        {
            if (m_repMode == RepMode.Guard)
            {
                // If the guarded monster failed to spawn, its death rules never apply.
                if (m_guardModeMonster == null) { return; } //没有生成怪物，不计
                if (m_guardModeMonster.ID == id)
                {
                    //玩家死亡
                    var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;

                    //给自身加buff
                    if (GlobalParamConfig.repGuardModeFailedSelfBuff != 0)
                    {
                        UnitBuffProxy.AddBuff(player, GlobalParamConfig.repGuardModeFailedSelfBuff);
                    }
                    
                    //给敌人加buff
                    if (GlobalParamConfig.repGuardModeFailedEnemyBuff != 0)
                    {
                        StageObject.Instance.AddBuffToAllMonster(GlobalParamConfig.repGuardModeFailedEnemyBuff);
                    }

                    // Ends the stage's Update work; the player revive in OnUnitRevive restores the
                    // monster and clears this.
                    this.m_isFinish = true;
                }
            }

            //杀怪结算星星
            if (m_starMode == RepStarMode.KillEnemyCount && killerId == PlayerModel.Instance.BattleID)
            {
                int star = this.GetStar();
                if(star != m_oldStar)
                {
                    SetStar(star);

                    //最后一级切胜利
                    if (star == m_cfgRepGroup.starModeParams.Length)
                    {
                        GetVictory();
                    }
                }
            }
        }

        /// <summary>
        /// Removes all monsters, then sets the stage status to Victory.
        /// </summary>
        private void GetVictory()
        {
            StageObject.Instance.ClearAllMonster();
            StageObject.Instance.Status = StageStatus.Victory;
        }

        //查询剩余时间（无符号，限时保护模式）
        public int GetTimeModeLeftTime()
        {
            // Clamped at 0 so overtime never shows as negative.
            return Math.Max(0, m_timeModeTotalTime - m_timeModeElapseTime);
        }

        //查询总限时（限时保护模式）
        public int GetTimeModeTotalTime()
        {
            return m_timeModeTotalTime;
        }

        //查询是否超时（限时保护模式）
        public bool IsTimeModeTimeOut()
        {
            // Outside time mode both fields stay 0, so this returns true there.
            return m_timeModeElapseTime >= m_timeModeTotalTime;
        }

        //查询失败动作名（限时模式）
        public string GetTimeModeFailedActName()
        {
            return m_timeModeFailedActName;
        }

        public string GetTimeModeTitle()
        {
            return m_timeModeTitle;
        }

        //创建守护目标
        private void CreateGuardModeMonster()
        {
            //查询出生点
            UnityEngine.Vector3 bornPos = UnityEngine.Vector3.zero;
            // With no zone info the monster spawns at the origin facing +x.
            UnityEngine.Vector3 bornForward = UnityEngine.Vector3.right;
            List<RepZoneInfo> repZoneInfoList = SceneModule.Instance.RepZoneInfoList;
            if (repZoneInfoList.Count > 0)
            {
                UnityEngine.Transform tr = repZoneInfoList[0].m_guardMonsterTrans;
                // Falls back to the zone's trigger transform when no guard transform is set.
                if (tr == null) { tr = repZoneInfoList[0].m_triggerTrans; }
                // Scene positions are scaled by 100 into stage coordinates.
                bornPos = tr.position * 100;
                bornForward = tr.forward;
            }

            //创建城墙物体
            ConfMonster cfgMonster = ConfMonster.Get(m_guardModeMonsterId);
            if (cfgMonster == null)
            {
                // On a missing config the monster stays null, so the guard logic in the revive and
                // death callbacks is skipped.
                GameLog.Sytabex.Error("守护目标配置错误monster sn：{0}", m_guardModeMonsterId);
                return;
            }

            MonsterObject monster = new MonsterObject();
            monster.Init(new object[] { cfgMonster, m_guardModeMonsterLevel, m_cfgRepGroup.guardModeMonsterPropCorrect });
            monster.TeamBundleId = 1;
            // Height is corrected before the position is applied.
            bornPos = StageHelper.CorrectPositionHeight(bornPos);
            monster.transform.Position = bornPos;
            monster.transform.SetForward(bornForward);
            monster.EnterStage();
            monster.GetUnitMove().CheckCollision();
            // Revivable so OnUnitRevive can bring it back, and static so it does not move.
            monster.CanRevive = true; //可以重生
            monster.IsStatic = true;
            m_guardModeMonster = monster;
        }

        public MonsterObject GetGuardModeMonster()
        {
            return m_guardModeMonster;
        }

        //查询星星数
        public int GetStar()
        {
            // Reads the current value for the star mode and rates it against the configured
            // thresholds; modes not listed rate 0.
            int star = 0;
            switch (m_starMode)
            {
                case RepStarMode.KillEnemyCount:
                    {
                        var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
                        var statistics = player.SkillStatistics;
                        int value = statistics.killEnemyCount;
                        star = this.GetStar(value);
                    }
                    break;
                case RepStarMode.LeftHp:
                    {
                        var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
                        MnDouble pct = (MnDouble)player.Prop.m_hpCur / (MnDouble)player.Prop.GetProp("HpMax");
                        // HP as a 0-100 percentage, e.g. 750 of 1000 gives 75.
                        star = this.GetStar(pct * 100);
                    }
                    break;
                case RepStarMode.HitCount:
                    {
                        var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
                        var statistics = player.SkillStatistics;
                        int value = statistics.hitCount;
                        // Fewer hits rate higher, so thresholds are upper limits.
                        star = this.GetStar(value,false);
                    }
                    break;
                case RepStarMode.Time:
                    {
                        var time = StageObject.Instance.CurTime;
                        // Stage time is converted from milliseconds to seconds; less time rates
                        // higher.
                        star = this.GetStar(time / 1000d, false);
                    }
                    break;
            }
            return star;
        }

        /// <summary>
        /// Counts thresholds met in order and stops at the first miss. With greater and params [10,
        /// 20, 30], value 25 gives 2. With !greater and params [180, 120, 60], value 100 meets 180
        /// and 120 but not 60, giving 2. Empty params give 0.
        /// </summary>
        private int GetStar(MnDouble value, bool greater = true)
        {
            int star = 0;
            for (int i = 0; i < m_cfgRepGroup.starModeParams.Length; ++i)
            {
                if ((greater && value >= m_cfgRepGroup.starModeParams[i])
                    || (!greater && value <= m_cfgRepGroup.starModeParams[i]))
                {
                    star = i + 1;
                    continue;
                }
                else
                {
                    break;
                }
            }
            return star;
        }

        private void SetStar(int star)
        {
            this.m_oldStar = star;

            // Stores the count before broadcasting so later checks compare against it.
            Messenger<int>.Broadcast(MessengerEvent.EVT_STAGE_STAR_CHANGE, star);
        }

        //unit血量变化时回调（剩余血量模式）
        private void OnUnitHpChange(long id, long casterId, int hpCur, int hpOld)
        {
            // Only the player's HP changes can move the left-HP rating.
            if (m_starMode == RepStarMode.LeftHp && id == PlayerModel.Instance.BattleID)
            {
                int star = this.GetStar();
                if (star != m_oldStar)
                {
                    SetStar(star);
                }
            }
        }

        //unit受击时回调
        private void OnUnitHit(long id, ConfSkillHit cfg, AmountInfo amount)
        {
            // Each hit on the player re-rates hit-count stars from the player's statistics.
            if (m_starMode == RepStarMode.HitCount && id == PlayerModel.Instance.BattleID)
            {
                int star = this.GetStar();
                if (star != m_oldStar)
                {
                    SetStar(star);
                }
            }
        }
    }
}
