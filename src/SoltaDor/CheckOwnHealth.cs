/*
 * Behaviour-tree condition that compares the unit's current HP with health using checkType. With
 * usePercentage set, it compares HP as a percentage of HpMax, within FLOATING_POINT; otherwise it
 * compares the raw value.
 */
using ParadoxNotion.Design;
using NodeCanvas.Framework;

namespace SoltaDor
{
    [Description("判断自身的血量")]
    [Category("Battle")]
    public class CheckOwnHealth : ConditionTask<AIOwner> {
        const float FLOATING_POINT = 0.001f;

        public CompareMethod checkType;
        public BBParameter<int> health;
        public bool usePercentage;

        protected override string info {
            get {
                return "自身的血量" + OperationTools.GetCompareString(checkType) + health + (usePercentage ? "%" : string.Empty);
            }
        }
        protected override bool OnCheck() {
            if (agent.m_unitObj == null)
            {
                GameLog.Galrato.Error("数据错误");
                return false;
            }

            var myHealth = agent.m_unitObj.Prop.m_hpCur;
            // A dead unit fails every comparison, even a less-than comparison.
            if (myHealth <= 0)
                return false;

            if (!usePercentage) {
                return OperationTools.Compare(myHealth, health.value, checkType);
            }

            int hpmax = agent.m_unitObj.Prop.GetProp("HpMax");
            // Multiplying by 100.0f first makes the division run in float: 250 of 1000 gives 25.0.
            float percent = 100.0f * myHealth / hpmax;

            return OperationTools.Compare(percent, health.value, checkType, FLOATING_POINT);
        }
    }
}
