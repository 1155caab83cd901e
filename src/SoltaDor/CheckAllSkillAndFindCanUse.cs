/*
 * Behaviour-tree condition that settles which skill group the unit casts next. It takes the
 * owner's usable skill AIs and picks one by highest priority and a weighted random draw. It then
 * picks one of that AI's groups the same way, after its own distance, cooldown and HP filters. On
 * success it writes the group to the cfgSkillGroup parameter and stamps both the skill AI and the
 * group cooldowns; any failure returns false and stamps nothing.
 */
using ParadoxNotion.Design;
using NodeCanvas.Framework;

namespace SoltaDor
{
    [Category("Battle")]
    [Description("检查所有技能，查找是否有可施放的技能")]
    public class CheckAllSkillAndFindCanUse : ConditionTask<AIOwner>
    {
        [BlackboardOnly]
        public BBParameter<UnitObject> enemy;
        [BlackboardOnly]
        public BBParameter<AISkillGroupData> cfgSkillGroup;

        protected override string info
        {
            get { return "检查所有技能，查找是否有可施放的技能"; }
        }

        protected override bool OnCheck()
        {
            // The distance checks in GetCanUseSkills use the owner's "enemyUnit" blackboard entry,
            // while GetSkills measures the distance to this parameter's unit.
            if (agent.m_unitObj == null || enemy.value == null)
            {
                GameLog.Galrato.Error("数据错误");
                return false;
            }

            var allSkills = agent.GetCanUseSkills();
            // Null (no "enemyUnit") and an empty list are both treated as nothing to cast.
            if (allSkills == null || allSkills.Count == 0)
            {
                GameLog.AI.Info("没有可以执行的技能AI!!");
                return false;
            }

            AISkillData cfg = null;
            if (allSkills.Count == 1)
            {
                cfg = allSkills[0];
            }
            else
            {
                cfg = GetSkillAI(allSkills);
            }

            if (cfg == null)
            {
                GameLog.AI.Info("没有可以执行的技能AI!!");
                return false;
            }

            AISkillGroupData cfgSkillGroup = null;
            // A lone group is taken without the distance and HP checks in GetSkills. Its cooldown
            // was already required by CheckCanUseGroups, since it is the only group that could
            // pass.
            if (cfg.SkillGroupCount == 1)
            {
                cfgSkillGroup = cfg.GetSkillGroup(0);
            }
            else
            {
                cfgSkillGroup = GetSkills(cfg);
            }

            if (cfgSkillGroup == null)
                return false;

            this.cfgSkillGroup.value = cfgSkillGroup;

            // Cooldowns start only once a group is settled, so a failed pick leaves every entry
            // ready for the next check.
            agent.UseSkillAi(cfg.sn);
            agent.UseGroup(cfgSkillGroup);
            GameLog.AI.Info("执行技能AI:{0}!!", cfg.sn);
            return true;
        }

        /// <summary>
        /// Uses the same highest-priority, weighted-random pick as AIOwner.GetMoveAI. Priorities
        /// below 0 are dropped, a single survivor returns without a draw, and a draw that is not
        /// below any running total returns null.
        /// </summary>
        AISkillData GetSkillAI(System.Collections.Generic.List<AISkillData> allSkills)
        {
            int maxPriority = 0;
            int hitProb = 0;
            System.Collections.Generic.List<AISkillData> tmp = new System.Collections.Generic.List<AISkillData>();
            for (int i = 0; i < allSkills.Count; i++)
            {
                var data = allSkills[i];
                if (data.priority > maxPriority)
                {
                    maxPriority = data.priority;
                    tmp.Clear();
                    tmp.Add(data);
                    hitProb = data.prob;
                }
                else if (data.priority == maxPriority)
                {
                    tmp.Add(data);
                    hitProb += data.prob;
                }
            }

            if (tmp.Count == 1)
                return tmp[0];

            var rand = Singleton<StageRandom>.Instance.NextInt(hitProb + 1);

            var _prob = 0;
            for (int i = 0; i < tmp.Count; ++i)
            {
                var data = tmp[i];
                _prob += data.prob;
                if (rand < _prob)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the skill AI filter, this checks the cooldown of each group, and it measures
        /// distance to enemy rather than to the blackboard's "enemyUnit". Both distance bounds are
        /// inclusive. Life is the same HP limit in parts per 10000, with 0 disabling it. Returns
        /// null when no group survives.
        /// </summary>
        AISkillGroupData GetSkills(AISkillData skillData)
        {
            var myPos = agent.m_unitObj.transform.Position;

            var enemyTargetPos = enemy.value.transform.Position;

            var dis = (myPos - enemyTargetPos).magnitude;


            int maxPriority = 0;
            int hitProb = 0;
            System.Collections.Generic.List<AISkillGroupData> tmp = new System.Collections.Generic.List<AISkillGroupData>();

            for (int i = 0; i < skillData.SkillGroupCount; ++i)
            {
                var cfgSkillGroup = skillData.GetSkillGroup(i);
                if (!agent.CheckCanUseGroup(cfgSkillGroup))
                    continue;

                if (dis < cfgSkillGroup.distanceMin || dis > cfgSkillGroup.distanceMax)
                    continue;

                MnDouble hpLife = ((MnDouble)agent.m_unitObj.Prop.m_hpCur / (MnDouble)agent.m_unitObj.Prop.GetProp("HpMax"));
                hpLife *= (MnDouble)10000;
                if (cfgSkillGroup.life > 0 && hpLife > cfgSkillGroup.life)
                    continue;

                if(cfgSkillGroup.priority > maxPriority)
                {
                    maxPriority = cfgSkillGroup.priority;
                    tmp.Clear();
                    tmp.Add(cfgSkillGroup);
                    hitProb = cfgSkillGroup.prob;
                }
                else if(cfgSkillGroup.priority == maxPriority)
                {
                    tmp.Add(cfgSkillGroup);
                    hitProb += cfgSkillGroup.prob;
                }
            }

            if (tmp.Count == 1)
                return tmp[0];

            var rand = Singleton<StageRandom>.Instance.NextInt(hitProb + 1);

            var _prob = 0;
            for (int i = 0; i < tmp.Count; ++i)
            {
                var data = tmp[i];
                _prob += data.prob;
                if (rand < _prob)
                {
                    return data;
                }
            }

            return null;
        }

    }
}
