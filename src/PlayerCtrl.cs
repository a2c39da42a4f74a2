/*
 * Controls the player's runner. InitInfo adds a PlayerFSM, and ChangeState maps each RoleStateType
 * onto a player state class. Keyboard input fills the first "?" answer slot, and filling the last
 * slot runs GetIsRightWithAns, which compares every slot with the question's answers and routes to
 * InputWrongFun or RoleAnsRight. When TriggerSpeicalQuestion has set the special-question text
 * meshes, input goes to SpecialQuestionBank instead, until its callback empties that list. Both
 * outcomes update per-question statistics and block input with the UI mask for a short time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using XLua;

[Hotfix]
public class PlayerCtrl : Parkour_Role
{
    /// <summary>
    /// Shake settings used by InputWrongFun on each wrong slot; listWrongIndexs is cleared and
    /// reused on every check.
    /// </summary>
    private float shakeTime;
    private Vector3 shakeV3;
    private List<int> listWrongIndexs;

    public PlayerCtrl()
    {
        // Default shake: 0.75 s with strength 0.15 on each axis.
        shakeTime = 0.75f;
        shakeV3 = new Vector3(0.15f, 0.15f, 0.15f);
        listWrongIndexs = new List<int>();
    }

    /// <summary>
    /// 玩家的FSM
    /// </summary>
    public PlayerFSM playerFSM { get; set; }

    #region "---Function---"
    private void Awake()
    {
    }

    private void Start()
    {
    }

    /// <summary>
    /// 初始化角色信息
    /// </summary>
    public override void InitInfo(int num, Model_Hero hero)
    {
        base.InitInfo(num, hero);

        transform.Find(_str_imageTip_Player).gameObject.SetActive(true);

        _textTitleInfo.color = SingleFramework<ParkourLoadSceneData>.Instance.NowPlayerNameColor;

        // ChangeState uses playerFSM, so InitInfo must run before any state change.
        playerFSM = gameObject.AddComponent<PlayerFSM>();
        playerFSM.Owner = this;
    }

    public override void ChangeState(RoleStateType state)
    {
        // Base handling runs first, then the matching FSM state. Jump also plays effect clip 10,
        // and unlisted states change nothing more here.
        base.ChangeState(state);
        switch (state)
        {
            case RoleStateType.idle:
                playerFSM.ChangeState<PlayerIdleState>();
                break;
            case RoleStateType.run:
                playerFSM.ChangeState<PlayerRunState>();
                break;
            case RoleStateType.idleRun:
                playerFSM.ChangeState<PlayerStandRunState>();
                break;
            case RoleStateType.jump:
                SingleFramework<Parkour_UIManager>.Instance.PlayEffectClip(10);
                playerFSM.ChangeState<PlayerJumpState>();
                break;
            case RoleStateType.victory:
                playerFSM.ChangeState<PlayerVictoryState>();
                break;
            case RoleStateType.defeated:
                playerFSM.ChangeState<PlayerDefeatedState>();
                break;
            case RoleStateType.stopRun:
                playerFSM.ChangeState<PlayerStopRunState>();
                break;
            case RoleStateType.limit:
                playerFSM.ChangeState<PlayerLimitState>();
                break;
            default:
                break;
        }
    }
    #endregion


    #region "---KeyBoard---"
    /// <summary>
    /// Example: slots "?","?" and input "4" give "4","?"; input "2" then fills the last slot and
    /// triggers the check. Input is ignored once no slot shows "?".
    /// </summary>
    public void PlayerOnClickKeyBoard(string _str)
    {
        if (list_OtherTextMeshs != null && list_OtherTextMeshs.Count > 0)
        {
            SingleFramework<SpecialQuestionBank>.Instance.OnInputClick(_str);
        }
        else
        {
            for (var i = 0; i < list_AnsText.Count; i++)
            {
                if (list_AnsText[i].text.Equals("?"))
                {
                    list_AnsText[i].text = _str;
                    if (i == list_AnsText.Count - 1)
                        GetIsRightWithAns();
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Slots are compared by index, so list_strAns needs at least as many entries as there are
    /// slots. Example: slots "4","3" against answer "4","2" give wrong index [1].
    /// </summary>
    public bool GetIsRightWithAns()
    {

        listWrongIndexs.Clear();
        for (var i = 0; i < list_AnsText.Count; i++)
        {
            if (list_AnsText[i].text != _nowQuestionInfo.list_strAns[i])
                listWrongIndexs.Add(i);
        }

        if (listWrongIndexs.Count != 0)
        {
            InputWrongFun(listWrongIndexs);
            return false;
        }
        else
        {
            RoleAnsRight();
            return true;
        }
    }


    public void InputWrongFun(List<int> _listWrongIndexs)
    {
        //主动记录出错
        if (ParkourGlobalData.dics_StatisticalQuestionData.ContainsKey(_nowQuestionInfo.questionBankID))
        {
            // Errors are counted only for questions already in the statistics dictionary.
            ParkourGlobalData.dics_StatisticalQuestionData[_nowQuestionInfo.questionBankID].errorCount++;
        }

        //增加遮罩板
        SingleFramework<Parkour_UIManager>.Instance.SetMaskImageState(true);

        ChangeExpression(107, true);

        SingleFramework<Parkour_UIManager>.Instance.PlayEffectClip(1);

        //格子抖动
        for (var i = 0; i < _listWrongIndexs.Count; i++)
        {
            var index = _listWrongIndexs[i];
            // The shake takes duration, strength, vibrato 10, randomness 90 and no snapping.
            list_AnsText[index].transform.DOShakePosition(shakeTime, shakeV3 ,10,90,false);
        }
        //先等待动作全部完成
        DOVirtual.DelayedCall(1f, delegate ()
        {
            // After 1 s, longer than the 0.75 s shake, every slot is reset to "?", including
            // correct ones, and the mask is lifted.
            for (var i = 0; i < list_AnsText.Count; i++)
            {
                list_AnsText[i].text = "?";
            }
            SingleFramework<Parkour_UIManager>.Instance.SetMaskImageState(false);
        });
    }

    public override void RoleAnsRight()
    {
        if (ParkourGlobalData.dics_StatisticalQuestionData.ContainsKey(_nowQuestionInfo.questionBankID))
        {
            ParkourGlobalData.dics_StatisticalQuestionData[_nowQuestionInfo.questionBankID].rightCount++;
        }

        SingleFramework<Parkour_UIManager>.Instance.SetMaskImageState(true);

        for (var i = 0; i < list_AnsText.Count; i++)
        {
            // Each slot shows its correct answer and grows from zero to scale 0.1 with OutBack
            // over 0.65 s, while its RightFx sibling shows for 0.72 s.
            list_AnsText[i].transform.localScale = Vector3.zero;
            list_AnsText[i].text = _nowQuestionInfo.list_strAns[i];

            Transform tranf = list_AnsText[i].transform.parent.Find("RightFx");

            if (tranf != null)
            {
                tranf.gameObject.SetActive(true);
                DOVirtual.DelayedCall(0.72f, delegate ()
                {
                    tranf.gameObject.SetActive(false);
                });
            }
            list_AnsText[i].transform.DOScale(Vector3.one * 0.1f, 0.65f).SetEase(Ease.OutBack);
        }

        //----NewPlayerGuide
        if (!SingleFramework<Parkour_SceneManager>.Instance.isTest && SingleFramework<Parkour_SceneManager>.Instance.isNeedGuide && LC_PersistentData.Instance.Guide == 1)
            NewPlayerGuide.Instance.CloseGuidePanel(1);
        //----
        base.RoleAnsRight();

        SingleFramework<Parkour_UIManager>.Instance.ShowCRightSpine(ContinuousRightCount);

        SingleFramework<Parkour_UIManager>.Instance.PlayEffectClip(2);

        // Input stays blocked for 0.5 s after a correct answer.
        DOVirtual.DelayedCall(0.5f, delegate ()
        {
            SingleFramework<Parkour_UIManager>.Instance.SetMaskImageState(false);
        });
    }

    public override void TriggerSpeicalQuestion(Action action)
    {
        // Assigning the bank's input_table routes PlayerOnClickKeyBoard to the bank. AfterShow
        // clears that same list object, which empties input_table too and sends input back to the
        // answer slots.
        list_OtherTextMeshs = SingleFramework<SpecialQuestionBank>.Instance.input_table;
        SingleFramework<SpecialQuestionBank>.Instance.main_fun(transform, AfterShow);
        void AfterShow()
        {
            list_OtherTextMeshs.Clear();

            if (action != null)
                action();//动画关闭回调       
        }
    }
    #endregion
}
