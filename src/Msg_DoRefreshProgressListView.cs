/*
 * Message object carrying an int type that defaults to 0 when the constructor is called without
 * one; the field is readonly, and the constructor hands the value to its bridge when one is set.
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

public class Msg_DoRefreshProgressListView : BaseMessage {
    public readonly int type;
    private static DelegateBridge _c__Hotfix0_ctor;

    public Msg_DoRefreshProgressListView(int _type = 0) {
        type = _type;
        if (_c__Hotfix0_ctor != null) {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp40(this, _type);
        }
        return;
    }
}
