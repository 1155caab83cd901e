/*
 * Moves the agent's unit after a target unit until it is within m_keepDistance, or, with
 * m_backOff, until it sits between that distance and 200 beyond it. On each update CheckDistance
 * refreshes the target position and decides arrival, and OnUpdate reissues Move while the unit has
 * not arrived. On arrival OnFinish stops the unit, turns it toward the target and ends with
 * success.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace SoltaDor
{
    [Category("Battle")]
    [Description("移动到目标单位")]
    public class MoveToTargetUnit : ActionTask<AIOwner>
    {
        public BBParameter<UnitObject> m_target;
        public BBParameter<int> m_keepDistance;
        public bool m_backOff;

        private MnVector3 m_moveTargetPos;
        private MnVector3 m_preMoveTargetPos;
        private int m_redirectTime;

        private const int BACK_OFF_RANGE = 200;
        private const int REDIRECT_INTERVAL = 1000;

        protected override string info
        {
            get
            {
                return "移动到目标单位";
            }
        }

        protected override void OnExecute()
        {
            base.OnExecute();

            if(agent.m_unitObj == null || m_target.value == null)
            {
                EndAction(false);
                return;
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            if(!CheckDistance())
            {
                // && binds tighter than ||, so an idle unit is always sent again, while a moving
                // one is redirected only after 1000 accumulated time and only if the target moved.
                if(!agent.m_unitObj.IsMoving || m_redirectTime >= REDIRECT_INTERVAL && m_moveTargetPos != m_preMoveTargetPos)
                {
                    m_redirectTime = 0;
                    agent.m_unitObj.Move(m_moveTargetPos);
                }
                else
                {
                    m_redirectTime += StageObject.Instance.DeltaTime;
                }
            }
            else
            {
                OnFinish(true);
            }
        }

        /// <summary>
        /// 检查是否已达到目标距离，若已达到则停止单位移动并返回true
        /// </summary>
        private bool CheckDistance()
        {
            MnVector3 curPos = agent.m_unitObj.transform.Position;
            // Shifting the previous target position here lets OnUpdate tell whether the target has
            // moved since the last update.
            m_preMoveTargetPos = m_moveTargetPos;
            m_moveTargetPos = m_target.value.transform.Position;
            MnVector3 delta = curPos - m_moveTargetPos;
            MnDouble curDist = delta.magnitude;
            MnDouble dist = m_backOff ? m_keepDistance.value + BACK_OFF_RANGE : m_keepDistance.value;

            if(curDist <= dist)
            {
                // With m_backOff, a unit closer than m_keepDistance is sent outward: for a keep
                // distance of 300, a unit 200 from the target gets a point 500 from the target on
                // its own side, and it counts as arrived once it is between 300 and 500.
                if(m_backOff && curDist < m_keepDistance.value)
                {
                    MnVector3 dir = (curPos - m_moveTargetPos).normalized;
                    m_moveTargetPos += dir * (m_keepDistance.value + BACK_OFF_RANGE);

                    return false;
                }

                return true;
            }

            return false;
        }

        private void OnFinish(bool isEnd = true)
        {
            if(agent.m_unitObj.IsMoving)
            {
                agent.m_unitObj.StopMove();
                agent.m_unitObj.transform.SetFaceTarget(m_moveTargetPos, true);
            }
            EndAction(isEnd);
        }
    }
}
