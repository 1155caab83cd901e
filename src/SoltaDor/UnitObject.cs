/*
 * Models a combat unit on a stage. Each tick it advances movement, enabled skills, buffs, blood
 * balls and hit-stun (spasticity) timers, and while dead it counts down to leaving the stage.
 * Casting goes through UseSkill, which resolves a target and direction, checks CanUseSkill, may
 * swap in a critical variant, interrupts the running skill and stores the new one in m_curSkill.
 * OnSkillCastEnd then starts queued follow-up skills, and OnSkillEnd clears the attack state and
 * counts the use. Incoming hits reach OnHit, which may stun or displace the unit, judged by static
 * priority tables built once per type. The m_state flag set is shared by movement, casting, hit
 * reactions and death, and Init must run before Update so the mover is bound to this unit.
 */
namespace SoltaDor
{
    using UniCore;
    using System;
    using System.Collections.Generic;

    public class UnitObject : WorldObject
    {
        /// <summary>
        /// The skill being cast, or null. UseSkill sets it and OnSkillEnd clears it, and both
        /// CanInterruptCurSkill and CanEnterSpasticity compare incoming skills against its type.
        /// </summary>
        protected UnitSkill m_curSkill;
        protected UnitTalent m_talent;
        protected UnitProperty m_property = new UnitProperty();
        protected UnitState m_state = new UnitState();
        /// <summary>
        /// Keyed by config sn. AddSkill returns the existing entry for a duplicate sn rather than
        /// replacing it.
        /// </summary>
        protected Dictionary<int, UnitSkill> m_skillDict = new Dictionary<int, UnitSkill>();
        protected Dictionary<int, UnitBuff> m_buffDict = new Dictionary<int, UnitBuff>();
        protected UnitMove m_move = new UnitMove();
        /// <summary>
        /// Extra switch read by CanMove: when false, controlled movement is refused whatever the
        /// state flags say.
        /// </summary>
        protected bool m_canMove = true;
        protected UnitStatusInfo m_statusInfo = new UnitStatusInfo();
        /// <summary>
        /// The master and henchman links are kept on both sides. AddHenchman sets both, and Die
        /// removes this unit from its master's list and clears Master on each of its henchmen.
        /// </summary>
        protected UnitObject m_master;
        protected List<UnitObject> m_henchmanList = new List<UnitObject>();
        protected List<BloodBall> m_bloodBallList = new List<BloodBall>();
        /// <summary>
        /// Counted down by Update in the same units as deltaTime. Die loads it from
        /// m_leaveTimeAfterDeath, and LeaveStage is called once it is zero or below, but only for
        /// units whose CanRevive is false.
        /// </summary>
        protected int m_waitLeaveTime;
        protected int m_leaveTimeAfterDeath;
        /// <summary>
        /// Follow-up skills queued by UseSkills. The key is the skill sn. The value is true to
        /// reuse the finished skill's target position, direction and unit, or false to pick a
        /// target again.
        /// </summary>
        protected Queue<KeyValuePair<int, bool>> m_waitSkillList = new Queue<KeyValuePair<int, bool>>();
        /// <summary>
        /// Highest level among the live entries of m_spasticityInfoList, or 0 when there are none.
        /// CanUseSkill refuses skills whose ignore level is below it.
        /// </summary>
        protected int m_curSpasticityLevel;
        protected List<SpasticityInfo> m_spasticityInfoList = new List<SpasticityInfo>();
        /// <summary>
        /// UseSkills sets m_defaultBatiLevel, and it stays for later casts. OnUseSkill stores the
        /// larger of it and the skill's batiType in m_curBatiLevel, and a hit's spasticity level
        /// must exceed that value to stun the unit.
        /// </summary>
        protected int m_defaultBatiLevel;
        protected int m_curBatiLevel;
        protected SkillStatisticsInfo m_skillStatisticsInfo = new SkillStatisticsInfo();
        /// <summary>
        /// Counters per skill type. Uses are counted on skill end. Targets are counted once, on the
        /// first hit. Every hit-target event goes into the per-hit table.
        /// </summary>
        protected Dictionary<SkillType, int> m_skillUseCounter = new Dictionary<SkillType, int>();
        protected Dictionary<SkillType, int> m_skillHitTargetCounter = new Dictionary<SkillType, int>();
        protected Dictionary<SkillType, int> m_skillHitTargetPerHitCounter = new Dictionary<SkillType, int>();
        /// <summary>
        /// Priority tables built once and shared by all units. GetSkillPriority hands out these
        /// instances, so callers must only read them.
        /// </summary>
        private static Dictionary<SkillType, int> s_monsterSkillPriority;
        private static Dictionary<SkillType, int> s_playerSkillPriority;
        private static Dictionary<SkillType, int> s_playerSkillPriorityInGodState;
        private static Dictionary<SkillType, int> s_selfInterruptSkillPriority;

        /// <summary>
        /// Runs once, before the type is first used, so the tables exist before any instance
        /// reaches CanInterruptCurSkill or CanEnterSpasticity.
        /// </summary>
        static UnitObject()
        {
            InitSkillPriority();
        }

        /// <summary>
        /// Order matters: the id is applied and the mover bound before passive skills get
        /// UnitInited. Only skills already in m_skillDict at this point receive that event.
        /// </summary>
        public virtual void Init(object data)
        {
            ApplyObjectId();
            m_move.Init(this);
            CheckPassiveSkill(PassiveSkillEvent.UnitInited, default(SkillParam));
        }

        public virtual void DeInit()
        {
        }

        public override void Update(int deltaTime)
        {
            // Base and mover updates run even for dead units, so a death slide started in OnHit
            // keeps playing after death.
            base.Update(deltaTime);
            m_move.Update(deltaTime);
            GameLog.Fight.Info("UnitObj::Update BattleId:{0} Pos:{1},{2}", new object[] { ID, transform.Position.x, transform.Position.z });

            // A dead unit stops here, so skills, buffs, blood balls and spasticity timers no
            // longer advance. A unit with CanRevive true stays dead with no countdown until Revive
            // is called.
            if (IsDead)
            {
                if (!CanRevive)
                {
                    m_waitLeaveTime -= deltaTime;
                    if (m_waitLeaveTime <= 0)
                    {
                        LeaveStage();
                    }
                }
                return;
            }

            foreach (KeyValuePair<int, UnitSkill> pair in m_skillDict)
            {
                if (pair.Value.IsEnable)
                {
                    pair.Value.Update(deltaTime);
                }
            }

            UnitBuffProxy.Update(this, deltaTime);

            // Walks from the end, so the loop stays valid if a ball is removed from
            // m_bloodBallList during its own Update.
            for (int i = m_bloodBallList.Count - 1; i >= 0; i--)
            {
                m_bloodBallList[i].Update(deltaTime);
            }

            UpdateSpasticityInfos(deltaTime);
        }

        /// <summary>
        /// Both controlled move calls return false without touching the mover when CanMove refuses,
        /// for example while dead, stunned or casting a non-moving skill.
        /// </summary>
        public bool MoveDir(MnVector3 dir, bool faceTarget = true)
        {
            if (!CanMove())
            {
                return false;
            }
            return m_move.MoveDir(dir, faceTarget);
        }

        public bool Move(MnVector3 tarPos, bool faceTarget = true)
        {
            if (!CanMove())
            {
                return false;
            }
            return m_move.Move(tarPos, faceTarget);
        }

        public void StopMove()
        {
            if (IsMoving)
            {
                m_move.Stop();
            }
        }

        /// <summary>
        /// Called back by the mover. The Move flag set here is what IsMoving and StopMove read.
        /// </summary>
        public virtual void OnMoveStart()
        {
            m_state.SetState(UnitStateKey.Move);
        }

        public virtual void OnMoveStop()
        {
            m_state.RemoveState(UnitStateKey.Move);
        }

        /// <summary>
        /// Forced displacement, such as knockback or a death slide, skips CanMove. The NotCtrlMove
        /// flag is set only if the mover accepted the move, and it blocks controlled movement until
        /// OnNotCtrlMoveStop removes it.
        /// </summary>
        public void Move(MnVector3 dir, MnDouble dist, int time, MnDouble simulationSpeed, bool ignoreCollision)
        {
            if (m_move.Move(dir, dist, time, simulationSpeed, ignoreCollision))
            {
                m_state.SetState(UnitStateKey.NotCtrlMove);
            }
        }

        public void StopNotCtrlMove()
        {
            m_move.StopNotCtrlMove();
        }

        public void OnNotCtrlMoveStop()
        {
            m_state.RemoveState(UnitStateKey.NotCtrlMove);
        }

        /// <summary>
        /// Adds each sn in order. When list is given, every returned entry is appended, including
        /// null for an sn with no config.
        /// </summary>
        public void AddSkills(int[] skills, List<UnitSkill> list = null, int level = 0, bool isEnable = true)
        {
            for (int i = 0; i < skills.Length; i++)
            {
                UnitSkill skill = AddSkill(skills[i], level, isEnable);
                if (list != null)
                {
                    list.Add(skill);
                }
            }
        }

        /// <summary>
        /// For an sn already present, returns the existing skill and ignores level and isEnable. An
        /// unknown config logs an error and returns null.
        /// </summary>
        public UnitSkill AddSkill(int skillSn, int level = 0, bool isEnable = true)
        {
            UnitSkill skill;
            if (m_skillDict.TryGetValue(skillSn, out skill))
            {
                return skill;
            }

            ConfSkill cfgSkill = ConfSkill.Get(skillSn);
            if (cfgSkill != null)
            {
                skill = new UnitSkill();
                skill.Init(this, cfgSkill, level, isEnable);
                m_skillDict[cfgSkill.sn] = skill;
                return skill;
            }

            GameLog.Sytabex.Error("Skill:{0} Not Found", new object[] { skillSn });
            return null;
        }

        public UnitSkill GetSkill(int sn)
        {
            UnitSkill skill;
            m_skillDict.TryGetValue(sn, out skill);
            return skill;
        }

        /// <summary>
        /// Each entry is "sn" or "sn;flag", and the flag is parsed by Convert.ToBoolean. Entries
        /// are tried in order until one starts, and every later entry is queued, so the started
        /// entry's own flag is ignored. Example {"101","102;true","103"}: if 101 fails and 102
        /// starts, only 103 is queued, with flag false. If none start, the result is false and the
        /// queue is left empty.
        /// </summary>
        public bool UseSkills(string[] skills, UnitObject tarUnitObj, int ignoreSpasticityLevel, int batiLevel)
        {
            if (skills == null || skills.Length == 0)
            {
                return false;
            }

            // Stored before any attempt, so the new bati level stays even when no skill starts.
            m_defaultBatiLevel = batiLevel;
            m_waitSkillList.Clear();
            for (int i = 0; i < skills.Length; i++)
            {
                string[] parts = skills[i].Split(';');
                if (UseSkill(Convert.ToInt32(parts[0]), tarUnitObj, ignoreSpasticityLevel))
                {
                    for (int j = i + 1; j < skills.Length; j++)
                    {
                        parts = skills[j].Split(';');
                        KeyValuePair<int, bool> waitSkill = new KeyValuePair<int, bool>(Convert.ToInt32(parts[0]), parts.Length > 1 && Convert.ToBoolean(parts[1]));
                        m_waitSkillList.Enqueue(waitSkill);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Targeting: with no target given and an operate type other than KeepDirAndPos, it picks
        /// the nearest unit within attack range that matches the skill's friend type. DragPos aims
        /// at that unit's position and faces it. NearestTarget and DragDir only turn toward it and
        /// keep the caster's own position as tarPos. Other types keep the current position and
        /// facing. The direction changes only when the positions differ, which avoids a zero
        /// vector.
        /// </summary>
        public bool UseSkill(int sn, UnitObject tarUnitObj = null, int ignoreSpasticityLevel = 0)
        {
            UnitSkill skill = GetSkill(sn);
            if (skill == null)
            {
                GameLog.ElviVo.Error("找不到技能：{0}", new object[] { sn });
                return false;
            }

            SkillData skillData = skill.GetSkillData();
            MnVector3 tarPos = transform.Position;
            MnVector3 tarDir = transform.Forward;
            if (tarUnitObj == null && skillData.OperateType != SkillOperateType.KeepDirAndPos)
            {
                tarUnitObj = StageHelper.GetNearestUnitObject(this, (MnDouble)skillData.AttackRange, (SkillFriendType)skillData.m_cfgSkill.targetFriend, null, skill);
            }

            if (tarUnitObj != null)
            {
                if (skillData.OperateType == SkillOperateType.DragPos)
                {
                    tarPos = tarUnitObj.transform.Position;
                    if (tarPos != transform.Position)
                    {
                        tarDir = tarPos - transform.Position;
                    }
                }
                else if (skillData.OperateType == SkillOperateType.NearestTarget || skillData.OperateType == SkillOperateType.DragDir)
                {
                    if (tarUnitObj.transform.Position != transform.Position)
                    {
                        tarDir = tarUnitObj.transform.Position - transform.Position;
                    }
                }
            }

            return UseSkill(sn, tarPos, tarDir, tarUnitObj, ignoreSpasticityLevel, false);
        }

        /// <summary>
        /// Casts with a resolved position and direction. Checks come first, then the crit roll and
        /// possible swap, the cost, interrupting the old skill, and finally starting, facing,
        /// movement handling and notifications.
        /// </summary>
        public bool UseSkill(int sn, MnVector3 tarPos, MnVector3 tarDir, UnitObject tarUnitObj, int ignoreSpasticityLevel = 0, bool forceCrit = false)
        {
            UnitSkill skill;
            if (!m_skillDict.TryGetValue(sn, out skill))
            {
                GameLog.Sytabex.Error("Skill:{0} Not Found", new object[] { sn });
                return false;
            }

            if (!CanUseSkill(skill, tarUnitObj, ignoreSpasticityLevel))
            {
                return false;
            }

            // A crit happens when the random int is below the unit's "Crit" property. forceCrit
            // skips the roll.
            bool isCrit = forceCrit || Singleton<StageRandom>.Instance.NextInt() < Prop.GetProp("Crit");
            // The crit variant is tried recursively with forceCrit true, so it does not roll
            // again. If it starts, it replaces this cast. If it cannot start, the normal skill
            // continues below with isCrit still true.
            if (isCrit && skill.CritSkill != null && UseSkill(skill.CritSkill.CfgSkill.sn, tarPos, tarDir, tarUnitObj, ignoreSpasticityLevel, true))
            {
                return true;
            }

            // The cost is taken before the old skill is interrupted. The base CalcSkillCost does
            // nothing.
            CalcSkillCost(skill);
            if (m_curSkill != null)
            {
                // The running skill is interrupted with the new skill as interrupter and isSelf
                // true before m_curSkill is replaced.
                m_curSkill.Interrupt(skill, true);
            }

            m_curSkill = skill;
            SkillParam param = new SkillParam()
            {
                tarPos = tarPos,
                tarDir = tarDir,
                tarUnitObj = tarUnitObj,
                createObj = this,
                lockTarget = m_curSkill.CanMove
            };
            m_curSkill.SetSkillParam(param);
            m_curSkill.Start();
            // Set after Start, so isCrit is not visible while the skill is starting.
            m_curSkill.Status.isCrit = isCrit;
            transform.SetForward(tarDir, false);

            // A skill that forbids movement stops the unit. A skill that allows it leaves a
            // running move going, and the mover is told the facing changed because of the
            // SetForward call above.
            if (!m_curSkill.CanMove)
            {
                StopMove();
            }
            else if (IsMoving)
            {
                m_move.OnMoveDirChange(false, false);
            }

            OnUseSkill(m_curSkill);
            m_state.SetState(UnitStateKey.Attack);
            // Sent after OnUseSkill and the Attack flag, so listeners see spasticity already
            // cleared and bati applied.
            Messenger<long, UnitSkill>.Broadcast(1109, ID, m_curSkill);
            CheckPassiveSkill(PassiveSkillEvent.SkillBegin, new SkillParam() { skill = skill });
            return true;
        }

        /// <summary>
        /// Clears queued follow-ups first, so an interrupted combo does not continue, then
        /// interrupts with no interrupting skill.
        /// </summary>
        public virtual void InterruptSkill(bool isSelf)
        {
            m_waitSkillList.Clear();
            if (m_curSkill != null)
            {
                m_curSkill.Interrupt(null, isSelf);
            }
        }

        /// <summary>
        /// Only enabled passive skills that are not cooling get the event. Active skills never
        /// receive it here.
        /// </summary>
        public void CheckPassiveSkill(PassiveSkillEvent et, SkillParam sp = default(SkillParam))
        {
            foreach (KeyValuePair<int, UnitSkill> pair in m_skillDict)
            {
                UnitSkill skill = pair.Value;
                if (!skill.IsEnable || skill.IsActiveSkill || skill.IsCooling)
                {
                    continue;
                }
                skill.CheckPassiveSkill(et, sp);
            }
        }

        /// <summary>
        /// Current HP starts at HpMax, so the base properties must be set before it is read.
        /// </summary>
        protected void InitProp(string[] names, int[] values)
        {
            m_property.InitBaseProp(names, values);
            m_property.m_hpCur = m_property.GetProp("HpMax");
        }

        /// <summary>
        /// If HP is still above 0, it deals HP plus shield through UnitPropertyProxy.ReduceHp and
        /// returns. The death steps below run only on a call made with HP at 0 or below. A call on
        /// a unit already dead does nothing.
        /// </summary>
        public virtual void Die(bool force, UnitObject killer = null)
        {
            if (IsDead)
            {
                return;
            }

            if (m_property.m_hpCur > 0)
            {
                UnitPropertyProxy.ReduceHp(this, killer, m_property.m_hpCur + m_property.m_shield, AmountType.Undefined);
                return;
            }

            m_property.m_hpCur = 0;
            m_state.SetState(UnitStateKey.Death);
            // Collision is dropped and the skill and move are stopped before the links and buffs
            // are cleared.
            IgnoreCollision = true;
            InterruptSkill(true);
            StopMove();

            if (m_master != null)
            {
                m_master.HenchmenList.Remove(this);
            }

            if (m_henchmanList.Count > 0)
            {
                foreach (UnitObject henchman in m_henchmanList)
                {
                    henchman.Master = null;
                }
                m_henchmanList.Clear();
            }

            // Starts the countdown that Update uses to call LeaveStage.
            m_bloodBallList.Clear();
            UnitBuffProxy.ClearAllBuffs(this);
            OnDie();
            m_waitLeaveTime = m_leaveTimeAfterDeath;

            if (killer != null)
            {
                killer.IncKillEnemyCount();
            }

            // The killer id is sent as 0 when there is no killer.
            Messenger<long, long>.Broadcast(1124, ID, killer == null ? 0L : killer.ID);
        }

        protected virtual void OnDie()
        {
        }

        protected void IncKillEnemyCount()
        {
            m_skillStatisticsInfo.killEnemyCount++;
            Messenger<long, int>.Broadcast(1171, ID, m_skillStatisticsInfo.killEnemyCount);
        }

        /// <summary>
        /// An interrupted cast returns at once and leaves the queue as it is. Otherwise follow-ups
        /// are dequeued until one starts, and each one that fails is dropped. A true flag reuses
        /// the finished skill's tarPos, tarDir and target. A false flag goes through the targeting
        /// overload with ignoreSpasticityLevel 0.
        /// </summary>
        public virtual void OnSkillCastEnd(UnitSkill skill, bool interrupt, UnitSkill interruptSkill)
        {
            if (interrupt)
            {
                return;
            }

            SkillParam param = skill.GetSkillParam();
            while (m_waitSkillList.Count > 0)
            {
                KeyValuePair<int, bool> waitSkill = m_waitSkillList.Dequeue();
                if (waitSkill.Value)
                {
                    if (UseSkill(waitSkill.Key, param.tarPos, param.tarDir, param.tarUnitObj, 0, false))
                    {
                        break;
                    }
                }
                else if (UseSkill(waitSkill.Key, param.tarUnitObj, 0))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Runs for finished and interrupted skills alike, so interrupted casts also add to
        /// m_skillUseCounter and useSkillCount. Bati ends together with Attack.
        /// </summary>
        public virtual void OnSkillEnd(UnitSkill skill, bool interrupt, UnitSkill interruptSkill)
        {
            m_state.RemoveState(UnitStateKey.Attack);
            m_state.RemoveState(UnitStateKey.Bati);

            SkillType type = (SkillType)skill.CfgSkill.type;
            int count;
            m_skillUseCounter.TryGetValue(type, out count);
            m_skillUseCounter[type] = count + 1;

            m_curSkill = null;
            m_skillStatisticsInfo.useSkillCount++;

            // If the unit is still moving, the facing goes back to the move direction, unless the
            // interrupting skill itself allows movement.
            if (IsMoving)
            {
                if (interruptSkill == null || !interruptSkill.CanMove)
                {
                    m_move.RestoreForward(true);
                }
            }
        }

        /// <summary>
        /// Checks run in order: dead, passive (the only case that logs an error), cooling, missing
        /// required target, stun, spasticity level, then interrupt priority while casting.
        /// </summary>
        protected virtual bool CanUseSkill(UnitSkill skill, UnitObject tarUnitObj, int ignoreSpasticityLevel = 0)
        {
            if (IsDead)
            {
                return false;
            }

            if (!skill.IsActiveSkill)
            {
                GameLog.Sytabex.Error("不能主动释放被动技能.[sn:{0}]", new object[] { skill.CfgSkill.sn });
                return false;
            }

            if (skill.IsCooling)
            {
                return false;
            }

            if (skill.GetSkillData().NeedTarget && tarUnitObj == null)
            {
                return false;
            }

            if (m_state.HasState(UnitStateKey.Stun))
            {
                return false;
            }

            // Example: current level 2, skill ignoreSpasticityType 1 and argument 0 gives 2 > 1,
            // so it is refused. With argument 2 it passes, and OnUseSkill then clears the
            // spasticity.
            if (m_state.HasState(UnitStateKey.Spasticity))
            {
                int level = Math.Max(ignoreSpasticityLevel, skill.CfgSkill.ignoreSpasticityType);
                if (m_curSpasticityLevel > level)
                {
                    return false;
                }
            }

            // While SkillCasting, a new skill must outrank the current one in the self-interrupt
            // table.
            if (m_state.HasState(UnitStateKey.SkillCasting) && !CanInterruptCurSkill(skill))
            {
                GameLog.Sytabex.Debug("技能未收招不能打断.", new object[0]);
                return false;
            }

            return true;
        }

        /// <summary>
        /// With no current skill it always allows. Otherwise the new priority must be strictly
        /// greater: Weapon (2) cuts Normal (1) but not another Weapon or HorseNormal (2). A type
        /// missing from the table reads 0, because TryGetValue writes the default into the out
        /// value.
        /// </summary>
        protected bool CanInterruptCurSkill(UnitSkill skill)
        {
            if (m_curSkill == null)
            {
                return true;
            }

            int curPriority = 1;
            int newPriority = 1;
            s_selfInterruptSkillPriority.TryGetValue((SkillType)m_curSkill.CfgSkill.type, out curPriority);
            s_selfInterruptSkillPriority.TryGetValue((SkillType)skill.CfgSkill.type, out newPriority);
            return newPriority > curPriority;
        }

        protected virtual void CalcSkillCost(UnitSkill skill)
        {
        }

        /// <summary>
        /// Starting a skill clears any spasticity. The Bati flag is set only when the combined bati
        /// level is above 0.
        /// </summary>
        protected virtual void OnUseSkill(UnitSkill skill)
        {
            RemoveSpasticityState();
            m_curBatiLevel = Math.Max(m_defaultBatiLevel, skill.CfgSkill.batiType);
            if (m_curBatiLevel > 0)
            {
                m_state.SetState(UnitStateKey.Bati);
            }
        }

        /// <summary>
        /// A unit in MoveAttack may move while casting. Any other cast blocks movement, as do
        /// forced movement, stun and spasticity.
        /// </summary>
        protected bool CanMove()
        {
            if (IsDead)
            {
                return false;
            }

            if (!m_canMove)
            {
                return false;
            }

            if (m_state.HasState(UnitStateKey.NotCtrlMove) || m_state.HasState(UnitStateKey.Stun) || m_state.HasState(UnitStateKey.Spasticity))
            {
                return false;
            }

            if (m_state.HasState(UnitStateKey.SkillCasting) && !m_state.HasState(UnitStateKey.MoveAttack))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null skill or hit is ignored without counting. Every other hit is counted and
        /// broadcast, but only attack or skill damage triggers stun and displacement.
        /// </summary>
        public void OnHit(UnitSkill skill, UnitSkillHit skillHit, SkillParam param, AmountInfo amount)
        {
            if (skill == null || skillHit == null)
            {
                return;
            }

            IncHitCount();
            ConfSkillHit cfgSkillHit = skillHit.HitData.m_cfgSkillHit;

            if (amount.type == AmountType.AttackDamage || amount.type == AmountType.SkillDamage)
            {
                // Death slide for monsters only. It runs when the hit's killMove exceeds the
                // monster's deathMove and the monster has a positive deathMoveSpeed.
                if (IsDead)
                {
                    MonsterObject monster = this as MonsterObject;
                    if (monster != null)
                    {
                        ConfMonster cfgMonster = monster.CfgMonster;
                        // Example: killMove 300, deathMove 100 and deathMoveSpeed 400 give
                        // moveDist 200 and moveTime 200*1000/400 = 500, pushing away from the
                        // skill's creator with height flattened.
                        int moveDist = cfgSkillHit.killMove - cfgMonster.deathMove;
                        if (moveDist > 0 && cfgMonster.deathMoveSpeed > 0)
                        {
                            int moveTime = moveDist * 1000 / cfgMonster.deathMoveSpeed;
                            MnVector3 dir = transform.Position - param.createObj.transform.Position;
                            dir.y = (MnDouble)0;
                            Move(dir, (MnDouble)moveDist, moveTime, skill.SimulationSpeed, true);
                        }
                    }
                }
                else
                {
                    // Stun is applied only when the hit has a spasticity level and
                    // CanEnterSpasticity allows it.
                    if (cfgSkillHit.spasticityLevel > 0 && CanEnterSpasticity(skill, skillHit))
                    {
                        EnterSpasticityState(cfgSkillHit.spasticityTime, cfgSkillHit.spasticityLevel);
                    }

                    // hitMove must hold exactly two values: distance and time.
                    if (cfgSkillHit.hitMove.Length == 2 && CanHitMove(skill, skillHit))
                    {
                        // hitMoveType 2 uses the skill's target direction. Any other value pushes
                        // away from the skill's creator. Height is zeroed either way.
                        MnVector3 dir = cfgSkillHit.hitMoveType != 2 ? transform.Position - param.createObj.transform.Position : param.tarDir;
                        dir.y = (MnDouble)0;
                        MnDouble dist = (MnDouble)cfgSkillHit.hitMove[0];
                        // A positive push is capped by hitMoveMaxDist minus the current distance
                        // to the caster. Example: max 500 at 300 away leaves 200, so a push of 350
                        // becomes 200. At 500 or more away, the cap is 0 and no move happens.
                        if (dist > (MnDouble)0)
                        {
                            if (skill.CfgSkill.hitMoveMaxDist > 0)
                            {
                                MnDouble maxDist = (MnDouble)skill.CfgSkill.hitMoveMaxDist;
                                MnVector3 offset = skill.Caster.transform.Position - transform.Position;
                                MnDouble leftDist = (MnDouble)Math.Max(0d, (double)(maxDist - offset.magnitude));
                                dist = (MnDouble)Math.Min((double)dist, (double)leftDist);
                            }
                        }
                        else
                        {
                            // For zero or negative values, dist becomes the larger of itself and
                            // 240 minus the distance to the caster. At 400 away the bound is -160,
                            // so -300 becomes -160. At 100 away the bound is 140, so the result
                            // turns positive.
                            MnVector3 offset = skill.Caster.transform.Position - transform.Position;
                            MnDouble minDist = (MnDouble)240 - offset.magnitude;
                            dist = (MnDouble)Math.Max((double)dist, (double)minDist);
                        }

                        if (dist != (MnDouble)0)
                        {
                            Move(dir, dist, cfgSkillHit.hitMove[1], skill.SimulationSpeed, true);
                        }
                    }
                }
            }

            // Broadcast for every non-null hit, including heals and hits on dead units.
            Messenger<long, ConfSkillHit, AmountInfo>.Broadcast(1113, ID, cfgSkillHit, amount);
        }

        protected void IncHitCount()
        {
            m_skillStatisticsInfo.hitCount++;
            Messenger<long, int>.Broadcast(1172, ID, m_skillStatisticsInfo.hitCount);
        }

        public UnitMove GetUnitMove()
        {
            return m_move;
        }

        /// <summary>
        /// Links both ways: the henchman's Master becomes this unit.
        /// </summary>
        public virtual void AddHenchman(UnitObject unitObj)
        {
            m_henchmanList.Add(unitObj);
            unitObj.Master = this;
        }

        /// <summary>
        /// The per-hit counter grows on every call. The target counter grows only when the caller
        /// flags the first hit.
        /// </summary>
        public virtual void OnSkillHitTarget(UnitSkill skill, bool isFirstHitTarget)
        {
            SkillType type = (SkillType)skill.CfgSkill.type;
            int count;
            m_skillHitTargetPerHitCounter.TryGetValue(type, out count);
            m_skillHitTargetPerHitCounter[type] = count + 1;

            if (isFirstHitTarget)
            {
                m_skillHitTargetCounter.TryGetValue(type, out count);
                m_skillHitTargetCounter[type] = count + 1;
            }
        }

        public void AddBloodBall(BloodBall ball)
        {
            m_bloodBallList.Add(ball);
            Messenger<long, BloodBall>.Broadcast(1141, ID, ball);
        }

        public void RemoveBloodBall(BloodBall ball)
        {
            m_bloodBallList.Remove(ball);
            Messenger<long, BloodBall>.Broadcast(1143, ID, ball);
        }

        /// <summary>
        /// Refusals in order: God or Godhood, armor mismatch, a type-1 skill against an Elite or
        /// Boss monster, insufficient priority over the current skill, then bati.
        /// </summary>
        public bool CanEnterSpasticity(UnitSkill skill, UnitSkillHit skillHit)
        {
            UnitObject caster = skill.Caster;
            if (m_state.HasState(UnitStateKey.God) || m_state.HasState(UnitStateKey.Godhood))
            {
                return false;
            }

            if (UnitHelper.IsSkillArmorNotMatch(skill, caster, this, true, false))
            {
                return false;
            }

            MonsterObject monster = this as MonsterObject;
            if (skill.CfgSkill.type == 1 && monster != null)
            {
                MonsterType monsterType = (MonsterType)monster.CfgMonster.type;
                if (monsterType == MonsterType.Elite || monsterType == MonsterType.Boss)
                {
                    return false;
                }
            }

            if (m_curSkill != null)
            {
                int hitPriority;
                int curPriority;
                // Each side is looked up in its own table. Example: a player's Weapon (4) hitting
                // a monster casting MonsterSkill (3) passes because 4 > 3. Against MonsterSpecial
                // (5) it is refused, and equal values also refuse.
                GetSkillPriority(caster).TryGetValue((SkillType)skill.CfgSkill.type, out hitPriority);
                GetSkillPriority(this).TryGetValue((SkillType)m_curSkill.CfgSkill.type, out curPriority);
                if (hitPriority <= curPriority)
                {
                    return false;
                }
            }

            // While in Bati, the hit's spasticity level must exceed m_curBatiLevel. Example: bati
            // level 2 ignores levels 1 and 2 and yields to 3.
            if (m_state.HasState(UnitStateKey.Bati) && skillHit.HitData.m_cfgSkillHit.spasticityLevel <= m_curBatiLevel)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A player in Godhood uses the god-state table. A unit that is neither a player nor a
        /// monster gets a fresh empty table, so all its types read 0.
        /// </summary>
        protected Dictionary<SkillType, int> GetSkillPriority(UnitObject unitObj)
        {
            PlayerObject player = unitObj as PlayerObject;
            if (player != null)
            {
                if (player.IsGodhoodState)
                {
                    return s_playerSkillPriorityInGodState;
                }
                return s_playerSkillPriority;
            }

            if (unitObj is MonsterObject)
            {
                return s_monsterSkillPriority;
            }

            return new Dictionary<SkillType, int>();
        }

        /// <summary>
        /// Interrupts (isSelf false) and stops the unit first. Entries are kept one per level, and
        /// a repeat hit at the same level keeps the longer time: a level-1 entry with 300 left, hit
        /// again at level 1 for 200, stays at 300. Here the current level can only rise.
        /// </summary>
        protected void EnterSpasticityState(int spasticityTime, int spasticityLevel)
        {
            InterruptSkill(false);
            StopMove();
            Messenger<long, int>.Broadcast(1144, ID, spasticityTime);

            SpasticityInfo info = m_spasticityInfoList.Find(item => item.level == spasticityLevel);
            if (info == null)
            {
                info = new SpasticityInfo();
                info.level = spasticityLevel;
                info.leftTime = spasticityTime;
                m_spasticityInfoList.Add(info);
            }
            else
            {
                info.leftTime = Math.Max(spasticityTime, info.leftTime);
            }

            m_curSpasticityLevel = Math.Max(m_curSpasticityLevel, info.level);
            m_state.SetState(UnitStateKey.Spasticity);
        }

        /// <summary>
        /// Clears every entry at once regardless of time left, and sends the same message as timed
        /// expiry. Does nothing if the unit is not in Spasticity.
        /// </summary>
        public void RemoveSpasticityState()
        {
            if (!m_state.HasState(UnitStateKey.Spasticity))
            {
                return;
            }

            m_curSpasticityLevel = 0;
            m_spasticityInfoList.Clear();
            m_state.RemoveState(UnitStateKey.Spasticity);
            Messenger<long>.Broadcast(1145, ID);
        }

        /// <summary>
        /// Example: entries {level 2, 100 left} and {level 1, 500 left} with deltaTime 150. The
        /// level-2 entry is removed, the current level drops to 1, and the state stays. The flag is
        /// removed only once the list is empty.
        /// </summary>
        protected void UpdateSpasticityInfos(int deltaTime)
        {
            if (m_spasticityInfoList.Count == 0)
            {
                return;
            }

            int maxLevel = 0;
            for (int i = m_spasticityInfoList.Count - 1; i >= 0; i--)
            {
                SpasticityInfo info = m_spasticityInfoList[i];
                info.leftTime -= deltaTime;
                if (info.leftTime <= 0)
                {
                    m_spasticityInfoList.RemoveAt(i);
                }
                else
                {
                    maxLevel = Math.Max(maxLevel, info.level);
                }
            }

            m_curSpasticityLevel = maxLevel;
            if (m_spasticityInfoList.Count == 0)
            {
                m_state.RemoveState(UnitStateKey.Spasticity);
                Messenger<long>.Broadcast(1145, ID);
            }
        }

        /// <summary>
        /// IsStatic units and God or Godhood units are never displaced. A hit without isCanMove
        /// displaces only a unit already in Spasticity.
        /// </summary>
        public bool CanHitMove(UnitSkill skill, UnitSkillHit skillHit)
        {
            if (IsStatic)
            {
                return false;
            }

            if (m_state.HasState(UnitStateKey.God) || m_state.HasState(UnitStateKey.Godhood))
            {
                return false;
            }

            ConfSkillHit cfgSkillHit = skillHit.HitData.m_cfgSkillHit;
            if (!m_state.HasState(UnitStateKey.Spasticity) && !cfgSkillHit.isCanMove)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Higher values win. In the god-state table Weapon (8) outranks Ancient (4), the reverse
        /// of the normal player table. Any type left out of a table reads 0 at lookup.
        /// </summary>
        protected static void InitSkillPriority()
        {
            s_monsterSkillPriority = new Dictionary<SkillType, int>();
            s_monsterSkillPriority[SkillType.Normal] = 1;
            s_monsterSkillPriority[SkillType.MonsterSkill] = 3;
            s_monsterSkillPriority[SkillType.MonsterSpecial] = 5;
            s_monsterSkillPriority[SkillType.MonsterSuper] = 7;

            s_playerSkillPriority = new Dictionary<SkillType, int>();
            s_playerSkillPriority[SkillType.Normal] = 1;
            s_playerSkillPriority[SkillType.Weapon] = 4;
            s_playerSkillPriority[SkillType.Ancient] = 8;
            s_playerSkillPriority[SkillType.GodSkill] = 8;
            s_playerSkillPriority[SkillType.GodInterruptSkill] = 8;
            s_playerSkillPriority[SkillType.GodFinalSkill] = 8;
            s_playerSkillPriority[SkillType.PetSkill] = 8;
            s_playerSkillPriority[SkillType.Shapeshift] = 8;
            s_playerSkillPriority[SkillType.HorseNormal] = 4;
            s_playerSkillPriority[SkillType.HorseDunt] = 8;
            s_playerSkillPriority[SkillType.HorseSpecial] = 8;
            s_playerSkillPriority[SkillType.ChangeWeapon] = 9;

            s_playerSkillPriorityInGodState = new Dictionary<SkillType, int>();
            s_playerSkillPriorityInGodState[SkillType.Normal] = 2;
            s_playerSkillPriorityInGodState[SkillType.Weapon] = 8;
            s_playerSkillPriorityInGodState[SkillType.Ancient] = 4;
            s_playerSkillPriorityInGodState[SkillType.GodSkill] = 8;
            s_playerSkillPriorityInGodState[SkillType.GodInterruptSkill] = 8;
            s_playerSkillPriorityInGodState[SkillType.GodFinalSkill] = 8;

            s_selfInterruptSkillPriority = new Dictionary<SkillType, int>();
            s_selfInterruptSkillPriority[SkillType.Normal] = 1;
            s_selfInterruptSkillPriority[SkillType.Weapon] = 2;
            s_selfInterruptSkillPriority[SkillType.Ancient] = 3;
            s_selfInterruptSkillPriority[SkillType.ShiftSkill] = 4;
            s_selfInterruptSkillPriority[SkillType.GodInterruptSkill] = 5;
            s_selfInterruptSkillPriority[SkillType.GodSkill] = 6;
            s_selfInterruptSkillPriority[SkillType.GodFinalSkill] = 7;
            s_selfInterruptSkillPriority[SkillType.PetSkill] = 7;
            s_selfInterruptSkillPriority[SkillType.Shapeshift] = 8;
            s_selfInterruptSkillPriority[SkillType.HorseNormal] = 2;
            s_selfInterruptSkillPriority[SkillType.HorseDunt] = 3;
            s_selfInterruptSkillPriority[SkillType.HorseSpecial] = 7;
            s_selfInterruptSkillPriority[SkillType.ChangeWeapon] = 9;
            s_selfInterruptSkillPriority[SkillType.MonsterSkill] = 1;
            s_selfInterruptSkillPriority[SkillType.MonsterSpecial] = 1;
            s_selfInterruptSkillPriority[SkillType.MonsterSuper] = 1;
        }

        /// <summary>
        /// The three getters return 0 for types never recorded.
        /// </summary>
        public int GetSkillUseCountByType(SkillType type)
        {
            int count;
            m_skillUseCounter.TryGetValue(type, out count);
            return count;
        }

        public int GetSkillHitTargetCountByType(SkillType type)
        {
            int count;
            m_skillHitTargetCounter.TryGetValue(type, out count);
            return count;
        }

        public int GetSkillHitTargetPerHitCountByType(SkillType type)
        {
            int count;
            m_skillHitTargetPerHitCounter.TryGetValue(type, out count);
            return count;
        }

        /// <summary>
        /// Revive clears Death, restores collision and runs a collision check on the mover. It
        /// leaves HP and all other states untouched.
        /// </summary>
        public void Revive()
        {
            if (!IsDead)
            {
                return;
            }

            IgnoreCollision = false;
            m_move.CheckCollision();
            m_state.RemoveState(UnitStateKey.Death);
            Messenger<long>.Broadcast(1125, ID);
        }

        public virtual void OnHpChange(int value, AmountInfo info)
        {
        }

        /// <summary>
        /// The stun interrupts with isSelf false, which also clears the follow-up queue. RemoveStun
        /// does not resume anything.
        /// </summary>
        public void SetStun()
        {
            m_state.SetState(UnitStateKey.Stun);
            InterruptSkill(false);
        }

        public void RemoveStun()
        {
            m_state.RemoveState(UnitStateKey.Stun);
        }

        /// <summary>
        /// Resets CoolTime on every skill, including disabled and passive ones.
        /// </summary>
        public void ClearAllSkillCD()
        {
            foreach (KeyValuePair<int, UnitSkill> pair in m_skillDict)
            {
                pair.Value.CoolTime = 0;
            }
        }

        /// <summary>
        /// In FightChallengeRep fights, adds the challenge's current buff on entry when its sn is
        /// nonzero.
        /// </summary>
        protected override void OnEnterStage()
        {
            base.OnEnterStage();
            if (BattleLogicModule.Instance.FightType == msg.EFight.FightChallengeRep)
            {
                int buffSn = ChallengeModel.Instance.CurRepBuffSn;
                if (buffSn != 0)
                {
                    UnitBuffProxy.AddBuff(this, buffSn);
                }
            }
        }

        public UnitProperty Prop
        {
            get
            {
                return m_property;
            }
        }

        /// <summary>
        /// Read from the Death flag, not from HP. Die sets the flag only when HP is at 0 or below.
        /// </summary>
        public bool IsDead
        {
            get
            {
                return m_state.HasState(UnitStateKey.Death);
            }
        }

        public bool IsMoving
        {
            get
            {
                return m_state.HasState(UnitStateKey.Move);
            }
        }

        public int MoveSpeed
        {
            get
            {
                return m_property.GetProp("MoveSpeed");
            }
        }

        public Dictionary<int, UnitBuff> Buffs
        {
            get
            {
                return m_buffDict;
            }
        }

        public UnitState State
        {
            get
            {
                return m_state;
            }
        }

        public UnitStatusInfo StatusInfo
        {
            get
            {
                return m_statusInfo;
            }
        }

        public SkillStatisticsInfo SkillStatistics
        {
            get
            {
                return m_skillStatisticsInfo;
            }
        }

        public UnitObject Master
        {
            get
            {
                return m_master;
            }
            set
            {
                m_master = value;
            }
        }

        public List<UnitObject> HenchmenList
        {
            get
            {
                return m_henchmanList;
            }
        }

        public List<BloodBall> BloodBallList
        {
            get
            {
                return m_bloodBallList;
            }
        }

        /// <summary>
        /// Always true in this class. Subclasses may override it.
        /// </summary>
        public virtual bool IsActive
        {
            get
            {
                return true;
            }
        }

        public UnitSkill CurSkill
        {
            get
            {
                return m_curSkill;
            }
        }

        public UnitTalent Talent
        {
            get
            {
                return m_talent;
            }
        }

        /// <summary>
        /// Defaults to false, so a dead unit leaves the stage once m_waitLeaveTime runs out unless
        /// this is set.
        /// </summary>
        public bool CanRevive { get; set; }

        /// <summary>
        /// A struct, so SkillStatistics returns a copy. Changing fields on that copy does not
        /// change the unit's counts.
        /// </summary>
        public struct SkillStatisticsInfo
        {
            public int useSkillCount;
            public int hitCount;
            public int killEnemyCount;
        }

        /// <summary>
        /// One entry per spasticity level. leftTime is reduced by deltaTime each Update, and the
        /// entry is removed at 0 or below.
        /// </summary>
        protected class SpasticityInfo
        {
            public int level;
            public int leftTime;
        }
    }
}
