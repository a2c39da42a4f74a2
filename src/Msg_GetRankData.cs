/*
 * Message object with no data of its own, so its class alone identifies it to a receiver; the
 * constructor only calls its bridge when one is set.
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

public class Msg_GetRankData : BaseMessage {
    private static DelegateBridge _c__Hotfix0_ctor;

    public Msg_GetRankData() {
        if (_c__Hotfix0_ctor != null) {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp32(this);
        }
        return;
    }
}
