/*
 * Runs a two-stage tap exercise: after an intro clip, five yellow fruit buttons are tapped into
 * five answer slots in click order. Once all five are placed, a second clip unlocks five green
 * fruit buttons, of which only the fifth is accepted. Clips go through PlayVoice, which masks the
 * menu UI while they play and runs a follow-up action when they end. The flags canYellowMove and
 * canGreenMove gate taps between tweens and clips, and yellowCount picks the stage for taps, voice
 * replay, hints and re-enabling.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework.GameObjects.Components;
using DG.Tweening;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;
using UnityEngine.UI;


public class Canvas_Part8_1: BasePart<Canvas_Part8_1> {
    public AudioClip[] audios;
    public Action CallBack_CompleteAll; //回调事件

    private AudioSource _audioSource;
    /// <summary>
    /// Answer slots y1..y5, filled in the order yellow buttons are tapped rather than by which
    /// button is tapped.
    /// </summary>
    private List<Transform> yellowAnswerList = new List<Transform>(5);
    /// <summary>
    /// Tappable yellow buttons in creation order; the hint picks the first one still active.
    /// </summary>
    private List<Transform> btnList = new List<Transform>(7);
    /// <summary>
    /// The correct green button (greenFruit/5), used as the hint target in the green stage.
    /// </summary>
    private Transform greenPos;
    private Transform greenAnswer;
    /// <summary>
    /// Number of yellow taps accepted so far, from 0 up to answerCount; reaching answerCount ends
    /// the yellow stage.
    /// </summary>
    private int yellowCount;
    private int answerCount = 5;
    private bool canYellowMove;
    private bool canGreenMove;
    /// <summary>
    /// Set while a hint hand is moving, so repeated help requests are ignored.
    /// </summary>
    private bool isDoTween;
    [SerializeField] private GameObject part2;

    protected override void Awake() {
        base.Awake();
        _audioSource = transform.GetComponent<AudioSource>();
    }

    protected override void OnEnable() {
        base.OnEnable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Voice += CallBack_Voice;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
        // Once all five yellow fruit are placed, re-enabling this object hands over to part2 and
        // hides itself; on first enable yellowCount is 0, so nothing switches.
        if (yellowCount == answerCount) {
            part2.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    void Start() {
        GameManager.Instance.EffectAudioVolume = 1;
        // Yellow taps stay blocked until the intro clip audios[0] has finished.
        DOVirtual.DelayedCall(0.3f, ()=> {
            PlayVoice(audios[0], () => {
                canYellowMove = true;
            });
        });

        greenAnswer = transform.Find("greenFruit/g");
        for (int i = 1; i <= answerCount; i++) {
            Transform yAnswer = transform.Find("yellowFruit/y" + i);
            yellowAnswerList.Add(yAnswer);
            // Buttons are added at runtime to yellowFruit/1..5 and greenFruit/1..5, and each
            // listener captures its own button.
            Button yellowBtn = transform.Find("yellowFruit/" + i).gameObject.AddComponent<Button>();
            btnList.Add(yellowBtn.transform);
            yellowBtn.onClick.AddListener(()=> {
                if (yellowCount < answerCount && canYellowMove) {
                    yellowBtn.transform.SetAsLastSibling();
                    // index keeps the slot taken by this tap, because yellowCount is incremented
                    // in the tween call below before OnComplete runs; for example, the first tap
                    // gets slot 0 and yellowCount becomes 1.
                    int index = yellowCount;
                    // The 0.3 s lock only limits tap rate, so the 1 s moves of several fruit can
                    // still overlap.
                    canYellowMove = false;
                    DOVirtual.DelayedCall(0.3f, () => {
                        canYellowMove = true;
                    });
                    yellowBtn.transform.DOLocalMove(yellowAnswerList[yellowCount++].localPosition, 1f).OnComplete(() => {
                        yellowAnswerList[index].gameObject.SetActive(true);
                        yellowBtn.gameObject.SetActive(false);
                    });
                    // The check runs right after the increment, so the fifth tap starts clip
                    // audios[1] while its fruit is still moving; green taps open only after that
                    // clip ends.
                    if (yellowCount == answerCount) {
                        OnSendRight(false);
                        PlayVoice(audios[1], () => {
                            canGreenMove = true;
                        });
                    }
                }
            });

            Button greenBtn = transform.Find("greenFruit/" + i).gameObject.AddComponent<Button>();
            // Only greenFruit/5 counts as correct.
            if (i == answerCount) {
                greenPos = greenBtn.transform;
                greenBtn.onClick.AddListener(() => {
                    if (yellowCount == answerCount && canGreenMove) {
                        canGreenMove = false;
                        greenBtn.transform.SetAsLastSibling();
                        // On a correct choice the fruit flies to the answer spot, the answer is
                        // shown in its place and the menu's GameOver is called; canGreenMove stays
                        // false, so no other green tap is accepted.
                        greenBtn.transform.DOMove(greenAnswer.position, 1).OnComplete(() => {
                            greenAnswer.gameObject.SetActive(true);
                            greenBtn.gameObject.SetActive(false);
                            OnSendRight(false, true);
                            SingleFrameworkWithPrefab<UIMenuControl>.Instance.GameOver();
                        });
                    }
                });
            } else {
                greenBtn.onClick.AddListener(() => {
                    // origin is read on each tap; the fruit flies to the answer spot and back,
                    // then taps reopen, clip audios[3] plays and a wrong answer is recorded.
                    Vector3 origin = greenBtn.transform.position;
                    if (yellowCount == answerCount && canGreenMove) {
                        canGreenMove = false;
                        greenBtn.transform.SetAsLastSibling();
                        greenBtn.transform.DOMove(greenAnswer.position, 1).OnComplete(() => {
                            greenBtn.transform.DOMove(origin, 1).OnComplete(() => {
                                canGreenMove = true;
                                PlayVoice(audios[3], null);
                                Debug.Log("错误...并记录次数");
                                LevelManager.Instance.GetWrong("题目一下层青芒果选择错误");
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
    /// Masks the menu UI for the clip's length, then stops playback, runs action (which may be
    /// null), and only after that unmasks.
    /// </summary>
    void PlayVoice(AudioClip audioClip, Action action) {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, true);
        _audioSource.clip = audioClip;
        _audioSource.Play();
        DOVirtual.DelayedCall(audioClip.length, () => {
            _audioSource.Stop();
            action?.Invoke();
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
        });
    }

    /// <summary>
    /// 语音反复播放
    /// </summary>
    public void CallBack_Voice() {
        // Replay picks the prompt for the current stage: audios[3] once all yellow fruit are
        // placed, otherwise audios[2].
        if(yellowCount == answerCount) {
            PlayVoice(audios[3], null);
        } else {
            PlayVoice(audios[2], null);
        }
    }

    /// <summary>
    /// 提示性小手引导
    /// </summary>
    /// <param name="trans">小手指定的位置</param>
    /// <param name="isFirstGuide">t第一次提示or第二次提示</param>
    public void OnGuideClick(Transform trans, bool isFirstGuide) {
        // Ignored while an earlier hint is still running.
        if(isDoTween) {
            return;
        }
        isDoTween = true;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true);
        // In the green stage the hint points at the correct green fruit.
        if (yellowCount == answerCount) {      //都已点击
            trans.gameObject.SetActive(true);
            trans.DOMove(greenPos.position, 1).OnComplete(() => {
                DOVirtual.DelayedCall(0.3f, () => {
                    isDoTween = false;
                    trans.gameObject.SetActive(false);
                    // After a 0.3 s pause the hand is hidden and put back at its parent's origin,
                    // which frees the next hint.
                    trans.localPosition = Vector3.zero;
                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
                });
            });
        } else {
            Transform bTrans = null;
            // In the yellow stage the hint points at the first yellow button not yet hidden; a
            // button stays active through its 1 s move, so this can be one already in flight.
            for (int i = 0; i < btnList.Count; i++) {
                if(btnList[i].gameObject.activeSelf) {
                    bTrans = btnList[i].transform;
                    break;
                }
            }
            // When no yellow button is active, no hand is shown.
            if(bTrans == null) {
                return;
            }
            trans.gameObject.SetActive(true);
            trans.DOMove(bTrans.position, 1).OnComplete(() => {
                DOVirtual.DelayedCall(0.3f, () => {
                    isDoTween = false;
                    trans.gameObject.SetActive(false);
                    trans.localPosition = Vector3.zero;
                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
                });
            });
        }
    }
}
