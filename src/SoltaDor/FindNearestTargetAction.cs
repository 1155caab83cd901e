/*
 * Picks an enemy for the agent's unit, writes it to the m_enemy blackboard variable, and ends the
 * action on its first update with the result. In guard mode the guarded monster is chosen while it
 * is alive; otherwise the nearest enemy within m_range is used.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace SoltaDor
{
    // 怪物会尝试自动与敌方单位进行战斗
    [Category("Battle")]
    [Description("寻找最近目标")]
    public class FindNearestTargetAction : ActionTask<AIOwner>
    {
        public BBParameter<int> m_range = new BBParameter<int>{ value = 1000 };
        public BBParameter<UnitObject> m_enemy;
        /// <summary>
        /// Time, in StageObject.DeltaTime units, that must accumulate between searches.
        /// </summary>
        public int m_IntervalTime = 1000; // 间隔
        int m_redirectTime;

        protected override string OnInit()
        {
            return base.OnInit();
        }

        protected override string info
        {
            get { return "寻找最近目标"; }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            EndAction(Check());
        }

        protected override void OnExecute()
        {
            base.OnExecute();
            // Preloading the timer with the full interval makes the first Check search at once.
            m_redirectTime = m_IntervalTime;
        }

        protected bool Check()
        {
            if(StageObject.Instance == null)
            {
                return false;
            }
            m_redirectTime += StageObject.Instance.DeltaTime;

            // 计算对象是否合适刷新计时
            if (m_redirectTime < m_IntervalTime)
            {
                // Skips the search and reports success, leaving m_enemy as it was.
                return true;
            }
            else
            {
                m_redirectTime = 0;
            }

            UnitObject target = null;

            var repMode = StageObject.Instance.GetRepModeLogic();
            if(repMode != null && repMode.GetRepMode() == RepMode.Guard)
            {
                // 找到守护者，并对其守护的怪物攻击
                MonsterObject m = repMode.GetGuardModeMonster();
                if(!m.IsDead)
                {
                    target = m;
                }
            }
            if (target == null)
            {
                target = StageHelper.GetNearestUnitObject(this.agent.m_unitObj, m_range.value, SkillFriendType.Enemy, null, null);  // 寻找最近的敌人
            }

            // On a hit, the range is raised to 100000 for every later search by this task
            // instance, then the target is logged and stored.
            if (target != null)
            {
                // 设置为目标范围无限大
                m_range.value = 100000;
                GameLog.Fight.Info("FindNearestTargetAction MonsterID:{0} targetId:{1}", agent.m_unitObj.ID, target.ID);
                m_enemy.value = target;
                return true;
            }

            // When neither guard mode nor the range search yields a target, the action fails and
            // m_enemy is untouched.
            return false;
        }
    }
}
