/*
 * Behaviour-tree composite that decides each decision round whether to run its skill-AI branch
 * (child 0) or its move-AI branch (child 1). A child still Running from the previous pick is
 * resumed before any new choice is made. A new pick favours the skill branch only when the owner
 * reports usable skills and a stage random draw falls below the configured skill probability. When
 * the chosen child finishes, the finish time is written to the blackboard.
 */
namespace SoltaDor 
{
	using ParadoxNotion.Design;
	using NodeCanvas;
	using NodeCanvas.Framework;
	using NodeCanvas.BehaviourTrees;

	[Category("Battle")]
	[Description("选择行为AI，还是技能AI")]
	public class AISelector : BTComposite 
	{
		[BlackboardOnly]
		public BBParameter<UnitObject> enemy;

		[BlackboardOnly]
		public BBParameter<int> AIInterval;

		[BlackboardOnly]
		public BBParameter<long> AITime;	//上次AI释放技能的时间

		public override string name {
			get { return "AI选择器"; }
		}

		//上一次选择的index
		int preIdx;

		protected override Status OnExecute(UnityEngine.Component agent, IBlackboard blackboard) 
		{
            // A finished resumed child falls through and triggers a fresh pick on the same tick.
            if(status == Status.Running && preIdx >= 0)
            {
				status = outConnections[preIdx].Execute(agent, blackboard);
				if(status == Status.Running)
                {
					return status;
				}
			}

			if(outConnections.Count < 2) {
				return Status.Success;
			}

            var ownner = agent.GetComponent<AIOwner>();

            if (ownner.canSkillAI)
            {
                // Setting -1 keeps the next tick from resuming a child while this node still
                // reports Running.
                preIdx = -1;
                return Status.Running;
            }

			preIdx = 1;

            var useableSkills = ownner.GetCanUseSkills();
			if (useableSkills != null && useableSkills.Count > 0)
			{
                int rand = Singleton<StageRandom>.Instance.NextInt();
				GameLog.AI.Info("有技能AI可以抽取!!随机数:{0}", rand);
                // The draw is compared against SkillAIProb, so a larger SkillAIProb picks the
                // skill branch more often; with no usable skills, child 1 is always chosen.
                if (rand < ownner.AIConf.SkillAIProb)
                {
                    preIdx = 0;
                }
			}
            else
            {
                GameLog.AI.Info("没有技能AI可以用!!");
            }

            if (preIdx == 0)
            {
                GameLog.AI.Info("抽中技能AI!!");
            }
            else
            {
                GameLog.AI.Info("抽中行为AI!!");
            }

            status = outConnections[preIdx].Execute(agent, blackboard);
			if(status != Status.Running) {
				// The time is recorded only after a freshly picked child ends on this tick.
				AITime.value = StageObject.Instance.CurTime;
			}
			return status;
		}
	}
}
