/*
 * Configures the shared UIMenuControl for the current scene from inspector settings. Start
 * registers this component and its NPC with the menu and applies button visibility, the keyboard
 * and submit-button overrides, the error clip and the task lights. It also schedules the first
 * voice tip after DelayTime. OnEnable and OnDisable track visibility in m_isShow, so the delayed
 * tip is skipped if this object was disabled in the meantime. EndGame plays the timeline
 * directors.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Playables;
using GameFramework.GameObjects.Components;
using XLua;
using Object = UnityEngine.Object;

/// <summary>
/// 挂在需要UI按钮控制的脚本上，运行时根据情况加载相必要的按钮
/// </summary>
[Serializable]
public class BtnState
{
    public bool isShowVoice = true;
    public bool isShowGuide = true;
    public bool isShowKeyBoard = false;
    public bool isShowSubmit = false;
}
[Serializable]
public class AudioTalk
{
    public AudioClip audioClipTips;
    public TalkNpc talkNpc;
}
//相关类初始化
public partial class UIBtnControl : MonoBehaviour
{
    [Tooltip("UI按钮显示情况")]
    public BtnState btnState;
    [Tooltip("是否使用其他键盘")]
    public bool isUseOtherKeyBoard;

    [Tooltip("特殊键盘的Transform")]
    public Transform transNowKeyBoard;
    [Header("特殊键盘的提交按键")]
    public Transform transNowSubmitBtn;
    [HideInInspector]public bool isNewUIBtnCtrl = true;
    //NPC提示
    public TalkNpc talknpc;
    public int audioTipsIndexOfGameTips;

    //NPC语音提示池
    public AudioTalk[] GameTipsTalk;
    //游戏中错误提示语音
    public AudioTalk ErrorTipAudio;

    public Action CallBack_EndkekeGoodJob;

    [Tooltip("是否可以暂停")]
    public bool isCanPause = true;
    [Tooltip("延迟多少秒执行语音提示")]
    public float DelayTime;

    [Tooltip("题目数量(灯)")]
    public int TaskCount;
    public bool isDestoryOldTaskLight;
    private bool m_isShow = true;

    void Start()
    {
        isNewUIBtnCtrl = true;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.NowTalkNpc = talknpc;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.uiBtnCtrl = this;
        //界面按钮显示
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetUIBtnState(btnState);
        //是否使用其他键盘
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetOtherKeyBoard(isUseOtherKeyBoard, transNowKeyBoard);
        //是否有其他按钮
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetOtherSubmitBtn(transNowSubmitBtn);
        //错误语音
        if (ErrorTipAudio != null)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetWrongAudioClip(ErrorTipAudio);
        }
        //开始语音 npc播报一次
        if (GameTipsTalk != null && GameTipsTalk.Length > 0)
        {
            // A nonzero delay calls UiMaskImageState(true, false) while waiting; a zero delay
            // still goes through DelayedCall.
            if (DelayTime != 0.0f)
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false);
            // The check inside runs when the delay ends, not when the call is scheduled. Disabling
            // this object or closing the menu during the delay therefore drops the tip. Playback
            // starts at index 0 of GameTipsTalk.
            DOVirtual.DelayedCall(
                DelayTime,
                () =>
                {
                    //游戏未退出且界面显示 才开始语音播报
                    if (m_isShow && SingleFrameworkWithPrefab<UIMenuControl>.isSimpleShow()) 
                        SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayAudioTipsVoice(0,GameTipsTalk);
                    
                }
            );
        }
        //小灯
        if (TaskCount > 0)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.AddLight(TaskCount,isDestoryOldTaskLight);
        }
        // isCanPause is cleared at the end of Start, whatever its inspector value.
        isCanPause = false;
    }

    public void EndGame()
    {
        Debug.Log("不结算 继续播放动画");
        // Nothing happens unless timeLine is set. hideObj and FtimeLine are each optional and are
        // only handled inside this check.
        if(timeLine!=null)
        {
            if (hideObj != null)
                hideObj.SetActive(false);
            PlayableDirector timeLine1 = timeLine.GetComponent<PlayableDirector>();
            timeLine1.Play();
            if (FtimeLine != null)
            {
                PlayableDirector F_timeLine1 = FtimeLine.GetComponent<PlayableDirector>();
                F_timeLine1.Play();
            }
        }
    }

    void OnEnable()
    {
        m_isShow = true;
    }

    void OnDisable()
    {
        m_isShow = false;
    }
}
