/*
 * Runs the loading screen shown between the room and the game scene. Load fills the four player
 * rows from LC_Room's seats, starts an additive async load of LC_GameHall's gameScene with
 * activation held back, shows a random tip and destroys several popup windows. Update sets isLoad
 * once the async load reaches 0.9, which lets the local player's row pass 99%. When every row
 * reports ready, Update calls EnterGame once to activate the scene, hide the hall and hide this
 * screen two seconds later. In the hall's TEST mode, Load skips all of this and opens the rank
 * room with random results instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GameFramework;
using GameFramework.GameObjects;
using GameFramework.Preferences;
using Object = System.Object;
using System.Runtime.CompilerServices;
using XLua;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;
using GameFramework.Messaging;
using UnityEngine.EventSystems;
using UnityEngine.Animations;

public class LC_Loading : SingleFrameworkWithPrefab<LC_Loading> {
    [HideInInspector]
    public LC_LoadItem[] loadItems;
    [HideInInspector]
    public bool isLoad;
    string[] tips;
    Text txt_tip;
    Tween tween_tip;
    /// <summary>
    /// Makes EnterGame run only once per Load; Load resets it to false.
    /// </summary>
    bool isReady;
    /// <summary>
    /// Scene load handle created by LoadLevelRoutine; Update does nothing while it is null.
    /// </summary>
    AsyncOperation async;
    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_Start;
    private static DelegateBridge __Hotfix0_InitComponent;
    private static DelegateBridge __Hotfix0_Load;
    private static DelegateBridge __Hotfix0_DestroyUI;
    private static DelegateBridge __Hotfix0_DestroyUI2Type;
    private static DelegateBridge __Hotfix0_Update;
    private static DelegateBridge __Hotfix0_testRank;
    private static DelegateBridge __Hotfix0_EnterGame;
    private static DelegateBridge __Hotfix0_LoadLevel;
    private static DelegateBridge __Hotfix0_SetActiveScene;
    private static DelegateBridge __Hotfix0_StartTips;
    private static DelegateBridge __Hotfix0_InitTips;

    public LC_Loading() {
        if (_c__Hotfix0_ctor != null) {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp32(this);
        }
        return;
    }

    void Start() {
        if (__Hotfix0_Start != null) {
            __Hotfix0_Start.__Gen_Delegate_Imp32(this);
        } else {
            InitComponent();
            InitTips();
        }
    }

    void InitComponent() {
        if (__Hotfix0_InitComponent != null) {
            __Hotfix0_InitComponent.__Gen_Delegate_Imp32(this);
            return;
        }
        var tip = transform.Find("tips");
        txt_tip = tip.GetComponent<Text>();
        var items = transform.Find("loadItems");
        loadItems = new LC_LoadItem[4];
        for (int i = 0; i < items.childCount; i++) {
            var item = items.GetChild(i).GetComponent<LC_LoadItem>();
            loadItems[i] = item;
        }
        return;
    }

    public void Load() {
        if (__Hotfix0_Load != null) {
            __Hotfix0_Load.__Gen_Delegate_Imp32(this);
            return;
        }
        LC_HttpMgr.Instance.UploadProgress(null);
        if (SingleFrameworkWithPrefab<LC_GameHall>.Instance.TEST) {
            testRank();
        } else {
            isLoad = false;
            isReady = false;
            // Covers a call to Load that comes before Start has filled loadItems.
            if (loadItems == null || loadItems.Length == 0) {
                InitComponent();
            }
            for (var i = 0; i < loadItems.Length; i++) {
                // Row i shows the player in seat i of LC_Room, so the room needs at least as many
                // seats as loadItems has slots.
                loadItems[i].InitItem(SingleFrameworkWithPrefab<LC_Room>.Instance.sites[i].player_info);
            }
            StartCoroutine(LoadLevel(SingleFrameworkWithPrefab<LC_GameHall>.Instance.gameScene));
            // Moving this screen to the end of its parent's children makes it draw over its
            // sibling UI.
            transform.SetAsLastSibling();
            StartTips();
            DestroyUI();
        }
        return;
    }

    void DestroyUI() {
        if (__Hotfix0_DestroyUI != null) {
            __Hotfix0_DestroyUI.__Gen_Delegate_Imp32(this);
            return;
        }
        DestroyUI2Type<LC_Invite>();
        DestroyUI2Type<LC_CardShareUI>();
        DestroyUI2Type<LC_ChangeName>();
        DestroyUI2Type<LC_ShowTip>();
        return;
    }

    void DestroyUI2Type<T>() where T :SingleFrameworkWithPrefab<T> {
        if (__Hotfix0_DestroyUI2Type != null) {
            __Hotfix0_DestroyUI2Type.InvokeSessionStart();
            __Hotfix0_DestroyUI2Type.InParam<LC_Loading>(this);
            __Hotfix0_DestroyUI2Type.Invoke(0);
            __Hotfix0_DestroyUI2Type.InvokeSessionEnd();
        } else {
            // Only an existing instance is destroyed. Unity's Equals treats an already destroyed
            // object as equal to null, so such a window is skipped.
            if (SingleFrameworkWithPrefab<T>.Inst != null) {
                var ins = SingleFrameworkWithPrefab<T>.Inst;
                if (!ins.Equals(null)) {
                    var prefab = SingleFrameworkWithPrefab<T>.Inst;
                    Destroy(prefab.gameObject);
                }
            }
        }
    }

    void Update() {
        if (__Hotfix0_Update != null) {
            __Hotfix0_Update.__Gen_Delegate_Imp32(this);
            return;
        }
        if (async == null) {
            return;
        }
        // Unity stops an async load with allowSceneActivation off at 0.9, so 0.9 means the scene
        // data is loaded and waiting.
        if (async.progress >= 0.9f) {
            isLoad = true;
        }
        if (!isReady) {
            // Returns at the first row still loading, so EnterGame runs on the first frame where
            // all rows are ready.
            for (var i = 0; i < loadItems.Length; i++) {
                if (!loadItems[i].IsReady()) {
                    return;
                }
            }
            isReady = true;
            EnterGame();
        }
        return;
    }

    void testRank() {
        if (__Hotfix0_testRank != null) {
            __Hotfix0_testRank.__Gen_Delegate_Imp32(this);
            return;
        }
        DestroyUI();
        SingleFrameworkWithPrefab<LC_RankRoom>.simpleShow(transform.parent);
        // Test data: seat order gives the rank, time is 60 to 69, seat 0 always wins and each
        // other seat wins with even odds.
        var infos = new LC_RankSiteInfo[4];
        for (var i = 0; i < infos.Length; i++) {
            var info = new LC_RankSiteInfo {
                playerInfo = SingleFrameworkWithPrefab<LC_Room>.Instance.sites[i].player_info,
                rank = i,
                time = UnityEngine.Random.Range(60, 70),
                isWin = (i == 0 || UnityEngine.Random.Range(0, 2) == 1)
            };
            infos[i] = info;
        }
        SingleFrameworkWithPrefab<LC_RankRoom>.Instance.InitRoom(infos, SingleFrameworkWithPrefab<LC_GameHall>.Instance.isWin);
        SingleFrameworkWithPrefab<LC_Room>.Instance.hide();
        hide();
        return;
    }

    void EnterGame() {
        if (__Hotfix0_EnterGame != null) {
            __Hotfix0_EnterGame.__Gen_Delegate_Imp32(this);
            return;
        }
        // Releases the additive load that LoadLevelRoutine started with activation held back, so
        // the scene can finish and activate.
        async.allowSceneActivation = true;
        SingleFrameworkWithPrefab<LC_GameHall>.Instance.SetClickEffect(false);
        SingleFrameworkWithPrefab<LC_GameHall>.Instance.Hide();
        DOVirtual.DelayedCall(2f, () => { hide(); });
        return;
    }

    IEnumerator LoadLevel(string sceneName) {
        if (__Hotfix0_LoadLevel != null) {
            // When a bridge is set, the object it returns becomes the coroutine; otherwise
            // LoadLevelRoutine runs.
            return (IEnumerator)__Hotfix0_LoadLevel.__Gen_Delegate_Imp422(this, sceneName);
        }
        return LoadLevelRoutine(sceneName);
    }

    IEnumerator LoadLevelRoutine(string sceneName) {
        async = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
        // Held false so the load waits at 0.9 until every row is ready and EnterGame releases it.
        async.allowSceneActivation = false;
        // Yielding the operation waits for it to complete, which only happens after activation is
        // allowed.
        yield return async;
        yield break;
    }

    protected void SetActiveScene() {
        if (__Hotfix0_SetActiveScene != null) {
            __Hotfix0_SetActiveScene.__Gen_Delegate_Imp32(this);
            return;
        }
        var targetScene = SceneManager.GetSceneByName(SingleFrameworkWithPrefab<LC_GameHall>.Instance.gameScene);
        // Only a loaded scene is made active; if the scene is not loaded yet, the active scene is
        // left unchanged.
        if (targetScene.isLoaded) {
            SceneManager.SetActiveScene(targetScene);
        }
        return;
    }

    void StartTips() {
        if (__Hotfix0_StartTips != null) {
            __Hotfix0_StartTips.__Gen_Delegate_Imp32(this);
            return;
        }
        // Fills tips lazily in case Start has not run yet, so Load can show a tip before Start.
        if (tips == null || tips.Length == 0) {
            InitTips();
        }
        // The integer Random.Range excludes the maximum, so rnd is always a valid index from 0 to
        // tips.Length - 1.
        var rnd = UnityEngine.Random.Range(0, tips.Length);
        var tip = tips[rnd];
        txt_tip.text = string.Format("小知识 : {0}", tip);
        return;
    }

    void InitTips() {
        if (__Hotfix0_InitTips != null) {
            __Hotfix0_InitTips.__Gen_Delegate_Imp32(this);
            return;
        }
        tips = new string[] {
            "学好数的分合，可以加快运算速度哦",
            "凑十法：看大数,分小数, 凑成十, 加剩数",
            "十几加减几，十位不变个位相加减",
            "想想对应的加法，可以快速计算减法哦",
            "将十几合理分解，有助于加快运算速度",
            "一个加数增加几，另一个加数减少几，和不变",
            "先算差值，然后平分，可以加快运算速度",
            "熟练乘法口诀，可以加快运算速度"
        };
        return;
    }
}
