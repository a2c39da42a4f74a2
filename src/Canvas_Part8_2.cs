/*
 * Runs a single-choice tap exercise with six red fruit buttons, of which only the third is
 * accepted. A wrong tap sends the fruit to the answer spot and back, plays the menu's wrong tip
 * and records a mistake. The right tap reveals the answer and ends the level. canRedMove, reset on
 * each enable, lets only one fruit move at a time, and the hint moves a hand to the correct fruit.
 */
using System;
using UnityEngine;
using GameFramework.GameObjects.Components;
using DG.Tweening;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;
using UnityEngine.UI;


public class Canvas_Part8_2 : BasePart<Canvas_Part8_2> {
    public AudioClip[] audios;
    public Action CallBack_CompleteAll; //回调事件

    private bool canRedMove;                         //能否红色影子移动
    private Transform redAnswer;
    private Transform redPos;
    /// <summary>
    /// Blocks new hints while a hand is moving.
    /// </summary>
    private bool isDoTween;

    protected override void OnEnable() {
        base.OnEnable();
        // Each enable reopens taps, including after a finished correct answer.
        canRedMove = true;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Voice += CallBack_Voice;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
    }

    void Start() {
        redAnswer = transform.Find("redFruit/r");
        for (int i = 1; i <= 6; i++) {
            // Buttons are added at runtime to redFruit/1..6.
            Button redBtn = transform.Find("redFruit/" + i).gameObject.AddComponent<Button>();
            // Only redFruit/3 is correct; it is also the hint target.
            if (i == 3) {
                redPos = redBtn.transform;
                redBtn.onClick.AddListener(() => {
                    if (canRedMove) {
                        canRedMove = false;
                        redBtn.transform.SetAsLastSibling();
                        redBtn.transform.DOMove(redAnswer.position, 1).OnComplete(() => {
                            // canRedMove stays false after the correct answer, so no more fruit
                            // can be tapped while the level ends through
                            // LevelManager.GameOver(true).
                            canRedMove = false;
                            redAnswer.gameObject.SetActive(true);
                            redBtn.gameObject.SetActive(false);
                            OnSendRight(true, true);
                            LevelManager.Instance.GameOver(true);
                        });
                    }
                });
            } else {
                redBtn.onClick.AddListener(() => {
                    // origin is read at tap time so the fruit returns to where it was, and taps
                    // reopen only after the return trip.
                    Vector3 origin = redBtn.transform.position;
                    if (canRedMove) {
                        canRedMove = false;
                        redBtn.transform.SetAsLastSibling();
                        redBtn.transform.DOMove(redAnswer.position, 1).OnComplete(() => {
                            redBtn.transform.DOMove(origin, 1).OnComplete(() => {
                                canRedMove = true;
                                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayWrongAudioTip();
                                Debug.Log("错误...并记录次数");
                                LevelManager.Instance.GetWrong("题目二下层石榴选取错误");
                            });
                        });
                    }
                });
            }
        }
    }

    protected override void OnDisable() {
        base.OnDisable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Voice -= CallBack_Voice;
    }

    /// <summary>
    /// 语音反复播放
    /// </summary>
    public void CallBack_Voice() {
        // Plays through GameManager's effect player without masking the menu UI or blocking taps.
        GameManager.Instance.PlayEffect(audios[0]);
    }

    /// <summary>
    /// 提示性小手引导
    /// </summary>
    /// <param name="trans">小手指定的位置</param>
    /// <param name="isFirstGuide">t第一次提示or第二次提示</param>
    public void OnGuideClick(Transform trans, bool isFirstGuide) {
        // A second help request during a hint is ignored; the mask covers the hand's trip and is
        // cleared after a 0.3 s pause, when the hand is hidden and reset to its parent's origin.
        if(isDoTween) {
            return;
        }
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true);
        isDoTween = true;
        trans.gameObject.SetActive(true);
        trans.DOMove(redPos.position, 1).OnComplete(() => {
            DOVirtual.DelayedCall(0.3f, () => {
                isDoTween = false;
                trans.gameObject.SetActive(false);
                trans.localPosition = Vector3.zero;
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
            });
        });
    }
}
