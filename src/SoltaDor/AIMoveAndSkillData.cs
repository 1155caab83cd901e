/*
 * Loads AI configuration rows into read-only objects in two parallel shapes. AIMoveData gathers
 * the move groups of one ConfAIMove entry, and AISkillData gathers the skill groups of one ConfAI
 * entry. Each container copies container-level selection settings (CD, trigger distance range,
 * priority, life, probability) from its first row. It then walks consecutive group IDs, wrapping
 * each row found in an AIMoveGroupData or AISkillGroupData. All values are read once in the
 * constructors; callers reach the groups by index from 0 to the group count minus one.
 */
namespace SoltaDor {
    //AI数据
    //包含AI行为组，AI技能组
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Move AI entry identified by its sn, holding the ordered list of its move groups plus the
    /// container-level selection settings.
    /// </summary>
    public class AIMoveData {

        /// <summary>
        /// Groups in ascending group-ID order; list index 0 holds group 1, so a list index is the
        /// group ID minus one.
        /// </summary>
        private List<AIMoveGroupData> m_lstMoveGroups;

        private int _sn;
        private int _CD;
        private int _distanceMin;
        private int _distanceMax;
        private int _priority;
        private int _life;
        private int _prob;

        /// <summary>
        /// Looks up rows by (AImoveSn, groupID) starting at group 1, so the entry is expected to
        /// have a group 1 row.
        /// </summary>
        public AIMoveData(int AImoveSn) {
            _sn = AImoveSn;
            int groupID = 1;
            var cfgAiMove = ConfAIMove.Get(AImoveSn, groupID);
            m_lstMoveGroups = new List<AIMoveGroupData>();

            // The container-level settings come only from the group 1 row; the group-level values
            // in later rows are not read here.
            _CD = cfgAiMove.groupCD;
            _distanceMin = cfgAiMove.groupDistanceMin;
            _distanceMax = cfgAiMove.groupDistanceMax;
            _priority = cfgAiMove.groupPriority;
            _life = cfgAiMove.groupLife;
            _prob = cfgAiMove.groupProb;

            // Collects every consecutive group from 1 upward and stops at the first missing ID.
            // For example, with rows for groups 1, 2 and 4, the loop adds 1 and 2, stops when
            // group 3 is null, and never reaches group 4.
            while (cfgAiMove != null) {
                m_lstMoveGroups.Add(new AIMoveGroupData(cfgAiMove));
                groupID++;
                cfgAiMove = ConfAIMove.Get(AImoveSn, groupID);
            }
        }

        public int GroupCount {
            get {
                return m_lstMoveGroups.Count;
            }
        }

        /// <summary>
        /// Plain list indexing: an idx outside 0 to GroupCount minus one throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public AIMoveGroupData GetGroup(int idx) {
            return m_lstMoveGroups[idx];
        }


        public int sn {
            get {
                return _sn;
            }
        }

        /// <summary>
        /// AI选择行为组的间隔
        /// </summary>
        public int CD {
            get {
                return _CD;
            }
        }

        /// <summary>
        /// 行为组触发距离的最小值
        /// </summary>
        public int distanceMin {
            get {
                return _distanceMin;
            }
        }

        /// <summary>
        /// 行为组触发距离的最大值
        /// </summary>
        public int distanceMax {
            get {
                return _distanceMax;
            }
        }

        public int priority {
            get {
                return _priority;
            }
        }

        public int life {
            get {
                return _life;
            }
        }

        public int prob {
            get {
                return _prob;
            }
        }
    }

    /// <summary>
    /// One move group, built from a single ConfAIMove row; per-group CD, priority, life and
    /// probability sit beside the action data.
    /// </summary>
    public class AIMoveGroupData {

        public AIMoveGroupData(ConfAIMove cfgAiMove) {
            // The group's sn is the row's groupId, not the move entry's sn.
            this._sn = cfgAiMove.groupId;
            this._name = cfgAiMove.name;
            this._type = cfgAiMove.type;
            this._values = cfgAiMove.values;
            this._buffSn = cfgAiMove.buffSn;
            this._CD = cfgAiMove.CD;
            this._priority = cfgAiMove.priority;
            this._life = cfgAiMove.life;
            this._prob = cfgAiMove.prob;
        }

        private int _sn;
        private int _name;
        private int _type;
        private int[] _values;
        private int[] _buffSn;
        private int _CD;
        private int _priority;
        private int _life;
        private int _prob;

        public int sn {
            get {
                return _sn;
            }
        }

        //动作行为对应的BTtree里的名称
        public int name {
            get {
                return _name;
            }
        }

        //行为组对应的动作类型
        public int type {
            get {
                return _type;
            }
        }
        //行为组对应的值
        public int[] values {
            get {
                return _values;
            }
        }

        //行为组对应的BuffSn
        public int[] buffSn {
            get {
                return _buffSn;
            }
        }

        //行为组的CD
        public int CD {
            get {
                return _CD;
            }
        }

        public int priority {
            get {
                return _priority;
            }
        }
        /// <summary>
        /// 行为组的累积次数
        /// </summary>
        public int life {
            get {
                return _life;
            }
        }

        public int prob {
            get {
                return _prob;
            }
        }
    }



    /// <summary>
    /// Skill AI entry built from a starting ConfAI row, holding the ordered skill groups plus the
    /// container-level selection settings.
    /// </summary>
    public class AISkillData {

        private List<AISkillGroupData> m_lstAllGroups;

        private int _sn;
        private int _CD;
        private int _distanceMin;
        private int _distanceMax;
        private int _priority;
        private int _life;
        private int _prob;

        public AISkillData(ConfAI cfgAI) {
            m_lstAllGroups = new List<AISkillGroupData>();
            // This object's sn is the row's SkillAI value, and it becomes the second key of later
            // group lookups.
            _sn = cfgAI.SkillAI;
            _CD = cfgAI.groupCD;
            _distanceMin = cfgAI.groupDistanceMin;
            _distanceMax = cfgAI.groupDistanceMax;
            _priority = cfgAI.groupPriority;
            _life = cfgAI.groupLife;
            _prob = cfgAI.groupProb;

            ConfAI curCfgAI = cfgAI;
            // Scanning begins at the passed row's own groupID rather than at 1, and the passed row
            // is added first without a lookup.
            int curGroupID = cfgAI.groupID;
            while (curCfgAI != null) {
                m_lstAllGroups.Add(new AISkillGroupData(curCfgAI));
                curGroupID++;
                // Each following group is looked up by the starting row's sn, the SkillAI value
                // and the next group ID; the first missing ID ends the list. For example, starting
                // at group 2 with rows 2, 3 and 5, the list holds groups 2 and 3.
                curCfgAI = ConfAI.Get(cfgAI.sn, _sn, curGroupID);
            }
        }
        public int SkillGroupCount {
            get {
                return m_lstAllGroups.Count;
            }
        }

        /// <summary>
        /// Index 0 is the starting row's group; out-of-range indexes throw.
        /// </summary>
        public AISkillGroupData GetSkillGroup(int idx) {
            return m_lstAllGroups[idx];
        }

        public int sn {
            get {
                return _sn;
            }
        }

        //CD
        public int CD {
            get {
                return _CD;
            }
        }

        //触发距离 min
        public int distanceMin {
            get {
                return _distanceMin;
            }
        }

        //触发距离 max
        public int distanceMax {
            get {
                return _distanceMax;
            }
        }

        public int priority {
            get {
                return _priority;
            }
        }

        public int life {
            get {
                return _life;
            }
        }

        public int prob {
            get {
                return _prob;
            }
        }
    }

    /// <summary>
    /// One skill group taken from a single ConfAI row: its skill names, timing, distance range and
    /// selection weights.
    /// </summary>
    public class AISkillGroupData {

        public AISkillGroupData(ConfAI cfgAI) {
            // The group's sn is the row's groupID.
            _sn = cfgAI.groupID;
            _Skills = cfgAI.Skills;
            _CD = cfgAI.CD;

            _ignoreUnderAttack = cfgAI.ignoreUnderAttack;

            _batiType = cfgAI.batiType;

            _distanceMin = cfgAI.distanceMin;
            _distanceMax = cfgAI.distanceMax;

            _priority = cfgAI.priority;
            _life = cfgAI.life;
            _prob = cfgAI.prob;
        }

        private int _sn;
        private string[] _Skills;
        private int _CD;

        private int _ignoreUnderAttack;
        private int _batiType;

        private int _distanceMin;
        private int _distanceMax;

        private int _priority;
        private int _life;
        private int _prob;

        public int sn {
            get {
                return _sn;
            }
        }

        public string[] Skills {
            get {
                return _Skills;
            }
        }

        public int CD {
            get {
                return _CD;
            }
        }

        /// <summary>
        /// 是否忽视被攻击
        /// 0.不忽略 1.忽略 默认为0
        /// </summary>
        public int ignoreUnderAttack {
            get {
                return _ignoreUnderAttack;
            }
        }

        public int batiType {
            get {
                return _batiType;
            }
        }

        /// <summary>
        /// 距离范围 min
        /// </summary>
        public int distanceMin {
            get {
                return _distanceMin;
            }
        }

        /// <summary>
        /// 距离范围 max
        /// </summary>
        public int distanceMax {
            get {
                return _distanceMax;
            }
        }

        public int priority {
            get {
                return _priority;
            }
        }

        public int life {
            get {
                return _life;
            }
        }

        public int prob {
            get {
                return _prob;
            }
        }
    }
}
