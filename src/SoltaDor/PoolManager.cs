using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
	/// <summary>
	/// The spawn pools by name.
	/// </summary>
	public static class PoolManager
	{
		public class PoolDict : Dictionary<string, SpawnPool>
		{
			/// <summary>
			/// Makes the pool on a new object named after it, kept across scenes.
			/// </summary>
			public SpawnPool Create(string poolName)
			{
				GameObject go = new GameObject(poolName);
				Object.DontDestroyOnLoad(go);
				SpawnPool pool = go.AddComponent<SpawnPool>();
				Add(poolName, pool);
				return pool;
			}
		}

		public static readonly PoolDict Pools = new PoolDict();
	}
}
