/*
 * Holds per-player data in memory: unlocked character ids, best results per room level, skill
 * config, room progress, win streak, the current room level and the player's own info. Each new
 * instance makes itself the static Instance, so the last one constructed is the one returned. Best
 * results are read and written at the index given by RoomLevel, and unlocking a new character
 * posts it through LC_HttpMgr. The guide step and the first-invite flag are read from and written
 * to PreferencesFactory rather than kept in fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using GameFramework;
using GameFramework.GameObjects;
using GameFramework.Preferences;
using Object = System.Object;
using System.Runtime.CompilerServices;
using XLua;
using System.Security.Cryptography;
using UnityEngine.Events;
using UnityEngine.Networking;
public class LC_PersistentData {
    public List<int> UnlockRoleLister;
    public List<float> BestTable;
    public Dictionary<int, SkillAttribute> skillConfigDics = new Dictionary<int, SkillAttribute>();
    public LC_RoomProgressData RoomProgressManager;
    public int ContinuityWin;
    private static LC_PersistentData mInstance;
    private LC_PlayerInfo selfInfo;
    /// <summary>
    /// int.MaxValue marks an unset level. RoomLevel reports it as 0, while IsLastRoom reads the raw
    /// field.
    /// </summary>
    private int roomLevel = int.MaxValue;
    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_get_Instance;
    private static DelegateBridge __Hotfix0_set_Instance;
    private static DelegateBridge __Hotfix0_InitRoomProgressData;
    private static DelegateBridge __Hotfix0_get_CodeUrl;
    private static DelegateBridge __Hotfix0_get_SelfInfo;
    private static DelegateBridge __Hotfix0_set_SelfInfo;
    private static DelegateBridge __Hotfix0_get_RoomLevel;
    private static DelegateBridge __Hotfix0_set_RoomLevel;
    private static DelegateBridge __Hotfix0_get_IsLastRoom;
    private static DelegateBridge __Hotfix0_GetProgress;
    private static DelegateBridge __Hotfix0_GetBest;
    private static DelegateBridge __Hotfix0_GetCharcterUnlock;
    private static DelegateBridge __Hotfix0_SetBest;
    private static DelegateBridge __Hotfix0_SetCharcterUnlock;
    private static DelegateBridge __Hotfix0_get_Guide;
    private static DelegateBridge __Hotfix0_set_Guide;
    private static DelegateBridge __Hotfix0_get_FirstEnterInvie;
    private static DelegateBridge __Hotfix0_set_FirstEnterInvie;

    public LC_PersistentData() {
        Instance = this;
        UnlockRoleLister = new List<int>();
        // Character 0 starts unlocked, so GetCharcterUnlock(0) is true for a new instance.
        UnlockRoleLister.Add(0);
        BestTable = new List<float>();
        if (_c__Hotfix0_ctor != null) {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp32(this);
        }
    }

    public static LC_PersistentData Instance {
        get {
            if (__Hotfix0_get_Instance != null) {
                return __Hotfix0_get_Instance.__Gen_Delegate_Imp581();
            }
            return mInstance;
        }
        private set {
            if (__Hotfix0_set_Instance != null) {
                __Hotfix0_set_Instance.__Gen_Delegate_Imp32(value);
                return;
            }
            mInstance = value;
        }
    }

    public void InitRoomProgressData(List<LC_RoomProgressInfo> _infos) {
        if (__Hotfix0_InitRoomProgressData != null) {
            __Hotfix0_InitRoomProgressData.__Gen_Delegate_Imp38(this, _infos);
            return;
        }
        // Replaces any previous progress data with a new LC_RoomProgressData built from the list.
        RoomProgressManager = new LC_RoomProgressData(_infos);
    }

    public string CodeUrl {
        get {
            if (__Hotfix0_get_CodeUrl != null) {
                return __Hotfix0_get_CodeUrl.__Gen_Delegate_Imp37(this);
            }
            return "http://wap.mathgame.example/activity/gameshare?uid=" + Global.userInfo.UID;
        }
    }

    public LC_PlayerInfo SelfInfo {
        get {
            if (__Hotfix0_get_SelfInfo != null) {
                return __Hotfix0_get_SelfInfo.__Gen_Delegate_Imp565(this);
            }
            return selfInfo;
        }
        set {
            if (__Hotfix0_set_SelfInfo != null) {
                __Hotfix0_set_SelfInfo.__Gen_Delegate_Imp38(this, value);
                return;
            }
            selfInfo = value;
        }
    }

    public int RoomLevel {
        get {
            if (__Hotfix0_get_RoomLevel != null) {
                return __Hotfix0_get_RoomLevel.__Gen_Delegate_Imp39(this);
            }
            // An unset level reads as 0, so GetBest and SetBest then use index 0.
            if (roomLevel == int.MaxValue) {
                return 0;
            }
            return roomLevel; }
        set {
            if (__Hotfix0_set_RoomLevel != null) {
                __Hotfix0_set_RoomLevel.__Gen_Delegate_Imp40(this, value);
                return;
            }
            roomLevel = value;
        }
    }

    public bool IsLastRoom {
        get {
            if (__Hotfix0_get_IsLastRoom != null) {
                return __Hotfix0_get_IsLastRoom.__Gen_Delegate_Imp41(this);
            }
            // True only when the level is exactly 4; an unset level (int.MaxValue) gives false.
            return roomLevel == 4;
        }
    }

    /// <summary>
    /// 获取进度
    /// </summary>
    public int GetProgress() {
        if (__Hotfix0_GetProgress != null) {
            return __Hotfix0_GetProgress.__Gen_Delegate_Imp39(this);
        }
        // Without a bridge this returns 0 every time.
        return 0;
    }

    /// <summary>
    /// 获取最佳
    /// </summary>
    public float GetBest() {
        if (__Hotfix0_GetBest != null) {
            return __Hotfix0_GetBest.__Gen_Delegate_Imp54(this);
        }
        // An out-of-range level returns 0. With 3 entries in BestTable, RoomLevel 3 or -1 gives 0,
        // while RoomLevel 2 gives BestTable[2].
        if (BestTable == null || RoomLevel >= BestTable.Count || RoomLevel < 0) {
            return 0;
        }
        return BestTable[RoomLevel];
    }

    public bool GetCharcterUnlock(int id) {
        if (__Hotfix0_GetCharcterUnlock != null) {
            return __Hotfix0_GetCharcterUnlock.__Gen_Delegate_Imp272(this, id);
        }
        return UnlockRoleLister.Contains(id);
    }

    public void SetBest(int best) {
        if (__Hotfix0_SetBest != null) {
            __Hotfix0_SetBest.__Gen_Delegate_Imp40(this, best);
            return;
        }
        // Only overwrites an existing entry and never grows BestTable, so a level with no slot is
        // ignored. The int value is stored as a float.
        if (RoomLevel >= BestTable.Count) {
            return;
        }
        BestTable[RoomLevel] = best;
    }

    public void SetCharcterUnlock(int id) {
        if (__Hotfix0_SetCharcterUnlock != null) {
            __Hotfix0_SetCharcterUnlock.__Gen_Delegate_Imp40(this, id);
            return;
        }
        // Duplicate ids are ignored, so the server post happens only the first time an id is
        // unlocked.
        if (!UnlockRoleLister.Contains(id)) {
            UnlockRoleLister.Add(id);
            LC_HttpMgr.Instance.PostUserUnlockCharacter(null);
        }
    }

    public int Guide {
        get {
            if (__Hotfix0_get_Guide != null) {
                return __Hotfix0_get_Guide.__Gen_Delegate_Imp39(this);
            }
            return PreferencesFactory.GetInt("lc.gd");
        }
        set {
            if (__Hotfix0_set_Guide != null) {
                __Hotfix0_set_Guide.__Gen_Delegate_Imp40(this, value);
                return;
            }
            PreferencesFactory.SetInt("lc.gd", value);
        }
    }

    public bool FirstEnterInvie {
        get {
            if (__Hotfix0_get_FirstEnterInvie != null) {
                return __Hotfix0_get_FirstEnterInvie.__Gen_Delegate_Imp41(this);
            }
            // True while the stored value is 0.
            return PreferencesFactory.GetInt("lc.ii")==0;
        }
        set {
            if (__Hotfix0_set_FirstEnterInvie != null) {
                __Hotfix0_set_FirstEnterInvie.__Gen_Delegate_Imp42(this, value);
                return;
            }
            // Any assignment, true or false, stores 1, so after the first set FirstEnterInvie
            // reads false.
            PreferencesFactory.SetInt("lc.ii", 1);
        }
    }
}
