/*
 * Message object carrying one LC_PlayerInfo that is fixed at construction and stored as given,
 * without a null check; the constructor forwards it to its bridge when one is set.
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

public class Msg_PlayerJoin : BaseMessage {
    public readonly LC_PlayerInfo Info;
    private static DelegateBridge _c__Hotfix0_ctor;

    public Msg_PlayerJoin(LC_PlayerInfo _info) {
        Info = _info;
        if (_c__Hotfix0_ctor != null) {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp38(this, _info);
        }
        return;
    }
}
