/*
 * Message object carrying a single Count_Type that is set at construction and read-only
 * afterwards; the constructor passes the same value on to its bridge when one is set.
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

public class Msg_CountStar : BaseMessage {
    public readonly Count_Type type;
    private static DelegateBridge _c__Hotfix0_ctor;

    public Msg_CountStar(Count_Type _type) {
        type = _type;
        if (_c__Hotfix0_ctor != null) {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp580(this, _type);
        }
        return;
    }
}
