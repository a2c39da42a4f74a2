namespace PathologicalGames
{
    using System;
    using UnityEngine;

    public static class PoolManager
    {
        /// <summary>
        /// The Pools static instance containing all the existing SpawnPool instances. Store this Instance for faster access if by name access is used many times.
        /// </summary>
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public static partial class InstanceHandler
    {
        //Instantiate / Destroy objects for the pools used by all custom SpawnPools
        internal static GameObject InstantiatePrefab(GameObject prefab, Vector3 pos, Quaternion rot)
        {
            // An assigned handler replaces Unity's Instantiate entirely for every pool.
            if (InstantiateDelegates != null)
            {
                return InstantiateDelegates(prefab, pos, rot);
            }
            return UnityEngine.Object.Instantiate<GameObject>(prefab, pos, rot);
        }

        internal static void DestroyInstance(GameObject instance)
        {
            // With a handler assigned, Object.Destroy is skipped, so the handler must dispose of
            // the instance itself.
            if (DestroyDelegates != null)
            {
                DestroyDelegates(instance);
            }
            else
            {
                UnityEngine.Object.Destroy(instance);
            }
        }

    }

}
