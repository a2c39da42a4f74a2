/*
 * Sets up the login panel once. It looks up the panel and an icon, removes one button, hides the
 * icon, shrinks another button to zero scale, and registers a handler that opens the LC_ChangeName
 * prefab above the login UI after a successful login. CloseSelf destroys the whole login object.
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

public class LC_Login : LoginPanel {
    bool isInit;
    GameObject mLoginPanel;
    GameObject mKekeicon;
    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_InitLogin;
    private static DelegateBridge __Hotfix0_CloseSelf;

    public LC_Login() {
        if (_c__Hotfix0_ctor != null) {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp32(this);
        }
        return;
    }

    public void InitLogin() {
        if (__Hotfix0_InitLogin != null) {
            __Hotfix0_InitLogin.__Gen_Delegate_Imp32(this);
            return;
        }
        // The guard keeps repeat calls from adding the success handler again, which would open one
        // name window per call.
        if (isInit) {
            return;
        }
        mLoginPanel = transform.Find("Tran/LoginPanel").gameObject;
        mKekeicon = transform.Find("Tran/kekeicon").gameObject;
        UnityEngine.Object.Destroy(transform.Find("Tran/LoginPanel/btn_phone1").gameObject);
        mKekeicon.SetActive(false);
        LoginSuccessAction += () => {
            // The prefab is loaded from Resources each time the handler runs, parented beside this
            // panel, then moved last so it draws on top.
            var ui = (GameObject)Instantiate(Resources.Load("LC_ChangeName"), transform.parent);
            ui.transform.SetAsLastSibling();
        };
        isInit = true;
        // Hidden by zero scale while its object stays active.
        transform.Find("Tran/LoginPanel/btn_grid").localScale = Vector3.zero;
        return;
    }

    public void CloseSelf() {
        if (__Hotfix0_CloseSelf != null) {
            __Hotfix0_CloseSelf.__Gen_Delegate_Imp32(this);
            return;
        }
        Destroy(gameObject);
        return;
    }
}
