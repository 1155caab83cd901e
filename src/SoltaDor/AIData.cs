/*
 * Builds one AI's configuration from ConfAI rows. The row keyed (aiSN, 1, 1) supplies both
 * probabilities, the first skill entry and the single move entry. Further skill entries come from
 * rows whose second key counts up from that row's SkillAI, stopping at the first missing one.
 * AIOwner.setAI copies both lists out through the count and index accessors.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class AIData
    {
        List<AISkillData> m_lstSkills;
        List<AIMoveData> m_lstMoves;

        int _sn;
        int _moveAiProb;
        int _SkillAIProb;

        public AIData(int aiSN)
        {
            this.m_lstSkills = new List<AISkillData>();
            this.m_lstMoves = new List<AIMoveData>();
            ConfAI conf = ConfAI.Get(aiSN, 1, 1);
            if(conf == null)
            {
                GameLog.ElviVo.Error("找不到AI表：{0}:{1}:{2}", aiSN, 1, 1);
                // Leaving early keeps both lists empty and all three numbers at 0.
                return;
            }

            _sn = aiSN;
            _moveAiProb = conf.moveAiProb;
            _SkillAIProb = conf.SkillAIProb;

            var cfg = conf;
            int nextSkillAI = conf.SkillAI;
            while(cfg != null)
            {
                this.m_lstSkills.Add(new AISkillData(cfg));

                ++nextSkillAI;
                cfg = ConfAI.Get(conf.sn, nextSkillAI, 1);
            }

            m_lstMoves.Add(new AIMoveData(conf.MoveAIs));
        }

        public int SkillCount { get { return m_lstSkills.Count; } }

        public AISkillData GetSkill(int idx) { return m_lstSkills[idx]; }

        public int MoveCount { get { return m_lstMoves.Count; } }

        public AIMoveData GetMove(int idx) { return m_lstMoves[idx]; }

        public int sn { get { return _sn; } }
        public int moveAiProb { get { return _moveAiProb; } }
        public int SkillAIProb { get { return _SkillAIProb; } }
    }
}
