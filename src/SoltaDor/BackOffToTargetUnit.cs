/*
 * Keeps the agent's unit away from a blackboard target until REDIRECT_INTERVAL of
 * StageObject.DeltaTime has accumulated, then stops it and ends with success. OnExecute resets the
 * timer and fails at once when the unit or target is missing. Each update, CheckDistance
 * recomputes a destination from the two positions, and OnUpdate issues Move only when the unit is
 * idle or that destination changed.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace SoltaDor
{
    [Category("Battle")]
    [Description("逃跑哇")]
    public class BackOffToTargetUnit : ActionTask<AIOwner>
    {
        public BBParameter<UnitObject> m_target; // 远离该目标逃跑
        public BBParameter<int> m_keepDistance;      // 远离目标N米
        const int BACK_OFF_RANGE = 200;
        //具体逃跑位置由【保持距离+BACK_OFF_RANGE】计算得出
        const int REDIRECT_INTERVAL = 1000;   //逃跑方向刷新时间间隔
        MnVector3 m_moveTargetPos;
        MnVector3 m_preMoveTargetPos;
        /// <summary>
        /// OnExecute resets this to zero. Once it reaches REDIRECT_INTERVAL, the next update
        /// finishes the action instead of moving.
        /// </summary>
        int m_redirectTime;                  //从上次选择逃跑方向开始到现在的时间差

        protected override string info
        {
            get { return "逃跑哇"; }
        }

        protected override void OnExecute()
        {
            base.OnExecute();

            // 开始逃跑时强制刷新一次逃跑方向
            m_redirectTime = 0;

            if (this.agent.m_unitObj == null || m_target.value == null)   // 没有目标直接结束
            {
                EndAction(false);
                return;
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // 逃跑完毕
            if (m_redirectTime >= REDIRECT_INTERVAL)
            {
                OnFinish();
                return;
            }

            // 逃跑方向刷新计时
            m_redirectTime += StageObject.Instance.DeltaTime;

            // 计算方向是否合适刷新计时
            if (!CheckDistance())
            {
                //执行移动操作...
                if (!agent.m_unitObj.IsMoving || m_moveTargetPos != m_preMoveTargetPos)
                {
                    // m_preMoveTargetPos holds the destination from the previous update, so Move
                    // is not reissued every tick while the unit is already heading to the same
                    // point.
                    agent.m_unitObj.Move(m_moveTargetPos, true);
                }
            }
        }

        // 逃跑距离检测
        private bool CheckDistance()
        {
            var selfPos = agent.m_unitObj.transform.Position;

            m_preMoveTargetPos = m_moveTargetPos;
            m_moveTargetPos = m_target.value.transform.Position;

            MnVector3 dir = selfPos - m_moveTargetPos;
            var dis = dir.magnitude;
            // Inside the band from keep to keep+BACK_OFF_RANGE, the method returns true and
            // OnUpdate issues no new Move.
            if (dis <= (m_keepDistance.value + BACK_OFF_RANGE))
            {
                //未到安全距离...
                if (dis < m_keepDistance.value)
                {
                    //未达到保持距离...
                    var realDir = (selfPos - m_moveTargetPos).normalized;
                    // Projects a point keep+BACK_OFF_RANGE from the target, along the
                    // target-to-self direction. For example, with keep 300, the target at the
                    // origin and the unit at (100,0,0), the distance 100 is under 300, so the
                    // destination becomes (500,0,0).
                    m_moveTargetPos = m_moveTargetPos + realDir * (m_keepDistance.value + BACK_OFF_RANGE);
                    return false;
                }
                else
                {
                    //直接停在原地...
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        void OnFinish()
        {
            // The unit is stopped and turned only if it is still moving; either way the action
            // succeeds.
            if (this.agent.m_unitObj.IsMoving)
            {
                this.agent.m_unitObj.StopMove();
                this.agent.m_unitObj.transform.SetFaceTarget(m_moveTargetPos, true);
            }
            EndAction(true);
        }
    }
}
