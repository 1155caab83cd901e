using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
	/// <summary>
	/// A named pool of spawned objects (made by PoolManager.Pools.Create). Spawn reuses an
	/// instance of the same prefab that was despawned, or makes a new one under the pool;
	/// Despawn hides an instance for reuse, and destroys objects the pool did not make.
	/// </summary>
	public class SpawnPool : MonoBehaviour
	{
		// Prefab of each instance this pool made.
		private Dictionary<Transform, Transform> m_prefabOf = new Dictionary<Transform, Transform>();
		// Despawned instances waiting for reuse, by prefab.
		private Dictionary<Transform, Stack<Transform>> m_despawned = new Dictionary<Transform, Stack<Transform>>();

		public Transform Spawn(Transform prefab)
		{
			return Spawn(prefab, prefab.position, prefab.rotation);
		}

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			Transform inst = null;
			Stack<Transform> stack;
			if (m_despawned.TryGetValue(prefab, out stack))
			{
				// Instances destroyed from outside while despawned are skipped.
				while (stack.Count > 0 && inst == null)
				{
					inst = stack.Pop();
				}
			}
			if (inst == null)
			{
				inst = Object.Instantiate(prefab, pos, rot, transform);
				inst.name = prefab.name;
				m_prefabOf[inst] = prefab;
			}
			else
			{
				inst.position = pos;
				inst.rotation = rot;
			}
			inst.gameObject.SetActive(true);
			return inst;
		}

		/// <summary>
		/// Spawns the particle system's object and starts it playing.
		/// </summary>
		public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
		{
			ParticleSystem ps = Spawn(prefab.transform, pos, rot).GetComponent<ParticleSystem>();
			ps.Play();
			return ps;
		}

		public void Despawn(Transform inst)
		{
			Transform prefab;
			if (!m_prefabOf.TryGetValue(inst, out prefab))
			{
				Object.Destroy(inst.gameObject);
				return;
			}
			inst.gameObject.SetActive(false);
			inst.SetParent(transform, false);
			Stack<Transform> stack;
			if (!m_despawned.TryGetValue(prefab, out stack))
			{
				stack = new Stack<Transform>();
				m_despawned.Add(prefab, stack);
			}
			stack.Push(inst);
		}

		private void OnDestroy()
		{
			PoolManager.Pools.Remove(name);
		}
	}
}
