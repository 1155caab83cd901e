/*
 * Spawns and despawns effect objects through a single PoolManager pool named "Effect", which is
 * looked up or created on the first spawn and then cached in m_objectPool.
 */
using UnityEngine;
using UniCore;
namespace SoltaDor
{
    public static class EffectLoader
    {
        static SpawnPool m_objectPool;
        public static ParticleSystem Instantiate(Object obj, Vector3 pos, Quaternion rot)
        {
            GameObject go = obj as GameObject;

            // Anything that is not a GameObject returns null without creating the pool.
            if (go == null)
                return null;

            CreatePool();

            var particleSys = go.GetComponent<ParticleSystem>();

            return m_objectPool.Spawn(particleSys, pos, rot);
        }
        public static GameObject Instantiate(Object obj)
        {
            GameObject go = obj as GameObject;

            if (go == null)
                return null;

            CreatePool();

            return m_objectPool.Spawn(go.transform).gameObject;
        }

        public static void Destroy(GameObject go)
        {
            // Before any spawn there is no pool, so the call does nothing.
            if (m_objectPool != null)
            {
                m_objectPool.Despawn(go.transform);
            }
        }

        static void CreatePool()
        {
            if (m_objectPool == null && !PoolManager.Pools.TryGetValue("Effect", out m_objectPool))
            {
                m_objectPool = PoolManager.Pools.Create("Effect");
            }
        }
    }
}
