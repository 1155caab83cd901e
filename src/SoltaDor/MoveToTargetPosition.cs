/*
 * Walks the agent's unit to a blackboard position and succeeds once it is within m_keepDistance.
 * It fails when there is no unit, when the move request is refused, or when the unit stops before
 * arriving. OnExecute succeeds at once if the unit is already close enough, and OnUpdate then
 * checks the unit on each update.
 */
using ParadoxNotion.Design;
using NodeCanvas.Framework;
using UnityEngine;

namespace SoltaDor
{
    [Category("Battle")]
    [Description("移动到目标位置")]
    public class MoveToTargetPosition : ActionTask<AIOwner>
    {
        public BBParameter<MnVector3> m_target;
        public float m_keepDistance = 100f;

        protected override string info
        {
            get
            {
                return "移动到目标位置";
            }
        }

        protected override void OnExecute()
        {
            base.OnExecute();

            if(agent.m_unitObj == null)
            {
                EndAction(false);
                return;
            }

            MnVector3 deltaPos = agent.m_unitObj.transform.Position - m_target.value;
            // Squared distances are compared, so a keep distance of 100 means a squared gap under
            // 10000.
            if(deltaPos.sqrMagnitude < m_keepDistance * m_keepDistance)
            {
                EndAction(true);
                return;
            }

            if(!agent.m_unitObj.Move(m_target.value))
            {
                EndAction(false);
                return;
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // A unit that has stopped outside the keep distance has not arrived, so the action
            // fails.
            if(!agent.m_unitObj.IsMoving)
            {
                EndAction(false);
            }
            else
            {
                MnVector3 deltaPos = agent.m_unitObj.transform.Position - m_target.value;
                if(deltaPos.sqrMagnitude < m_keepDistance * m_keepDistance)
                {
                    agent.m_unitObj.StopMove();
                    EndAction(true);
                    return;
                }
            }
        }
    }
}
