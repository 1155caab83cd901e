/*
 * Met as soon as one monster whose config sn is among the parameters dies. The flag stays set
 * after that.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace SoltaDor
{
    /// <summary>
    /// 任意指定怪物死亡
    /// </summary>
    public class RepCheckAnyTargetDie : BaseRepCheckUnitDie
    {
        private HashSet<int> m_targets;
        private bool m_anyTargetDie = false;

        public override void Init(string[] param)
        {
            base.Init(param);

            m_targets = new HashSet<int>(m_params);
            // Reset so that Init starts a fresh check.
            m_anyTargetDie = false;
        }

        public override bool OnCheck()
        {
            return m_anyTargetDie;
        }

        protected override void OnUnitDie(UnitObject unitObj)
        {
            var monster = unitObj as MonsterObject;
            if (monster == null)
            {
                return;
            }

            // Deaths of non-monsters or unlisted monsters leave the flag untouched. For example,
            // with targets {101, 102}, a death of 103 is ignored.
            if (!m_targets.Contains(monster.CfgMonster.sn))
            {
                return;
            }

            m_anyTargetDie = true;
        }
    }
}
