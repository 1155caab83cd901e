/*
 * Behaviour-tree condition that passes while the blackboard enemy is alive and within m_chaseRange
 * of the unit, with a default range of 10000. A missing unit or enemy is logged as an error and
 * fails the check.
 */
using ParadoxNotion.Design;
using NodeCanvas.Framework;

namespace SoltaDor
{
    [Category("Battle")]
    [Description("检查是否需要追击")]
    public class CheckNeedChase : ConditionTask<AIOwner>
    {
        [BlackboardOnly]
        public BBParameter<UnitObject> m_enemy;
        public BBParameter<int> m_chaseRange = new BBParameter<int>
        {
            value = 10000
        };

        protected override string info
        {
            get
            {
                return "检查是否需要追击";
            }
        }

        protected override bool OnCheck()
        {
            if(agent.m_unitObj == null || m_enemy.value == null)
            {
                GameLog.Sytabex.Error("数据错误");
                return false;
            }

            if(m_enemy.value.IsDead)
            {
                return false;
            }

            MnVector3 curPos = agent.m_unitObj.transform.Position;
            MnVector3 enemyTargetPos = m_enemy.value.transform.Position;
            var dir = curPos - enemyTargetPos;
            // Comparing squared lengths is the same as testing distance ≤ range: a range of 10000
            // accepts a sqrMagnitude up to 100,000,000.
            if (dir.sqrMagnitude <= m_chaseRange.value * m_chaseRange.value)
                return true;

            return false;
        }
    }
}
