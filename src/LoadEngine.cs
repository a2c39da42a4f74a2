/*
 * Registers an empty completion callback with the async load manager on Start, then runs a
 * coroutine that only waits 0.1 seconds.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 加载资源管理
/// </summary>
public class LoadEngine : SingleFramework<LoadEngine>
{
    void Start()
    {
        SingleFramework<AsyncLoadManager>.Instance.OnAllOverCallBack(() =>
        {
        });
        StartCoroutine(LoadResources());
    }


    IEnumerator LoadResources()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
