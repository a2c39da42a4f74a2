/*
 * Runs in the loading scene. Awake frees asset bundles and memory and pauses sound effects. Start
 * then either shows the world name broadcast UI, or shows the LoadingScene UI and begins loading
 * the next scene one frame later; OnDisable hides that UI again.
 */
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameFramework.GameStructure.Levels.ObjectModel;
using GameFramework.GameStructure.Game;
using GameFramework.GameStructure.Worlds.ObjectModel;
using UnityEngine.SceneManagement;
using GameFramework.Preferences;
using UnityEngine.Profiling;
using UnityEngine.Networking;

public class newloading:MonoBehaviour
{
    void Awake()
    {
        Global.SetRequestedLandscapeOrientation();

        SingleFramework<ABManager>.Instance.UnLoadAllAb();

        // Collect, wait for finalizers, then collect again, so that objects released by finalizers
        // are reclaimed too.
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        System.GC.Collect();

        //如果场景总关闭音乐
        if (GameManager.Instance != null)
        {
            GameManager.Instance.PauseEffect();
        }
    }

    // Use this for initialization
    void Start()
    {
        InitGameData();
        ToolKit.nextScene_bo = true;
        // The broadcast UI is shown only when it is requested and GlobalFunManager does not block
        // moving to the world; otherwise the scene load starts here.
        if (Global.needWorldNameBroadcast && !GlobalFunManager.CantPartToWorld)
        {
            SingleFrameworkWithPrefab<WorldNameBroadcastUI>.simpleShow();
        }
        else
        {
            StartCoroutine(DelayedAFrame());
            SingleFrameworkWithPrefab<LoadingScene>.simpleShow();
        }
    }

    private void InitGameData()
    {
    }

    IEnumerator DelayedAFrame()
    {
        // Deferring to the end of the frame puts the progress post and the scene load after the
        // LoadingScene UI shown in Start.
        yield return new WaitForEndOfFrame();

        SingleFramework<DataManager>.Instance.PostUserProgress();
        // Close mode loads through the loadScene coroutine; any other ClassShowType uses
        // FastLoadScene.
        if (SingleFramework<TestManager>.Instance.ClassShowType == ClassType.Close)
        {
            StartCoroutine(SingleFramework<ABManager>.Instance.loadScene()); //第一次加载资源和场景
        }
        else
        {
            U.Log("这里加载场景第一步");
            SingleFramework<ABManager>.Instance.FastLoadScene();            //第一次加载资源和场景
        }
    }

    void OnDisable()
    {
        if (SingleFrameworkWithPrefab<LoadingScene>.isSimpleShow())
        {
            SingleFrameworkWithPrefab<LoadingScene>.simpleHide();
        }
    }
}
