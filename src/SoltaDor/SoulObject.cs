/*
 * A collectible that holds an amount of god energy for a target unit. It ignores collisions, stays
 * put for soulStayTime, and then waits until it is within soulGetRange of the target's mid-height
 * point. From then on it flies toward that point until it arrives, adds its energy to the target
 * and leaves the stage. Init must be called after construction to give it an ID and a target.
 */
using DG.Tweening;

namespace SoltaDor
{
    public class SoulObject : WorldObject
    {        
        private int m_godEnergy;
        private UnitObject m_target;
        private int m_waitTime;
        private bool m_startFly;

        public SoulObject()
        {
            m_type = BattleObjectType.Soul;
            this.IgnoreCollision = true;
            m_waitTime = GlobalParamConfig.soulStayTime;
        }

        public void Init(int godEnergy, UnitObject target)
        {
            this.ApplyObjectId();
            
            m_godEnergy = godEnergy;
            m_target = target;
        }

        public override void Update(int deltaTime)
        {
            base.Update(deltaTime);
            
            // A missing target makes the soul leave without granting energy.
            if (m_target == null)
            {
                this.LeaveStage();
                return;
            }

            if (m_waitTime > 0)
            {
                m_waitTime -= deltaTime;
                // On the tick the wait runs out, the range check happens at once.
                if (m_waitTime > 0)
                {
                    return;
                }
            }

            var pos = m_target.transform.Position;
            pos.y += m_target.Height * 0.5;

            var selfPos = transform.Position;
            var delta = pos - selfPos;
            var len = delta.magnitude;
            // Once flight has started it continues even if the target moves out of range.
            if (m_startFly || len <= GlobalParamConfig.soulGetRange)
            {
                if (!m_startFly)
                {
                    m_startFly = true;
                }

                delta /= len;
                // The speed is per second: deltaTime is scaled by 1/1000, so a speed of 10 over a
                // 100 step moves 1 unit.
                var distance = selfPos + delta * GlobalParamConfig.soulFlySpeed * deltaTime / 1000;
                // Arrival means this step reaches or passes the target on both x and z, with
                // height ignored; for example, x going from 0 to 1.2 with the target at 1 counts
                // as passed.
                if ((selfPos.x <= pos.x && distance.x >= pos.x) ||
                    (selfPos.x >= pos.x && distance.x <= pos.x))
                {
                    if ((selfPos.z <= pos.z && distance.z >= pos.z) ||
                        (selfPos.z >= pos.z && distance.z <= pos.z))
                    {
                        OnFinish();
                        return;
                    }
                }

                transform.Position = distance;
            }
        }

        private void OnFinish()
        {
            UnitPropertyProxy.AddGodEnergy(m_target, m_godEnergy);
            this.LeaveStage();
        }
    }
}
