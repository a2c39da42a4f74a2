/*
 * A MonoBehaviour whose Start and Update have empty bodies; it only does something when the static
 * bridges are set, and they then receive the constructor, Start and Update calls.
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

public class LC_MasterSite : MonoBehaviour {
    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_Start;
    private static DelegateBridge __Hotfix0_Update;

    public LC_MasterSite() {
        if (_c__Hotfix0_ctor != null) {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp32(this);
        }
        return;
    }

    /// <summary>
    /// With no bridge set, Start and Update leave the component doing nothing.
    /// </summary>
    void Start() {
        if (__Hotfix0_Start != null) {
            __Hotfix0_Start.__Gen_Delegate_Imp32(this);
            return;
        }
    }

    void Update() {
        if (__Hotfix0_Update != null) {
            __Hotfix0_Update.__Gen_Delegate_Imp32(this);
            return;
        }
    }
}
