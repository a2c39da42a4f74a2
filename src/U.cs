/*
 * Wraps Unity logging so output appears only when Global.market equals one of two values. Also
 * defines a button action that hides a monster object and loads the loading scene for a matching
 * level.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using DG.Tweening;
using UnityEngine.Networking;
using XLua;
using UnityEngine.Audio;
using GameFramework.GameStructure;
using GameFramework.UI.Buttons.Components.AbstractClasses;

/// <summary>
/// 后期修改扩展此类
/// </summary>
public static class U
{
    public static void L(params object[] strs)
    {
        // The line starts with the current time and a marker, and each argument is appended
        // followed by six spaces. The string is built even when the market check drops it.
        string str = DateTime.Now + " ==@@==> ";
        if (strs.Length != 0)
        {
            for (int i = 0; i < strs.Length; i++)
            {
                str = str + strs[i] + "      ";
            }
        }
        if (Global.market == "Umeng" || Global.market == "Umeng1")
        {
            Debug.Log(str);
        }
    }
    public static void Log(object message)
    {
        if (Global.market == "Umeng" || Global.market == "Umeng1")
        {
            Debug.Log(message);
        }
    }

    public static void LogError(object message)
    {
        if (Global.market == "Umeng" || Global.market == "Umeng1")
        {
            Debug.LogError(message);
        }
    }

    public static void LogWarning(object message)
    {
        if (Global.market == "Umeng" || Global.market == "Umeng1")
        {
            Debug.LogWarning(message);
        }
    }
}

/// <summary>
/// 结束喷发怪物，显示继续UI
/// </summary>
public class onButtonClickCloseMonsterAndShowContinuePanel : OnButtonClick
{
    // 喷发怪物的物体
    [SerializeField] private GameObject monster;

    public override void OnClick()
    {
        // With no monster assigned, the click does nothing.
        if (monster!=null)
        {
            // 取消喷发怪物
            monster.gameObject.SetActive(false);
            // 决策规划，播放CG
            for (int i = 0; i < GameManager.Instance.Worlds.Selected.Levels.Items.Length; i++)
            {
                // Every level of the selected world is checked, and the cast through object throws
                // if an item is not a CustomLevel.
                CustomLevel _level = (CustomLevel)(object)GameManager.Instance.Worlds.Selected.Levels.Items[i];
                if (_level.belongToScollViewIndex == BelongToScollView.魔数总结_2)
                {
                    ToolKit.loadName = _level.firstscenename;
                    _level.Watched = true;
                    // SceneManager.LoadScene finishes on a later frame, so the loop keeps going.
                    // When several levels match, all are marked watched and loadName keeps the
                    // last one.
                    SceneManager.LoadScene("loading");
                }
            }


        }
    }
}
