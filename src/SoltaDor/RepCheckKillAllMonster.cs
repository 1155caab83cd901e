/*
 * Met when the stage reports all monsters cleared. This is checked by querying StageObject on each
 * poll, not by counting the inherited death events.
 */
using UnityEngine;
using XLua;

namespace SoltaDor
{
    /// <summary>
    /// 杀死所有怪物（不包含boss）
    /// </summary>
    public class RepCheckKillAllMonster : BaseRepCheckUnitDie
    {
        private int m_killNumbers;

        public override void Init(string[] param)
        {
            base.Init(param);

            m_killNumbers = 0;
        }

        public override bool OnCheck()
        {
            return StageObject.Instance.IsAllMonsterClear();
        }
    }
}
