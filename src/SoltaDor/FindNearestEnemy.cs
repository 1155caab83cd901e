/*
 * Behaviour-tree condition that asks StageHelper for the nearest enemy of the unit within m_range,
 * with a default of 1000. It stores that enemy in m_enemy for later tasks to read.
 */
using ParadoxNotion.Design;
using NodeCanvas.Framework;
using UnityEngine;

namespace SoltaDor
{
    [Description("寻找最近目标")]
    [Category("Battle")]
    public class FindNearestEnemy : ConditionTask<AIOwner>
    {
        public BBParameter<UnitObject> m_enemy;
        public BBParameter<int> m_range = new BBParameter<int>
        {
            value = 1000
        };

        protected override string info
        {
            get
            {
                return "寻找最近目标";
            }
        }

        protected override bool OnCheck()
        {
            if (StageObject.Instance == null)
                return false;

            UnitObject nearestUnit = StageHelper.GetNearestUnitObject(agent.m_unitObj,
                m_range.value,
                SkillFriendType.Enemy,
                null, null);


            // m_enemy is written only on success; on failure it keeps whatever it held before.
            if(nearestUnit != null)
            {
                m_enemy.value = nearestUnit;
                return true;
            }

            return false;
        }
    }
}
