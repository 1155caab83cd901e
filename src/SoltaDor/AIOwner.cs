/*
 * Runs a unit's behaviour tree and keeps the AI choices it can make, together with their
 * cooldowns. setAI loads an AIData, copies its skill and move lists and empties every cooldown
 * map, so it must run before any query. Condition tasks ask GetCanUseSkills or
 * GetCanUseMoveAIGroup for entries that pass checks on distance to the blackboard's "enemyUnit",
 * on cooldown and on HP. They pick one entry, then call the matching Use method, which stamps
 * StageObject.Instance.CurTime. A cooldown check passes only once more than CD ticks of CurTime
 * have gone by since that stamp.
 */
using System;
using System.Collections.Generic;
using NodeCanvas.BehaviourTrees;
using UnityEngine;

namespace SoltaDor
{
    public class AIOwner : BehaviourTreeOwner
    {
        /// <summary>
        /// CheckCanUseGroup and the GetCanUse methods dereference this without a null check, so it
        /// must be set before they run; only canSkillAI tolerates null.
        /// </summary>
        public UnitObject m_unitObj;

        List<AISkillData> m_allSkillAIs = new List<AISkillData>();
        List<AIMoveData> m_allMoveAIs = new List<AIMoveData>();
        /// <summary>
        /// Each cooldown map stores the CurTime of last use, keyed by sn (skill groups by the group
        /// itself, as every skill AI numbers its groups from 1); a missing key or a stored 0 counts
        /// as never used.
        /// </summary>
        Dictionary<AISkillGroupData, long> m_mapGroupsCD = new Dictionary<AISkillGroupData, long>();
        Dictionary<int, long> m_mapSkillAICD = new Dictionary<int, long>();
        Dictionary<int, long> m_mapMoveAICD = new Dictionary<int, long>();
        Dictionary<int, long> m_mapMoveAIGroupCD = new Dictionary<int, long>();

        AIData m_AIConf;

        public AIData AIConf { get {  return m_AIConf; } }
        public List<AISkillData> AllSkillAI { get { return m_allSkillAIs; } }
        public List<AIMoveData> AllMoveAI { get { return m_allMoveAIs; } }

        /// <summary>
        /// Replaces the whole configuration. Clearing the cooldown maps means a reused owner starts
        /// with every entry ready. A failed ConfAI lookup leaves both lists empty, so the queries
        /// then find no entries.
        /// </summary>
        public void setAI(int aiId)
        {
            m_AIConf = new AIData(aiId);
            this.m_allSkillAIs.Clear();

            for(int i = 0; i < m_AIConf.SkillCount; ++i)
            {
                var cfgskill = m_AIConf.GetSkill(i);

                m_allSkillAIs.Add(cfgskill);
            }

            this.m_allMoveAIs.Clear();

            for (int i = 0; i < m_AIConf.MoveCount; ++i)
            {
                var cfgskill = m_AIConf.GetMove(i);

                m_allMoveAIs.Add(cfgskill);
            }


            m_mapGroupsCD.Clear();
            m_mapSkillAICD.Clear();
            m_mapMoveAICD.Clear();
            m_mapMoveAIGroupCD.Clear();
        }

        public void UseGroup(AISkillGroupData group)
        {
            m_mapGroupsCD[group] = StageObject.Instance.CurTime;
        }

        public bool CheckCanUseGroup(AISkillGroupData cfgSkillGroup)
        {
            if (cfgSkillGroup == null)
                return true;

            if (cfgSkillGroup.CD == 0)
                return true;

            long lastUseTime = 0;
            m_mapGroupsCD.TryGetValue(cfgSkillGroup, out lastUseTime);
            if (lastUseTime == 0)
                return true;

            // CD is shortened by the unit's SkillCDSpeed, read in parts per 10000: CD 5000 with
            // SkillCDSpeed 2000 gives 5000 × (1 − 0.2) = 4000. A speed above 10000 would make the
            // result negative, which the next line clamps to 0.
            int cd = (int)(double)((MnDouble)cfgSkillGroup.CD * ((MnDouble)1 - (MnDouble)m_unitObj.Prop.GetProp("SkillCDSpeed") / (MnDouble)10000));
            cd = Math.Max(0, cd);
            // The comparison is strictly greater: with cd 4000 and a last use at 1000, the group
            // is ready from CurTime 5001, not from 5000.
            if (StageObject.Instance.CurTime - lastUseTime > cd)
            {
                return true;
            }
            return false;
        }

        public void UseSkillAi(int SkillAiSn)
        {
            m_mapSkillAICD[SkillAiSn] = StageObject.Instance.CurTime;
        }

        public bool CheckCanUseSkillAi(AISkillData cfgSkillAI)
        {
            if (cfgSkillAI == null)
                return true;

            if (cfgSkillAI.CD == 0)
                return true;

            long lastUseTime = 0;
            m_mapSkillAICD.TryGetValue(cfgSkillAI.sn, out lastUseTime);
            // Unlike skill groups, this CD is not scaled by SkillCDSpeed.
            if (lastUseTime == 0 || StageObject.Instance.CurTime - lastUseTime > cfgSkillAI.CD)
            {
                return true;
            }
            return false;
        }

        public void UseMoveAiGroup(int moveAiGroupSn)
        {
            m_mapMoveAIGroupCD[moveAiGroupSn] = StageObject.Instance.CurTime;
        }

        public void UseMoveAi(int moveAiSn)
        {
            m_mapMoveAICD[moveAiSn] = StageObject.Instance.CurTime;
        }

        public bool CheckCanUseMoveAi(AIMoveData cfgMoveAI)
        {
            if (cfgMoveAI == null)
                return true;

            if (cfgMoveAI.CD == 0)
                return true;

            long lastUseTime = 0;
            m_mapMoveAICD.TryGetValue(cfgMoveAI.sn, out lastUseTime);
            if (lastUseTime == 0 || StageObject.Instance.CurTime - lastUseTime > cfgMoveAI.CD)
            {
                return true;
            }
            return false;
        }

        public bool CheckCanUseMoveAiGroup(AIMoveGroupData cfgMoveAIGroup)
        {
            if (cfgMoveAIGroup == null)
                return true;

            if (cfgMoveAIGroup.CD == 0)
                return true;

            long lastUseTime = 0;
            m_mapMoveAIGroupCD.TryGetValue(cfgMoveAIGroup.sn, out lastUseTime);
            if (lastUseTime == 0 || StageObject.Instance.CurTime - lastUseTime > cfgMoveAIGroup.CD)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as any one group is off cooldown; a skill AI with no groups never
        /// passes.
        /// </summary>
        public bool CheckCanUseGroups(AISkillData skillData)
        {
            for (int i = 0; i < skillData.SkillGroupCount; ++i)
            {
                var skillGroupData = skillData.GetSkillGroup(i);
                if (CheckCanUseGroup(skillGroupData))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null when the blackboard holds no "enemyUnit", but an empty list when an enemy
        /// exists and nothing qualifies. The unit's own transform is read first, so m_unitObj must
        /// be set.
        /// </summary>
        public List<AISkillData> GetCanUseSkills()
        {
            List<AISkillData> canUseSkills = new List<AISkillData>();
            var myPos = m_unitObj.transform.Position;

            UnitObject enemyUnit = blackboard.GetValue<UnitObject>("enemyUnit");
            if (enemyUnit == null)
                return null;

            var enemyPos = enemyUnit.transform.Position;

            var dis = (myPos - enemyPos).magnitude;

            for (int i = 0; i < AllSkillAI.Count; ++i)
            {
                var cfgSkillAI = AllSkillAI[i];
                // Both bounds always apply and are inclusive, so a distanceMax of 0 rejects every
                // distance above 0.
                if (dis < cfgSkillAI.distanceMin || dis > cfgSkillAI.distanceMax)
                    continue;

                if (!CheckCanUseSkillAi(cfgSkillAI))
                    continue;

                //hp management
                MnDouble hpLife = ((MnDouble)m_unitObj.Prop.m_hpCur / (MnDouble)m_unitObj.Prop.GetProp("HpMax"));
                // This is the HP ratio in parts per 10000: 300 HP of 1000 HpMax gives 3000. A life
                // of 5000 keeps the entry (3000 ≤ 5000), a life of 2000 skips it, and a life of 0
                // turns the HP check off.
                hpLife *= (MnDouble)10000;
                if (cfgSkillAI.life > 0 && hpLife > cfgSkillAI.life)
                    continue;

                if (!CheckCanUseGroups(cfgSkillAI))
                    continue;

                canUseSkills.Add(cfgSkillAI);
            }

            return canUseSkills;
        }

        public List<AIMoveData> GetCanUseMoveAI()
        {
            List<AIMoveData> canUseMoves = new List<AIMoveData>();
            var myPos = m_unitObj.transform.Position;

            UnitObject enemyUnit = blackboard.GetValue<UnitObject>("enemyUnit");
            if (enemyUnit == null)
                return null;

            var enemyPos = enemyUnit.transform.Position;

            var dis = (myPos - enemyPos).magnitude;

            for (int i = 0; i < AllMoveAI.Count; ++i)
            {
                var cfgMoveAI = AllMoveAI[i];
                // Unlike skill AIs, a bound of 0 or less turns that side of the distance check
                // off.
                if (cfgMoveAI.distanceMin > 0 && dis < cfgMoveAI.distanceMin)
                    continue;
                if (cfgMoveAI.distanceMax > 0 && dis > cfgMoveAI.distanceMax)
                    continue;

                if (!CheckCanUseMoveAi(cfgMoveAI))
                    continue;

                //hp management
                MnDouble hpLife = ((MnDouble)m_unitObj.Prop.m_hpCur / (MnDouble)m_unitObj.Prop.GetProp("HpMax"));
                hpLife *= (MnDouble)10000;
                if (cfgMoveAI.life > 0 && hpLife > cfgMoveAI.life)
                    continue;

                canUseMoves.Add(cfgMoveAI);
            }

            return canUseMoves;
        }

        /// <summary>
        /// Picks a single move AI from the usable ones, then returns those of its groups that pass
        /// the group cooldown and HP checks. Null means no move AI qualified or the weighted pick
        /// returned nothing. An empty list means the chosen move AI has no usable group. Nothing
        /// here stamps cooldowns.
        /// </summary>
        public List<AIMoveGroupData> GetCanUseMoveAIGroup()
        {
            var lstCanUsedMoves = GetCanUseMoveAI();
            if (lstCanUsedMoves == null || lstCanUsedMoves.Count == 0)
                return null;

            var cfgMoveAI = GetMoveAI(lstCanUsedMoves);
            if (cfgMoveAI == null)
                return null;

            var canUsed = new List<AIMoveGroupData>();

            for (int i = 0; i < cfgMoveAI.GroupCount; ++i)
            {
                var cfgMoveAIGroup = cfgMoveAI.GetGroup(i);
                if (cfgMoveAIGroup == null)
                    continue;

                if (!CheckCanUseMoveAiGroup(cfgMoveAIGroup))
                    continue;

                //hp management
                MnDouble hpLife = ((MnDouble)m_unitObj.Prop.m_hpCur / (MnDouble)m_unitObj.Prop.GetProp("HpMax"));
                hpLife *= (MnDouble)10000;
                if (cfgMoveAIGroup.life > 0 && hpLife > cfgMoveAIGroup.life)
                    continue;

                canUsed.Add(cfgMoveAIGroup);
            }

            return canUsed;
        }

        /// <summary>
        /// Keeps only the entries with the highest priority seen, restarting the list and the
        /// summed weight whenever a higher priority appears. Because the counter starts at 0,
        /// entries with negative priority are never kept. A single survivor is returned without a
        /// random draw.
        /// </summary>
        AIMoveData GetMoveAI(List<AIMoveData> lstCanUsedMoves)
        {
            int maxPriority = 0;
            int hitProb = 0;
            List<AIMoveData> tmp = new List<AIMoveData>();
            for (int i = 0; i < lstCanUsedMoves.Count; i++)
            {
                var data = lstCanUsedMoves[i];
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

            // This is a weighted draw over running totals. Weights 30 and 70 give totals of 30 and
            // 100, so a draw below 30 picks the first entry and a draw from 30 to 99 picks the
            // second. A draw that is not below any running total returns null.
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
        /// True when no unit is attached; otherwise true only while the unit is in the Attack or
        /// Stun state.
        /// </summary>
        public bool canSkillAI
        {
            get
            {
                if (m_unitObj == null)
                    return true;

                return m_unitObj.State.HasState(UnitStateKey.Attack) || m_unitObj.State.HasState(UnitStateKey.Stun);
            }
        }

        public override void StartBehaviour()
        {
            // Swaps graph for the instance that GetInstance returns, then starts it with this
            // owner and its blackboard.
            graph = GetInstance(graph);
            if (graph != null)
            {
                graph.StartGraph(this, blackboard, false, null);
            }
        }
    }
}
