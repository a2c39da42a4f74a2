/*
 * Loads one pet prefab from Resources and creates a pool named PetPrefabs for it. The pool
 * preloads two instances over ten frames, caps instances at two and culls despawned extras every
 * 30 seconds. It then spawns and despawns one instance once.
 */
using PathologicalGames;
using UnityEngine;

public class LOOK_PoolManager : MonoBehaviour
{
    private void Awake()
    {
        //预加载宠物预制体
        Transform go = Resources.Load<Transform>("Prefabs/Pet_Prefab/no0010/no0010_3");

        //池子名
        SpawnPool NewWarriorPool = PoolManager.Pools.Create("PetPrefabs");
        //限制设置
        NewWarriorPool.matchPoolLayer = false;
        NewWarriorPool.matchPoolScale = false;
        NewWarriorPool.dontReparent = false;

        //当物体不存在时(setActive(false))，会自动生成默认数量物体
        PrefabPool prefabPool = new PrefabPool(go);
        //预加载数量2个
        prefabPool.preloadAmount = 2;
        //打开加载时间
        prefabPool.preloadTime = true;
        //预加载帧数
        prefabPool.preloadFrames = 10;
        //延时加载时间
        prefabPool.preloadDelay = 0;
        //打开实例限制
        prefabPool.limitInstances = true;
        //允许最大实例数量
        prefabPool.limitAmount = 2;
        //允许recycle
        prefabPool.limitFIFO = true;
        //清理器
        prefabPool.cullDespawned = true;
        //超过此数量时清理
        prefabPool.cullAbove = 2;
        //清理时间间隔
        prefabPool.cullDelay = 30;
        //消除数目
        prefabPool.cullMaxPerPass = 5;
        //绑定池子
        NewWarriorPool.CreatePrefabPool(prefabPool);
        // Fetches the pool back by name, so this string must match the one given to Create.
        SpawnPool warriorPool = PoolManager.Pools["PetPrefabs"];
        //如果要从池中获取的物体提前做一些称识性的操作，Spawn时机一定要对
        Transform warrior = warriorPool.Spawn("no0010_3");
        // The spawned instance goes straight back to the pool for later spawns.
        warriorPool.Despawn(warrior);
    }
}
