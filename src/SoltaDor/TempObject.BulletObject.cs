/*
 * Simulates a skill bullet from spawn to removal. Init reads the bullet config, builds the direct,
 * bomb and periodic hits, and places the bullet at the creating object's position plus an optional
 * offset. InitPathParams then derives life time, speed and acceleration from that config. Each
 * Update scales time by the caster's BulletSpeed property, fires periodic hits and waits out any
 * bounce pause. It then moves the bullet by its type (fixed path, tracing a target, or snapping to
 * a target for lightning chains) and resolves collisions, which decide bounces, piercing or
 * removal. On leaving the stage the bomb hits run once and a leave event is broadcast.
 */
namespace SoltaDor
{
    using scg = global::System.Collections.Generic;
    using XLua;
    using System.Collections.Generic;


    public class BulletObject : TempObject
    {
        private UnitSkill m_skill;
        private ConfSkillBullet m_cfgBullet;
        private UnitSkillHit m_skillHit;
        private UnitSkillHit m_autoHit;
        private List<UnitSkillHit> m_bombHitList = new List<UnitSkillHit>();
        private SkillParam m_skillParam;
        private MnDouble m_speedForward;
        private MnDouble m_acceForward;
        private MnDouble m_speedUp;
        private MnDouble m_acceUp;
        private MnDouble m_speedRight;
        private MnDouble m_acceRight;
        /// <summary>
        /// Milliseconds flown on the current leg; a fixed-path bounce resets it to 0.
        /// </summary>
        private int m_flyTime;
        private MnVector3 m_originPos;
        private UnitObject m_tarUnitObj;
        private List<UnitObject> m_hitList = new List<UnitObject>();
        /// <summary>
        /// Units a fixed-path bullet can still pass through before a hit removes it.
        /// </summary>
        private int m_transpierceNum;
        /// <summary>
        /// Remaining bounces; a bounce attempt uses one up even when no new target is found.
        /// </summary>
        private int m_elasticNum;
        /// <summary>
        /// Pause after a bounce before the bullet moves or hits again, counted down in Update.
        /// </summary>
        private int m_elasticWaitTime;
        /// <summary>
        /// Time, on the m_curTime scale, at which the next auto hit fires.
        /// </summary>
        private int m_nextTriggerTime;
        private MnVector3 m_moveForward;
        private MnVector3 m_moveRight;
        private bool m_needChangeForwardInTraceMode;

        public BulletObject()
        {
            m_type = BattleObjectType.Bullet;
            IgnoreCollision = true;
        }

        /// <summary>
        /// Must run before the first Update, since it sets every field that Update and
        /// UpdateTransform read. tarUnitObj may be null, dir sets both the facing and the
        /// fixed-path direction, and tarPos is only used to size arcing paths in InitPathParams.
        /// </summary>
        public void Init(UnitSkill skill, ConfSkillBullet cfgBullet, WorldObject createObj, UnitObject tarUnitObj, MnVector3 dir, MnVector3 tarPos)
        {
            ApplyObjectId();
            m_skill = skill;
            m_cfgBullet = cfgBullet;
            SetModelSn(cfgBullet.modelSn);

            m_elasticNum = cfgBullet.elasticNum;
            m_nextTriggerTime = cfgBullet.autoIntervalTime;
            // Each hit id is looked up under the skill's sn; a zero id or a missing config leaves
            // that hit null, and null hits are skipped where they would be used.
            if (cfgBullet.hit != 0)
            {
                ConfSkillHit cfgHit = ConfSkillHit.Get(skill.CfgSkill.sn, cfgBullet.hit);
                if (cfgHit != null)
                {
                    m_skillHit = new UnitSkillHit(skill, cfgHit);
                }
            }
            // Bomb hits keep config order and all run in OnLeaveStage; ids without a config are
            // dropped.
            if (cfgBullet.bombHit.Length != 0)
            {
                foreach (int bombHit in cfgBullet.bombHit)
                {
                    ConfSkillHit cfgHit = ConfSkillHit.Get(skill.CfgSkill.sn, bombHit);
                    if (cfgHit != null)
                    {
                        m_bombHitList.Add(new UnitSkillHit(skill, cfgHit));
                    }
                }
            }
            // The auto hit is fired from Update every autoIntervalTime, with the first one due one
            // interval in, as m_nextTriggerTime was set above.
            if (cfgBullet.autoHit != 0)
            {
                ConfSkillHit cfgHit = ConfSkillHit.Get(skill.CfgSkill.sn, cfgBullet.autoHit);
                if (cfgHit != null)
                {
                    m_autoHit = new UnitSkillHit(skill, cfgHit);
                }
            }

            m_originPos = createObj.transform.Position;
            // The offset is applied only when exactly three values are given, read as right, up
            // and forward distances in the creator's frame; e.g. {0, 50, 100} lifts the spawn 50
            // and moves it 100 along the creator's facing before the sum is rounded.
            if (cfgBullet.birthOffset.Length == 3)
            {
                MnVector3 forward = createObj.transform.Forward;
                forward.Normalize();
                MnVector3 up = new MnVector3(0, 1, 0);
                MnVector3 right = MnVector3.Cross(up, forward);
                right *= cfgBullet.birthOffset[0];
                up *= cfgBullet.birthOffset[1];
                forward *= cfgBullet.birthOffset[2];
                m_originPos += right + up + forward;
                m_originPos.Round(2);
            }
            transform.Position = m_originPos;
            transform.SetForward(dir, false);

            // The fixed-path move axis and its side axis are set once here and replaced only by a
            // fixed-path bounce.
            m_moveForward = dir.normalized;
            m_moveRight = MnVector3.Cross(m_moveForward, new MnVector3(0, 1, 0));

            // Must follow the origin assignment, because the arc distance is measured from
            // m_originPos.
            InitPathParams(tarPos);

            BulletType bulletType = (BulletType)cfgBullet.type;
            // param[0] means the pierce count for fixed paths and a face-the-target flag (1) for
            // tracing bullets; other types ignore param.
            switch (bulletType)
            {
                case BulletType.FixedTrajectory:
                    if (cfgBullet.param.Length > 0)
                    {
                        m_transpierceNum = cfgBullet.param[0];
                    }
                    break;
                case BulletType.Trace:
                    if (cfgBullet.param.Length > 0)
                    {
                        m_needChangeForwardInTraceMode = cfgBullet.param[0] == 1;
                    }
                    break;
            }

            m_tarUnitObj = tarUnitObj;
            // One SkillParam is shared by every hit of this bullet and overwritten with the
            // current position, facing and target before each Execute.
            m_skillParam = new SkillParam
            {
                createObj = this,
            };
        }

        /// <summary>
        /// Derives m_lifeTime, forward speed and acceleration, and the optional up and sideways
        /// arcs, so the positions UpdateTransform computes reach the intended distance when the
        /// life time ends. Whichever of distance and total time is missing is solved from the other
        /// with d = v t + a t² / 2.
        /// </summary>
        private void InitPathParams(MnVector3 tarPos)
        {
            MnDouble distance = m_cfgBullet.distance;
            bool useHeight = false;
            bool useWidth = false;
            // Only config type 1 can arc; with a nonzero height or width the path length becomes
            // the flat distance to tarPos, truncated to int and floored at minRange, e.g. 7.8 with
            // minRange 5 gives 7, while 3.2 gives 5.
            if (m_cfgBullet.type == 1)
            {
                if (m_cfgBullet.height != 0)
                {
                    useHeight = true;
                }
                if (m_cfgBullet.width != 0)
                {
                    useWidth = true;
                }
                if (useHeight || useWidth)
                {
                    MnVector3 diff = tarPos - m_originPos;
                    diff.y = 0;
                    distance = (MnDouble)System.Math.Max((int)(double)diff.magnitude, m_cfgBullet.minRange);
                }
            }

            if (m_cfgBullet.totalTime > 0)
            {
                m_lifeTime = m_cfgBullet.totalTime;
                MnDouble lifeTimeSec = (MnDouble)(m_lifeTime * 0.001);
                if (distance > 0)
                {
                    if (m_cfgBullet.speed > 0)
                    {
                        m_speedForward = m_cfgBullet.speed;
                        // Speed is fixed, so acceleration is solved to reach the distance exactly
                        // at life end: distance 10, speed 5 and 1 s give acceleration 10.
                        m_acceForward = 2 * (distance - m_speedForward * lifeTimeSec) / (lifeTimeSec * lifeTimeSec);
                    }
                    else
                    {
                        m_acceForward = m_cfgBullet.speedAdd;
                        // Without a positive speed the config acceleration is kept and the start
                        // speed solved: distance 10, acceleration 4 and 2 s give speed 1, since 2
                        // + 8 = 10.
                        m_speedForward = (distance - 0.5f * m_acceForward * lifeTimeSec * lifeTimeSec) / lifeTimeSec;
                    }
                }
                else
                {
                    m_speedForward = m_cfgBullet.speed;
                    m_acceForward = m_cfgBullet.speedAdd;
                    distance = m_speedForward * lifeTimeSec + 0.5f * m_acceForward * lifeTimeSec * lifeTimeSec;
                }
            }
            else
            {
                // Without totalTime the life time becomes the time needed to cover the distance.
                m_speedForward = m_cfgBullet.speed;
                m_acceForward = m_cfgBullet.speedAdd;
                if (m_acceForward != 0)
                {
                    MnDouble a = 0.5f * m_acceForward;
                    MnDouble b = m_speedForward;
                    MnDouble c = -1 * distance;
                    // Solves a t²/2 + v t − distance = 0 and keeps the smaller positive root;
                    // acceleration 2, speed 1, distance 2 give roots 1 and −2, so 1000 ms. With no
                    // positive root t stays 0, and a negative discriminant leaves m_lifeTime
                    // unchanged here.
                    MnDouble delta = b * b - 4 * a * c;
                    if (delta >= 0)
                    {
                        MnDouble deltaSqrt = (MnDouble)System.Math.Sqrt((double)delta);
                        MnDouble t1 = (-1 * b + deltaSqrt) / (2 * a);
                        MnDouble t2 = (-1 * b - deltaSqrt) / (2 * a);
                        MnDouble t = 0;
                        if (t1 > 0)
                        {
                            t = t1;
                        }
                        if (t2 > 0)
                        {
                            t = (MnDouble)System.Math.Min((double)t, (double)t2);
                        }
                        m_lifeTime = (int)(double)(t * 1000);
                    }
                }
                else if (m_speedForward != 0)
                {
                    // Constant speed: distance 10 at speed 5 gives 2000 ms.
                    m_lifeTime = (int)(double)(distance / m_speedForward * 1000);
                }
            }

            // Arc terms are skipped when the life time is 0, which also avoids dividing by it.
            if (m_lifeTime != 0)
            {
                if (useHeight)
                {
                    // Start speed 4H/T and acceleration −2·speed/T (T in seconds) make the offset
                    // peak at exactly H at half the life time and return to 0 at its end; H 100
                    // and 1000 ms give 400 and −800, and 200 − 100 = 100 at 0.5 s.
                    m_speedUp = 2 * m_cfgBullet.height * 2 * 1000 / m_lifeTime;
                    m_acceUp = -(double)m_speedUp * 2d * 1000d / m_lifeTime;
                }
                if (useWidth)
                {
                    // The sideways offset has the same shape, bowing out by width along
                    // m_moveRight and returning to the straight line at the end.
                    m_speedRight = 2 * m_cfgBullet.width * 2 * 1000 / m_lifeTime;
                    m_acceRight = -(double)m_speedRight * 2d * 1000d / m_lifeTime;
                }
            }
        }

        public ConfSkillBullet CfgBullet
        {
            get
            {
                return m_cfgBullet;
            }
        }

        public override void Update(int deltaTime)
        {
            if (m_skill != null)
            {
                // BulletSpeed adds to elapsed time in ten-thousandths, so 5000 turns 20 ms into 30
                // ms; the scaled value also goes to base.Update and to the bounce pause countdown.
                deltaTime = (int)(double)((MnDouble)deltaTime * ((MnDouble)1 + (MnDouble)m_skill.Caster.Prop.GetProp("BulletSpeed") / (MnDouble)10000));
            }
            base.Update(deltaTime);
            // Stops here once the base update has taken the bullet out of the world.
            if (!m_inWorld)
            {
                return;
            }

            if (m_cfgBullet.autoIntervalTime > 0)
            {
                // The loop catches up on every interval passed in one frame: interval 100,
                // m_curTime 250 and next 100 fire twice and leave next at 300.
                while (m_curTime >= m_nextTriggerTime)
                {
                    m_nextTriggerTime += m_cfgBullet.autoIntervalTime;
                    TriggerAutoHit();
                }
            }

            // After a bounce, movement and hit checks wait until the pause runs out; time past the
            // end of the pause is not added to movement.
            if (m_elasticWaitTime > 0)
            {
                m_elasticWaitTime -= deltaTime;
                if (m_elasticWaitTime > 0)
                {
                    return;
                }
            }

            // Movement runs before collision, so hits are tested at the new position.
            UpdateTransform(deltaTime);
            UpdateLogic(deltaTime);
        }

        private void UpdateTransform(int deltaTime)
        {
            m_flyTime += deltaTime;
            BulletType bulletType = (BulletType)m_cfgBullet.type;
            switch (bulletType)
            {
                case BulletType.FixedTrajectory:
                    // The fixed path is recomputed from origin and flight time each frame rather
                    // than stepped, so frame size adds no drift; speed 10, no acceleration and
                    // 1500 ms give 15 along m_moveForward.
                    MnDouble flyTimeSec = (MnDouble)(m_flyTime * 0.001);
                    MnDouble distance = m_speedForward * flyTimeSec;
                    if (m_acceForward != 0)
                    {
                        distance += 0.5f * m_acceForward * flyTimeSec * flyTimeSec;
                    }
                    MnVector3 curPosition = m_originPos + m_moveForward * distance;
                    if (m_speedRight != 0)
                    {
                        distance = m_speedRight * flyTimeSec + 0.5f * m_acceRight * flyTimeSec * flyTimeSec;
                        curPosition += m_moveRight * distance;
                    }
                    if (m_speedUp != 0)
                    {
                        MnDouble height = m_speedUp * flyTimeSec + 0.5f * m_acceUp * flyTimeSec * flyTimeSec;
                        curPosition.y += height;
                    }
                    // Facing follows the actual displacement, so arcing bullets tilt along their
                    // curve.
                    transform.SetForward(curPosition - transform.Position, false);
                    transform.Position = curPosition;
                    break;
                // Tracing steps toward the target's mid height by current speed times frame time,
                // the speed growing with acceleration times total flight time. Without a target
                // the bullet does not move, and UpdateLogic removes it when nothing is collided.
                case BulletType.Trace:
                    if (m_tarUnitObj != null)
                    {
                        MnVector3 originPos = transform.Position;
                        MnVector3 tarPos = m_tarUnitObj.transform.Position;
                        tarPos.y += m_tarUnitObj.Height * 0.5f;
                        MnVector3 forward = tarPos - originPos;
                        forward.Normalize();
                        MnDouble speedForward = m_speedForward;
                        if (m_acceForward != 0)
                        {
                            speedForward = speedForward + m_acceForward * m_flyTime * 0.001;
                        }
                        transform.Position = originPos + forward * speedForward * (MnDouble)deltaTime * 0.001;
                        if (m_needChangeForwardInTraceMode)
                        {
                            transform.SetForward(forward, false);
                        }
                    }
                    break;
                // A chain bullet sits on the target's mid height each frame; without a target it
                // is placed attackRange ahead of the origin along its facing.
                case BulletType.LightningChain:
                    if (m_tarUnitObj != null)
                    {
                        MnVector3 tarPos = m_tarUnitObj.transform.Position;
                        tarPos.y += m_tarUnitObj.Height * 0.5f;
                        transform.Position = tarPos;
                    }
                    else
                    {
                        transform.Position = m_originPos + transform.Forward.normalized * m_skill.CfgSkill.attackRange;
                    }
                    break;
            }
        }

        private void UpdateLogic(int deltaTime)
        {
            BulletType bulletType = (BulletType)m_cfgBullet.type;
            // GetTargets may return null; null and an empty list both take the no-hit branch.
            List<UnitObject> targets = GetTargets();
            if (targets != null && targets.Count > 0)
            {
                for (int i = 0; i < targets.Count; i++)
                {
                    UnitObject target = targets[i];
                    // m_hitList lets each unit take the direct hit at most once per bullet and
                    // also keeps it out of bounce targets.
                    if (m_hitList.Contains(target))
                    {
                        continue;
                    }
                    m_hitList.Add(target);

                    if (m_skillHit != null)
                    {
                        m_skillHit.TargetObject = target;
                        m_skillParam.tarPos = transform.Position;
                        m_skillParam.tarDir = transform.Forward;
                        m_skillParam.tarUnitObj = target;
                        m_skillHit.Execute(m_skillParam);
                    }

                    // A fixed-path hit first tries a bounce toward the nearest unhit unit within
                    // elasticRange. Failing that, each hit uses one pierce, and the hit that finds
                    // none left removes the bullet; pierce 2 means the third unit hit ends it.
                    if (bulletType == BulletType.FixedTrajectory)
                    {
                        if (m_elasticNum > 0)
                        {
                            --m_elasticNum;
                            m_elasticWaitTime = m_cfgBullet.elasticWaitTime;
                            m_tarUnitObj = StageHelper.GetNearestUnitObject(this, m_cfgBullet.elasticRange, (SkillFriendType)m_skill.CfgSkill.targetFriend, m_hitList, m_skill);
                            // A bounce that finds no unit still used up one bounce and falls
                            // through to the pierce check.
                            if (m_tarUnitObj != null)
                            {
                                // A found target restarts the fixed path here: new origin, flat
                                // direction toward it, new side axis and flight time 0. The pierce
                                // count is untouched and the remaining targets of this frame are
                                // still processed.
                                m_originPos = transform.Position;
                                MnVector3 forward = m_tarUnitObj.transform.Position - m_originPos;
                                forward.y = 0;
                                transform.SetForward(forward, false);
                                m_moveForward = forward.normalized;
                                m_moveRight = MnVector3.Cross(m_moveForward, new MnVector3(0, 1, 0));
                                m_flyTime = 0;
                                continue;
                            }
                        }
                        if (m_transpierceNum > 0)
                        {
                            --m_transpierceNum;
                        }
                        else
                        {
                            LeaveStage();
                            return;
                        }
                    }
                    else if (bulletType == BulletType.Trace
                        || bulletType == BulletType.LightningChain)
                    {
                        // Tracing and chain bullets end on their first hit unless a bounce finds
                        // an unhit unit, which they then follow through m_tarUnitObj.
                        if (m_elasticNum > 0)
                        {
                            --m_elasticNum;
                            m_elasticWaitTime = m_cfgBullet.elasticWaitTime;
                            m_tarUnitObj = StageHelper.GetNearestUnitObject(this, m_cfgBullet.elasticRange, (SkillFriendType)m_skill.CfgSkill.targetFriend, m_hitList, m_skill);
                            if (m_tarUnitObj != null)
                            {
                                continue;
                            }
                        }
                        LeaveStage();
                        return;
                    }
                }
            }
            else
            {
                // With nothing hit, a tracing or chain bullet ends when its target is gone or
                // dead; fixed-path bullets carry on.
                if (bulletType == BulletType.Trace
                    || bulletType == BulletType.LightningChain)
                {
                    if (m_tarUnitObj == null || m_tarUnitObj.IsDead)
                    {
                        LeaveStage();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Bomb hits run after the base handling, at the final position and with the current
        /// target, which may be null; the leave event carries this bullet's ID.
        /// </summary>
        protected override void OnLeaveStage()
        {
            base.OnLeaveStage();

            if (m_bombHitList.Count > 0)
            {
                foreach (UnitSkillHit hit in m_bombHitList)
                {
                    m_skillParam.tarPos = transform.Position;
                    m_skillParam.tarDir = transform.Forward;
                    m_skillParam.tarUnitObj = m_tarUnitObj;
                    hit.Execute(m_skillParam);
                }
            }

            Messenger<long>.Broadcast((int)MWEventID.BulletLeaveStage, ID);
        }

        private List<UnitObject> GetTargets()
        {
            // Collision is switched on only for this query and back off afterwards, matching the
            // constructor's setting.
            IgnoreCollision = false;
            List<UnitObject> unitObjs = null;
            BulletType bulletType = (BulletType)m_cfgBullet.type;
            // Chain bullets never query collisions, as their only candidate is the current target;
            // other bullets query only when the config allows, filtered by the skill's friend
            // setting.
            if (bulletType == BulletType.LightningChain)
            {
                if (m_tarUnitObj != null)
                {
                    unitObjs = new List<UnitObject>
                    {
                        m_tarUnitObj
                    };
                }
            }
            else
            {
                if (!m_cfgBullet.ignoreCollision)
                {
                    unitObjs = StageHelper.GetCollideUnitObjects(this, (SkillFriendType)m_skill.CfgSkill.targetFriend, true, true);
                }
            }
            IgnoreCollision = true;
            return unitObjs;
        }

        public MnVector3 OriginPosition
        {
            get
            {
                return m_originPos;
            }
        }

        public List<UnitObject> HitList
        {
            get
            {
                return m_hitList;
            }
        }

        /// <summary>
        /// Fires the periodic hit from the current position and facing at the current target;
        /// without an auto hit config only the timer advances.
        /// </summary>
        private void TriggerAutoHit()
        {
            if (m_autoHit != null)
            {
                m_skillParam.tarPos = transform.Position;
                m_skillParam.tarDir = transform.Forward;
                m_skillParam.tarUnitObj = m_tarUnitObj;
                m_autoHit.Execute(m_skillParam);
            }
        }
    }
}
