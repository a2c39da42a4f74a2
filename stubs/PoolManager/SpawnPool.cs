// Stand-in for PoolManager (Path-o-logical Games): a pool of instances per prefab, spawned (activated) and despawned (deactivated) for reuse.
namespace PathologicalGames
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public bool matchPoolScale;
        public bool matchPoolLayer;
        public bool dontReparent;

        readonly List<PrefabPool> prefabPools = new List<PrefabPool>();
        readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
        bool registered;

        internal Transform group
        {
            get { return transform; }
        }

        void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
            {
                poolName = gameObject.name.Replace("Pool", "").Replace("(Clone)", "");
            }
            PoolManager.Pools.Add(this);
            registered = true;
        }

        void OnDestroy()
        {
            if (registered)
            {
                PoolManager.Pools.Remove(this);
            }
            StopAllCoroutines();
            prefabPools.Clear();
            prefabs.Clear();
        }

        /// <summary>Adds a pool for the prefab and preloads its instances (at once, or spread over frames).</summary>
        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            if (GetPrefabPool(prefabPool.prefab) != null)
            {
                Debug.LogWarning("SpawnPool " + poolName + ": a pool for " + prefabPool.prefab.name + " already exists.");
                return;
            }
            prefabPool.spawnPool = this;
            prefabPools.Add(prefabPool);
            prefabs[prefabPool.prefab.name] = prefabPool.prefab;
            if (prefabPool.preloadTime)
            {
                StartCoroutine(prefabPool.PreloadOverTime());
            }
            else
            {
                prefabPool.PreloadInstances();
            }
        }

        /// <summary>An instance of the pooled prefab of that name: a despawned one reactivated, or a new one.</summary>
        public Transform Spawn(string prefabName)
        {
            Transform prefab;
            if (!prefabs.TryGetValue(prefabName, out prefab))
            {
                throw new KeyNotFoundException("SpawnPool " + poolName + ": no prefab named '" + prefabName + "'.");
            }
            return Spawn(prefab, Vector3.zero, Quaternion.identity);
        }

        Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            PrefabPool prefabPool = GetPrefabPool(prefab);
            if (prefabPool == null)
            {
                prefabPool = new PrefabPool(prefab);
                CreatePrefabPool(prefabPool);
            }
            Transform inst = prefabPool.SpawnInstance(pos, rot);
            if (inst == null)
            {
                return null;
            }
            if (!dontReparent && inst.parent != group)
            {
                inst.SetParent(group, true);
            }
            return inst;
        }

        /// <summary>Deactivates a spawned instance and keeps it for the next Spawn.</summary>
        public void Despawn(Transform instance)
        {
            foreach (PrefabPool prefabPool in prefabPools)
            {
                if (prefabPool.IsSpawned(instance))
                {
                    prefabPool.DespawnInstance(instance);
                    return;
                }
            }
            Debug.LogError("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " was not spawned by this pool.");
        }

        PrefabPool GetPrefabPool(Transform prefab)
        {
            foreach (PrefabPool prefabPool in prefabPools)
            {
                if (prefabPool.prefab == prefab)
                {
                    return prefabPool;
                }
            }
            return null;
        }
    }

    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool preloadTime;
        public int preloadFrames = 2;
        public float preloadDelay;
        public bool limitInstances;
        public int limitAmount = 100;
        public bool limitFIFO;
        public bool cullDespawned;
        public int cullAbove = 50;
        public int cullDelay = 60;
        public int cullMaxPerPass = 5;

        internal SpawnPool spawnPool;
        readonly List<Transform> spawned = new List<Transform>();
        readonly List<Transform> despawned = new List<Transform>();
        bool culling;
        int made;

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        int TotalCount
        {
            get { return spawned.Count + despawned.Count; }
        }

        internal bool IsSpawned(Transform instance)
        {
            return spawned.Contains(instance);
        }

        internal Transform SpawnInstance(Vector3 pos, Quaternion rot)
        {
            // At the limit with FIFO, the oldest live instance is taken back and reused.
            if (limitInstances && limitFIFO && spawned.Count >= limitAmount && spawned.Count > 0)
            {
                DespawnInstance(spawned[0]);
            }
            Transform inst;
            if (despawned.Count == 0)
            {
                if (limitInstances && TotalCount >= limitAmount)
                {
                    return null;
                }
                inst = SpawnNew(pos, rot);
            }
            else
            {
                inst = despawned[0];
                despawned.RemoveAt(0);
                if (inst == null)
                {
                    return SpawnInstance(pos, rot);
                }
                inst.position = pos;
                inst.rotation = rot;
            }
            spawned.Add(inst);
            // PoolManager also broadcasts OnSpawned to the instance at this point. This stub only
            // activates the instance, so spawn handlers on it never run.
            inst.gameObject.SetActive(true);
            return inst;
        }

        internal void DespawnInstance(Transform inst)
        {
            spawned.Remove(inst);
            despawned.Add(inst);
            // PoolManager broadcasts OnDespawned to the instance before deactivating it. This stub
            // sends no message.
            inst.gameObject.SetActive(false);
            if (cullDespawned && !culling && TotalCount > cullAbove)
            {
                culling = true;
                spawnPool.StartCoroutine(CullDespawned());
            }
        }

        Transform SpawnNew(Vector3 pos, Quaternion rot)
        {
            GameObject go = InstanceHandler.InstantiatePrefab(prefab.gameObject, pos, rot);
            Transform inst = go.transform;
            made++;
            inst.name = prefab.name + made.ToString("000");
            if (!spawnPool.dontReparent)
            {
                inst.SetParent(spawnPool.group, true);
            }
            if (spawnPool.matchPoolScale)
            {
                inst.localScale = Vector3.one;
            }
            if (spawnPool.matchPoolLayer)
            {
                SetLayer(inst, spawnPool.gameObject.layer);
            }
            return inst;
        }

        static void SetLayer(Transform t, int layer)
        {
            t.gameObject.layer = layer;
            foreach (Transform child in t)
            {
                SetLayer(child, layer);
            }
        }

        internal void PreloadInstances()
        {
            while (TotalCount < preloadAmount)
            {
                if (limitInstances && TotalCount >= limitAmount)
                {
                    break;
                }
                Transform inst = SpawnNew(Vector3.zero, Quaternion.identity);
                spawned.Add(inst);
                DespawnInstance(inst);
            }
        }

        internal IEnumerator PreloadOverTime()
        {
            yield return new WaitForSeconds(preloadDelay);
            int frames = Mathf.Max(1, preloadFrames);
            int perFrame = Mathf.Max(1, Mathf.CeilToInt((float)(preloadAmount - TotalCount) / frames));
            while (TotalCount < preloadAmount && !(limitInstances && TotalCount >= limitAmount))
            {
                for (int i = 0; i < perFrame && TotalCount < preloadAmount; i++)
                {
                    Transform inst = SpawnNew(Vector3.zero, Quaternion.identity);
                    spawned.Add(inst);
                    DespawnInstance(inst);
                }
                yield return null;
            }
        }

        /// <summary>Every cullDelay seconds, destroys up to cullMaxPerPass despawned instances while the pool holds more than cullAbove.</summary>
        IEnumerator CullDespawned()
        {
            while (TotalCount > cullAbove)
            {
                yield return new WaitForSeconds(cullDelay);
                for (int i = 0; i < cullMaxPerPass && TotalCount > cullAbove && despawned.Count > 0; i++)
                {
                    Transform inst = despawned[0];
                    despawned.RemoveAt(0);
                    if (inst != null)
                    {
                        InstanceHandler.DestroyInstance(inst.gameObject);
                    }
                }
                if (despawned.Count == 0)
                {
                    break;
                }
            }
            culling = false;
        }
    }
}
