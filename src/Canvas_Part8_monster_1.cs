/*
 * Runs a number-entry battle. A wrong entry makes the monster laugh, and completing all input
 * drains its HP bar, plays a hit clip and then a tumble clip, and ends the level. The menu's voice
 * and help callbacks drive monkey hint animations. isPlayAnim keeps reactions from overlapping: a
 * wrong entry locks input until its clip ends, while a correct one keeps the lock until
 * CompleteAll. Subscriptions rely on Awake having found _inputNumbers.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_Part8_monster_1 : BasePart<Canvas_Part8_monster_1>
{
    /// <summary>
    /// Clip 0 is for a wrong entry, 1 for the hit, 2 for the tumble, 3 for the monkey's voice tip,
    /// and 4 is the tick played on each highlighted hint image.
    /// </summary>
    public AudioClip[] audios = null;

    //提示交互物
    private Transform _trans_BgTipsPanel = null;
    /// <summary>
    /// Children 2 and 3 of this panel hold the hint images, so their sibling order matters.
    /// </summary>
    private const string _str_trans_BgTipsPanel = "BgTipsPanel";

    private Animator _animMonster = null;
    private const string _str_MonsterAnim = "MonsterPanel/BaDu";
    private Image _imageHp = null;
    private const string _str_MonsterHp = "MonsterPanel/BaDu/Hp_bg/hp";
    private Animator _animMonkey = null;
    private const string _str_Monkey = "BgTipsPanel/Image_monkey";
    private InputNumbers _inputNumbers = null;
    private const string _str_NumPanel = "NumPanel";

    private List<Image> list_tip1 = new List<Image>();
    private List<Image> list_tip2 = new List<Image>();

    /// <summary>
    /// While this is true, both submit handlers return immediately.
    /// </summary>
    private bool isPlayAnim = false;

    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Each handler added here is removed in OnDisable, so re-enabling the panel does not
        // register duplicates.
        _inputNumbers.CallBack_OnWrongInput += SubmitWrong;
        _inputNumbers.CallBack_CompleteAllInput += SubmitRight;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Voice += VoiceTips;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += HelpPlayer;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        _inputNumbers.CallBack_OnWrongInput -= SubmitWrong;
        _inputNumbers.CallBack_CompleteAllInput -= SubmitRight;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Voice -= VoiceTips;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= HelpPlayer;
    }

    /// <summary>
    /// 类的对象描述表
    /// </summary>
    private void InitInfo()
    {
        _trans_BgTipsPanel = transform.Find(_str_trans_BgTipsPanel);
        _animMonster = transform.Find(_str_MonsterAnim).GetComponent<Animator>();
        _imageHp = transform.Find(_str_MonsterHp).GetComponent<Image>();
        _animMonkey = transform.Find(_str_Monkey).GetComponent<Animator>();
        _inputNumbers = transform.Find(_str_NumPanel).GetComponent<InputNumbers>();

        Transform trans1 = _trans_BgTipsPanel.GetChild(2);
        for (int i = 0; i < trans1.childCount; i++)
        {
            list_tip1.Add(trans1.GetChild(i).GetComponent<Image>());
        }
        Transform trans2 = _trans_BgTipsPanel.GetChild(3);
        // Filled in reverse, so the help sequence highlights the last child first.
        for (int i = trans2.childCount - 1; i >= 0; i--)
        {
            list_tip2.Add(trans2.GetChild(i).GetComponent<Image>());
        }
    }

    /// <summary>
    /// 提交错误
    /// </summary>
    private void SubmitWrong(int index)
    {
        // A wrong entry arriving during another reaction, including the hit-and-tumble sequence,
        // is dropped.
        if (isPlayAnim) return;
        isPlayAnim = true;
        float delayTime = audios[0].length;
        Singleton<GameManager>.Instance.PlayEffect(audios[0]);
        _animMonster.SetTrigger("isLaugh");
        // Unlocks input once the laugh clip's length has passed.
        StartCoroutine(ResetAnimState(delayTime));
    }
    IEnumerator ResetAnimState(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        isPlayAnim = false;
    }

    /// <summary>
    /// 提交正确
    /// </summary>
    private void SubmitRight()
    {
        if (isPlayAnim) return;
        isPlayAnim = true;
        float delayTime = audios[1].length;
        Singleton<GameManager>.Instance.PlayEffect(audios[1]);
        // The HP bar empties over the same time as the hit clip, then the tumble starts.
        _imageHp.DOFillAmount(0f, delayTime);
        _animMonster.SetTrigger("isBeHit");
        //延迟一定时间后慢慢倒下
        StartCoroutine(BaDuTumble(delayTime));
    }
    /// <summary>
    /// isPlayAnim stays true through both waits, so no entry reacts until CompleteAll clears it.
    /// </summary>
    IEnumerator BaDuTumble(float timeDelay)
    {
        yield return new WaitForSeconds(timeDelay);
        float time = audios[2].length;
        Singleton<GameManager>.Instance.PlayEffect(audios[2]);
        _animMonster.SetBool("isTumble", true);
        yield return new WaitForSeconds(time);
        CompleteAll();
    }

    private void CompleteAll()
    {
        isPlayAnim = false;
        OnSendRight(true, true);
        Singleton<LevelManager>.Instance.GameOver(true, 0f);
    }

    #region 提示动画
    /// <summary>
    /// 引导：物体的移动
    /// </summary>
    private void HelpPlayer(Transform trans, bool isfirstGuide)
    {
        // Masks the UI until the final callback. Each image adds 0.55 s and the monkey adds 1.6 s;
        // for example, five images take 4.35 s.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        Sequence sequence = DOTween.Sequence();
        for (int i = 0; i < list_tip1.Count; i++)
        {
            // Each image fades up to 0.35 alpha, ticks, then fades back to 0.02 rather than to
            // fully transparent.
            sequence.Append(list_tip1[i].DOFade(0.35f, 0.2f)).AppendCallback(delegate ()
            {
                Singleton<GameManager>.Instance.PlayEffect(audios[4]);
            }).Append(list_tip1[i].DOFade(0.02f, 0.35f));
        }
        for (int j = 0; j < list_tip2.Count; j++)
        {
            sequence.Append(list_tip2[j].DOFade(0.35f, 0.2f)).AppendCallback(delegate ()
            {
                Singleton<GameManager>.Instance.PlayEffect(audios[4]);
            }).Append(list_tip2[j].DOFade(0.02f, 0.35f));
        }
        // The monkey rises to -196 and then returns to its resting height of -249.
        sequence.Append(_animMonkey.transform.DOLocalMoveY(-196f, 0.9f));
        sequence.Append(_animMonkey.transform.DOLocalMoveY(-249f, 0.7f));
        sequence.AppendCallback(delegate ()
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
        });
    }

    private void VoiceTips()
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        _animMonkey.transform.DOLocalMoveY(-196f, 0.5f).OnComplete(delegate ()
        {
            Singleton<GameManager>.Instance.PlayEffect(audios[3]);
            _animMonkey.SetBool("isSpeak", true);
        });
        // Timed from the call: 0.5 s for the rise plus the clip's length, so the monkey starts
        // back down as the voice clip ends.
        float delayTime = audios[3].length + 0.5f;
        DOVirtual.DelayedCall(delayTime, delegate ()
        {
            _animMonkey.transform.DOLocalMoveY(-249f, 0.5f).OnComplete(delegate ()
            {
                // The mask is released only after the return tween completes.
                _animMonkey.SetBool("isSpeak", false);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            });
        });
    }
    #endregion
}
