// Stand-in for PoolManager (Path-o-logical Games): the named pools, and the other half of the game's InstanceHandler.
namespace PathologicalGames
{
    using System.Collections.Generic;
    using UnityEngine;

    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        /// <summary>Makes a GameObject "&lt;poolName&gt;Pool" carrying a new SpawnPool, which registers itself.</summary>
        public SpawnPool Create(string poolName)
        {
            var owner = new GameObject(poolName + "Pool");
            SpawnPool pool = owner.AddComponent<SpawnPool>();
            if (!pools.ContainsKey(poolName))
            {
                // the pool registers in its Awake; this covers a pool made on an inactive path
                pool.poolName = poolName;
                Add(pool);
            }
            return pool;
        }

        public SpawnPool this[string key]
        {
            get
            {
                SpawnPool pool;
                if (!pools.TryGetValue(key, out pool))
                {
                    throw new KeyNotFoundException("A SpawnPool with the name '" + key + "' not found.");
                }
                return pool;
            }
        }

        internal void Add(SpawnPool pool)
        {
            if (pools.ContainsKey(pool.poolName))
            {
                Debug.LogError("A pool with the name " + pool.poolName + " already exists.");
                return;
            }
            pools.Add(pool.poolName, pool);
        }

        internal void Remove(SpawnPool pool)
        {
            SpawnPool known;
            if (pool.poolName != null && pools.TryGetValue(pool.poolName, out known) && known == pool)
            {
                pools.Remove(pool.poolName);
            }
        }
    }

    public static partial class InstanceHandler
    {
        public delegate GameObject InstantiateDelegate(GameObject prefab, Vector3 pos, Quaternion rot);
        public delegate void DestroyDelegate(GameObject instance);

        /// <summary>When set, makes every pool instance instead of Object.Instantiate.</summary>
        public static InstantiateDelegate InstantiateDelegates;

        /// <summary>When set, disposes of every culled instance instead of Object.Destroy.</summary>
        public static DestroyDelegate DestroyDelegates;
    }
}
