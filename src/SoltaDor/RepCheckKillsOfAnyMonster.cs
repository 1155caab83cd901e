/*
 * Counts deaths of monsters on the enemy team and is met once the count reaches parameter 0.
 */
using UnityEngine;
using XLua;

namespace SoltaDor
{
	/// <summary>
	/// 杀死任意怪数量
	/// </summary>
	public class RepCheckKillsOfAnyMonster : BaseRepCheckUnitDie
	{
		private int m_killNumbers;
		private int m_totalCount;

		public override void Init(string[] param)
		{
			base.Init(param);

			m_killNumbers = 0;
			m_totalCount = GetParam(0);
		}

		public override bool OnCheck()
		{
			// If the parameter is missing, the target is 0, so the condition holds on the first
			// check.
			return m_killNumbers >= m_totalCount;
		}

		protected override void OnUnitDie(UnitObject unitObj)
		{
			var monster = unitObj as MonsterObject;
			if (monster == null || unitObj.TeamBundleId != Protocol.BUNDLEID_ENEMY)
			{
				return;
			}

			m_killNumbers++;
		}
	}
}
