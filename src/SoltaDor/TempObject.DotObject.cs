/*
 * Runs a periodic skill effect. Init sets the life time, schedules the first tick at delayTime,
 * builds the hit and broadcasts DotStart. Each Update fires the hit for every interval passed,
 * optionally stripping this hit's buffs from units no longer caught, and leaving the stage clears
 * the remembered targets.
 */
namespace SoltaDor
{
    using scg = global::System.Collections.Generic;
    using XLua;
    using System.Collections.Generic;


    public class DotObject : TempObject
    {
        private UnitSkill m_skill;
        private ConfSkillDot m_cfgDot;
        private int m_nextTriggerTime;
        private UnitSkillHit m_skillHit;
        private SkillParam m_skillParam;
        /// <summary>
        /// Units caught by the previous tick, kept only when isRemoveBuff is set.
        /// </summary>
        private List<UnitObject> m_oldTargetList;

        public DotObject()
        {
            m_type = BattleObjectType.Dot;
            IgnoreCollision = true;
        }

        public void Init(UnitSkill skill, ConfSkillDot cfgDot)
        {
            ApplyObjectId();

            m_skill = skill;
            m_cfgDot = cfgDot;
            SetModelSn(cfgDot.modelSn);
            m_lifeTime = cfgDot.totalTime;
            // The first tick falls at delayTime on the m_curTime scale rather than at 0.
            m_nextTriggerTime = cfgDot.delayTime;
            // Position and facing are read at Init and not refreshed before later ticks.
            m_skillParam = new SkillParam
            {
                tarPos = transform.Position,
                tarDir = transform.Forward,
                createObj = this,
            };

            if (cfgDot.hit != 0)
            {
                ConfSkillHit cfgHit = ConfSkillHit.Get(skill.CfgSkill.sn, cfgDot.hit);
                if (cfgHit != null)
                {
                    m_skillHit = new UnitSkillHit(skill, cfgHit);
                    Messenger<long, UnitSkill, UnitSkillHit, SkillParam>.Broadcast((int)MWEventID.DotStart, m_skill.Caster.ID, m_skill, m_skillHit, m_skillParam);
                }
            }
        }

        public ConfSkillDot CfgDot
        {
            get
            {
                return m_cfgDot;
            }
        }

        public override void Update(int deltaTime)
        {
            base.Update(deltaTime);
            if (!m_inWorld)
            {
                return;
            }

            // Catches up on every tick passed: delay 0, interval 500 and m_curTime 1200 fire at 0,
            // 500 and 1000 and leave the next at 1500.
            while (m_curTime >= m_nextTriggerTime)
            {
                m_nextTriggerTime += m_cfgDot.interval;
                TriggerDot();
                // With interval 0 the tick time never moves, so the break limits it to one tick
                // per Update, which then fires every frame after the delay.
                if (m_cfgDot.interval == 0)
                {
                    break;
                }
            }
        }

        private void TriggerDot()
        {
            List<UnitObject> targetList;
            if (m_skillHit != null)
            {
                m_skillHit.Execute(m_skillParam, out targetList);

                // Units hit on the previous tick but missing from this one lose this hit's buffs;
                // a null targetList counts as nobody hit.
                if (m_cfgDot.isRemoveBuff)
                {
                    if (m_oldTargetList != null && m_oldTargetList.Count > 0)
                    {
                        foreach (UnitObject target in m_oldTargetList)
                        {
                            if (targetList == null
                                || !targetList.Contains(target))
                            {
                                UnitBuffProxy.RemoveBuffs(target, m_skillHit);
                            }
                        }
                    }
                    // The current list becomes the base of comparison for the next tick.
                    m_oldTargetList = targetList;
                }
            }
        }

        public UnitSkill Skill
        {
            get
            {
                return m_skill;
            }
        }

        protected override void OnLeaveStage()
        {
            base.OnLeaveStage();
            // Dropping the list ends the comparison, so no stale units carry into later ticks.
            m_oldTargetList = null;
        }
    }

}
