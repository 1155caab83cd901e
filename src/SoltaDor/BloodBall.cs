/*
 * Keeps a group of timed balls for the caster of a skill, with each ball holding its own copy of
 * the configured buffs on that caster. AddNum creates balls and applies their buffs. Shoot only
 * marks every ball for firing, and Update does the actual work. Each tick Update counts down the
 * unmarked balls, fires the marked ones one shootInterval apart and removes the buffs of any ball
 * that ends. When the ball count changes it broadcasts BLOOD_BALL_NUM_CHANGE with the caster's ID.
 * When no balls are left it asks the caster to remove this object.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class BloodBall
    {
        private class SingleBall
        {
            public int m_leftTime;
            public bool m_prepareShoot;
            public List<UnitBuff> m_buffs = new List<UnitBuff>();
        }

        /// <summary>
        /// Source of the caster, the skill's sn and the owner passed when adding and removing
        /// buffs.
        /// </summary>
        private UnitSkill m_skill;
        private ConfSkillBloodBall m_cfgBloodBall;
        /// <summary>
        /// Stays null when the config has no shootHit or no matching hit config is found; balls are
        /// then still used up by shooting, but nothing is executed.
        /// </summary>
        private UnitSkillHit m_shootHit;
        private SkillParam m_skillParam;

        private List<SingleBall> m_balls = new List<SingleBall>();
        /// <summary>
        /// Countdown in the same units as deltaTime; at zero or below the next marked ball may
        /// fire.
        /// </summary>
        private int m_shootTime;

        public BloodBall(UnitSkill skill, ConfSkillBloodBall cfgBloodBall, int createNum)
        {
            m_skill = skill;
            m_cfgBloodBall = cfgBloodBall;

            if(cfgBloodBall.shootHit != 0)
            {
                var cfg_hit = ConfSkillHit.Get(skill.CfgSkill.sn, cfgBloodBall.shootHit);
                if(cfg_hit != null)
                {
                    m_shootHit = new UnitSkillHit(skill, cfg_hit);
                }
            }
            m_skillParam = new SkillParam();
            m_skillParam.createObj = skill.Caster;
            m_skillParam.resetTarget = true;

            // The first balls are created without the count-change broadcast.
            AddNum(createNum, false);
        }

        public bool IsSame(int sn)
        {
            return m_cfgBloodBall != null &&
                m_cfgBloodBall.sn == sn;
        }

        /// <summary>
        /// Each new ball starts with the full totalTime and applies every buff in the config; buffs
        /// for which AddBuff returns null are not kept, so they are never removed later. A num of
        /// zero or less adds nothing but still broadcasts when asked.
        /// </summary>
        public void AddNum(int num, bool broadcast = true)
        {
            for (int i = 0; i < num; i++)
            {
                var ball = new SingleBall()
                {
                    m_leftTime = m_cfgBloodBall.totalTime,
                };
                
                // A config with no buffs yields balls that only count time.
                for (int j = 0; j < m_cfgBloodBall.buffs.Length; j++)
                {
                    var buff = UnitBuffProxy.AddBuff(m_skill.Caster, m_skill.Caster, m_skill, 
                        null, m_skill.CfgSkill.sn, m_cfgBloodBall.buffs[j]);
                    if(buff != null)
                    {
                        ball.m_buffs.Add(buff);
                    }
                }

                m_balls.Add(ball);
            }

            if (broadcast)
            {
                Messenger<long, BloodBall>.Broadcast(MessengerEvent.BLOOD_BALL_NUM_CHANGE, m_skill.Caster.ID, this);
            }
        }

        public void Shoot()
        {
            for(int i = 0; i < m_balls.Count; i++)
            {
                m_balls[i].m_prepareShoot = true;
            }
        }

        public void Update(int deltaTime)
        {
            if (m_balls.Count == 0)
                return;

            if (m_shootTime > 0)
            {
                m_shootTime -= deltaTime;
            }

            var preCount = m_balls.Count;
            // Iterates backwards so that RemoveAt does not shift balls that have not been visited
            // yet.
            for(var i = preCount - 1; i >= 0; i--)
            {
                var ball = m_balls[i];
                if (ball.m_prepareShoot)
                {
                    // Leftover time carries over: with shootInterval 500, a countdown of 80 ticked
                    // by 100 gives -20, so one ball fires and the countdown becomes 480. A marked
                    // ball no longer loses lifetime while it waits.
                    if(m_shootTime <= 0)
                    {
                        this.ShootSingleBall(ball);
                        this.RemoveSingleBallEffect(ball);
                        m_balls.RemoveAt(i);
                        m_shootTime += m_cfgBloodBall.shootInterval;
                    }
                }
                else
                {
                    ball.m_leftTime -= deltaTime;
                    if(ball.m_leftTime <= 0)
                    {
                        this.RemoveSingleBallEffect(ball);
                        m_balls.RemoveAt(i);
                    }
                }
            }

            // An empty group is removed from the caster without a broadcast; otherwise listeners
            // hear only about real changes.
            if(m_balls.Count == 0)
            {
                m_skill.Caster.RemoveBloodBall(this);
            }
            else if(m_balls.Count != preCount)
            {
                Messenger<long, BloodBall>.Broadcast(MessengerEvent.BLOOD_BALL_NUM_CHANGE, m_skill.Caster.ID, this);
            }
        }

        private void ShootSingleBall(SingleBall ball)
        {
            if(m_shootHit != null)
            {
                // The hit is aimed from the caster's current position and facing at the moment of
                // firing.
                m_skillParam.tarPos = m_skill.Caster.transform.Position;
                m_skillParam.tarDir = m_skill.Caster.transform.Forward;
                m_shootHit.Execute(m_skillParam);
            }
        }

        private void RemoveSingleBallEffect(SingleBall ball)
        {
            var buffs = ball.m_buffs;
            for(int i = 0; i < buffs.Count; i++)
            {
                UnitBuffProxy.RemoveBuff(m_skill.Caster, buffs[i]);
            }
        } 

        public ConfSkillBloodBall Cfg
        {
            get { return m_cfgBloodBall; }
        }

        public int Num
        {
            get { return m_balls.Count; }
        }
    }
}
