/*
 * Counts deaths of enemy-team monsters whose unit ID equals parameter 0. Met once the count
 * reaches parameter 1.
 */
using UnityEngine;
using XLua;

namespace SoltaDor
{
	/// <summary>
	/// 指定怪杀死数量
	/// </summary>
	public class RepCheckKillsOfTarget : BaseRepCheckUnitDie
	{
		private int m_killNumbers;
		private int m_targetId;
		private int m_totalCount;

		public override void Init(string[] param)
		{
			base.Init(param);

			m_killNumbers = 0;
			m_targetId = GetParam(0);
			m_totalCount = GetParam(1);
		}

		public override bool OnCheck()
		{
			return m_killNumbers >= m_totalCount;
		}

		protected override void OnUnitDie(UnitObject unitObj)
		{
			var monster = unitObj as MonsterObject;
			if (monster == null || unitObj.TeamBundleId != Protocol.BUNDLEID_ENEMY)
			{
				return;
			}

			// Compares the unit's ID, so with params {7, 3} only deaths of a unit whose ID is 7
			// count, and three are needed.
			if(unitObj.ID != m_targetId)
            {
				return;
            }

			m_killNumbers++;
		}
	}
}
