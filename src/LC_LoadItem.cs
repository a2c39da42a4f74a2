/*
 * Drives one player's row on the loading screen, showing a percentage that climbs at a random
 * speed each frame until it reaches 100. InitItem binds the player's name, level and head icon,
 * resets progress to 1 and starts loading. Update then advances progress and refreshes the label
 * through UpdateItem, and IsReady turns true once loading stops. For the local player the count is
 * held at 99 until LC_Loading's isLoad flag is set, so that row cannot finish before the scene has
 * loaded. When the matching static bridge is set, each method hands the call to it and skips its
 * own body.
 */
using System;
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

public class LC_LoadItem : LC_UpateItem {
    private Text m_txt_name;
    private Text m_txt_progress;
    private LC_LevelItem m_levelItem;
    private LC_HeadIcon m_headIcon;
    /// <summary>
    /// Percent gained per second. InitItem draws it from 50 to 99 (the integer Random.Range
    /// excludes the upper bound), so a row goes from 1 to 100 in roughly one to two seconds.
    /// </summary>
    int speed;
    float progress;
    bool isLoad;
    LC_PlayerInfo player_info;
    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_Init;
    private static DelegateBridge __Hotfix0_InitItem;
    private static DelegateBridge __Hotfix0_UpdateItem;
    private static DelegateBridge __Hotfix0_StartLoad;
    private static DelegateBridge __Hotfix0_StopLoad;
    private static DelegateBridge __Hotfix0_IsReady;
    private static DelegateBridge __Hotfix0_Update;

    public LC_LoadItem() {
        progress = 1;
        if (_c__Hotfix0_ctor != null) {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp32(this);
        }
        return;
    }

    public override void Init() {
        if (__Hotfix0_Init != null) {
            __Hotfix0_Init.__Gen_Delegate_Imp32(this);
            return;
        }
        if (isInit) {
            return;
        }
        isInit = true;
        // The name label is found by child index 2 rather than by name, so it depends on the child
        // order in the prefab.
        m_txt_name = transform.GetChild(2).GetComponent<Text>();
        m_txt_progress = transform.Find("progress").GetComponent<Text>();
        m_levelItem = transform.Find("level_item").GetComponent<LC_LevelItem>();
        m_headIcon = transform.Find("headIcon").GetComponent<LC_HeadIcon>();
        return;
    }

    public void InitItem(LC_PlayerInfo info) {
        if (__Hotfix0_InitItem != null) {
            __Hotfix0_InitItem.__Gen_Delegate_Imp38(this, info);
            return;
        }
        Init();
        isLoad = false;
        progress = 1;
        speed = UnityEngine.Random.Range(50, 100);
        m_txt_progress.text = "1%";
        m_txt_name.text = info.name;
        m_levelItem.InitItem(info.level);
        StartLoad();
        m_headIcon.InitItem(info.headIcon);
        player_info = info;
        return;
    }

    public override void UpdateItem() {
        if (__Hotfix0_UpdateItem != null) {
            __Hotfix0_UpdateItem.__Gen_Delegate_Imp32(this);
            return;
        }
        // Floors, then clamps to 1..100: progress 57.8 shows "57%", and an overshoot such as 101.3
        // shows "100%".
        m_txt_progress.text = string.Format("{0}%", Mathf.Clamp(Mathf.Floor(progress), 1, 100));
        return;
    }

    void StartLoad() {
        if (__Hotfix0_StartLoad != null) {
            __Hotfix0_StartLoad.__Gen_Delegate_Imp32(this);
            return;
        }
        isLoad = true;
        return;
    }

    void StopLoad() {
        if (__Hotfix0_StopLoad != null) {
            __Hotfix0_StopLoad.__Gen_Delegate_Imp32(this);
            return;
        }
        isLoad = false;
        return;
    }

    public bool IsReady() {
        if (__Hotfix0_IsReady != null) {
            return __Hotfix0_IsReady.__Gen_Delegate_Imp41(this);
        }
        return !isLoad;
    }

    void Update() {
        if (__Hotfix0_Update != null) {
            __Hotfix0_Update.__Gen_Delegate_Imp32(this);
            return;
        }
        if (isLoad && player_info != null) {
            // Uses the fixed unscaled timestep, so the gain is the same on every frame whatever
            // the frame rate or Time.timeScale.
            progress += Time.fixedUnscaledDeltaTime * speed;
            if (player_info.id == Global.userInfo.UID && !SingleFrameworkWithPrefab<LC_Loading>.Instance.isLoad) {
                progress = Mathf.Clamp(progress, 1, 99);
            }
            UpdateItem();
            // Clearing isLoad here makes IsReady return true and stops further progress updates
            // for this row.
            if (progress >= 100) {
                isLoad = false;
            }
        }
        return;
    }
}
