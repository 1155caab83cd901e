/*
 * Has the agent's unit use the skill group's skills on the enemy, then keeps running until the
 * agent's canSkillAI flag turns false. An empty skill list fails the action, and a refused
 * UseSkills call ends it at once with success.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace SoltaDor
{
    [Category("Battle")]
    [Description("对目标使用技能")]
    public class UseSkillToTargetUnit : ActionTask<AIOwner>
    {
        [BlackboardOnly]
        public BBParameter<UnitObject> enemy;

        [BlackboardOnly]
        public BBParameter<AISkillGroupData> cfgSkillGroup;


        protected override string info
        {
            get
            {
                return "对目标使用技能";
            }
        }

        protected override void OnExecute()
        {
            if(cfgSkillGroup.value.Skills.Length == 0)
            {
                EndAction(false);
                return;
            }

            if(!agent.m_unitObj.UseSkills(cfgSkillGroup.value.Skills, enemy.value, cfgSkillGroup.value.ignoreUnderAttack, cfgSkillGroup.value.batiType))
            {
                EndAction(true);
                return;
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // This is checked on every update, so the action lasts as long as the agent keeps
            // skill AI allowed.
            if (!agent.canSkillAI)    
            {
                EndAction(true);    
            }
        }
    }
}
