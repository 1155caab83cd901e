/*
 * Met once every monster config sn listed in the parameters has died at least once. Init loads the
 * sns into a set, and each matching death removes its sn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace SoltaDor
{
    /// <summary>
    /// 指定怪物全部死亡
    /// </summary>
    public class RepCheckAllTargetDie : BaseRepCheckUnitDie
    {
        private HashSet<int> m_targets;

        public override void Init(string[] param)
        {
            base.Init(param);

            // Duplicate sns collapse, so listing 101 twice needs only one death of that monster.
            m_targets = new HashSet<int>(m_params);
        }

        public override bool OnCheck()
        {
            return m_targets.Count <= 0;
        }

        protected override void OnUnitDie(UnitObject unitObj)
        {
            var monster = unitObj as MonsterObject;
            if (monster == null)
            {
                return;
            }

            int sn = monster.CfgMonster.sn;
            if (!m_targets.Contains(sn))
            {
                return;
            }

            m_targets.Remove(sn);
        }
    }
}
