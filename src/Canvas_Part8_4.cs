/*
 * Runs a four-round leaf-picking exercise on a UI canvas. Voiced prompts from two characters
 * alternate, an arrow grows across a row of leaf buttons while each leaf in its path flashes, and
 * the player taps the leaf the sweep ends on. Each step plays a clip, then DelayCloseUImask waits
 * out the clip length, lifts the input mask and runs the next step. _nowState counts rounds, and a
 * correct tap and the DelayDefeated timeout both go through EndGameAnim, which advances the round,
 * flies a leaf to its target and hands off to EndTask to pick the follow-up dialogue. After the
 * fourth round CompleteAll ends the level.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;

/// <summary>
/// Relies on the child hierarchy named by the path constants below; InitInfo resolves them once in
/// Awake, so a renamed child makes the lookup return null and the following GetComponent call
/// throw.
/// </summary>
public class Canvas_Part8_4 : BasePart<Canvas_Part8_4> {

    /// <summary>
    /// Indexed 0 to 4 by PlayAudioSource, so at least five clips are needed; clips 2 to 4 also
    /// report a right answer when the last round was won.
    /// </summary>
    public AudioClip[] audioQiQi;
    /// <summary>
    /// Indexed 0 to 6: 5 is the opening line, 6 the lead-in before each round, 0 the line played
    /// during the sweep, and 1 to 4 follow a missed round.
    /// </summary>
    public AudioClip[] audioYangYang;

    private AudioSource _audioSource;
    private const string _str_audioSource = "GamePanel";

    private Transform _trans_LeafBtnGroup;
    private const string _str_trans_LeafBtnGroup = "GamePanel/LeafBtnGroup";

    private Transform _trans_LeafMove;
    private const string _str_trans_LeafMove = "GamePanel/LeafMove";

    private Transform _trans_LeafTarget;
    private const string _str_trans_LeafTarget = "GamePanel/LeafTarget";

    private RectTransform _rect_LeftArrows;
    private const string _str_rect_leftArrows = "GamePanel/Image_Left";

    private RectTransform _rect_RightArrows;
    private const string _str_rect_RightArrows = "GamePanel/Image_Right";

    private Animator _animator;
    private const string _str_animator = "GamePanel/yangyang";

    /// <summary>
    /// Button images in child order of LeafBtnGroup; ArrowMove reaches index 8, so at least nine
    /// buttons are needed.
    /// </summary>
    private List<Image> list_BtnImage = new List<Image>();

    /// <summary>
    /// Round counter: 0 to 3 while a round is live, raised in EndGameAnim before EndTask runs, so
    /// EndTask sees 1 to 4.
    /// </summary>
    private int _nowState;
    private bool _isCanClick;
    /// <summary>
    /// Result of the last finished round, read by PlayAudioSource to decide whether QiQi clips 2 to
    /// 4 call OnSendRight.
    /// </summary>
    private bool _isLastVictory;

    /// <summary>
    /// Collapsed arrow size restored by ResetArrow; its height 76 matches the end size in
    /// ArrowMove, so only the width animates.
    /// </summary>
    private Vector2 arrow_normal = new Vector2(100, 76f);
    /// <summary>
    /// Target arrow width per round, indexed by _nowState 0 to 3.
    /// </summary>
    private float[] arrowWidthRight = new float[] { 1067f, 936, 900f, 1210f };
    private Sequence mySeqArrowMove;

    /// <summary>
    /// Wait before DelayDefeated ends the round as missed, set from the round-specific value chosen
    /// in PlayYangYangAudio case 6.
    /// </summary>
    private float timeDelayDefeated;

    private Color32 colorSelect = new Color32(255, 136, 136, 255);
    private Color32 colorNormal = new Color32(255, 255, 255, 255);

    protected override void Awake() {
        base.Awake();
        InitInfo();
    }

    private void Start() {

    }

    /// <summary>
    /// Each enable restarts from round 0 with the opening line, YangYang clip 5.
    /// </summary>
    protected override void OnEnable() {
        base.OnEnable();
        _nowState = 0;
        PlayYangYangAudio(true, 0);
    }

    /// <summary>
    /// Each listener captures a per-iteration copy of the loop index; capturing i directly would
    /// give every listener the final loop value.
    /// </summary>
    private void InitInfo() {
        _audioSource = transform.Find(_str_audioSource).GetComponent<AudioSource>();
        _trans_LeafBtnGroup = transform.Find(_str_trans_LeafBtnGroup);
        _trans_LeafMove = transform.Find(_str_trans_LeafMove);
        _trans_LeafTarget = transform.Find(_str_trans_LeafTarget);
        _rect_LeftArrows = transform.Find(_str_rect_leftArrows).GetComponent<RectTransform>();
        _rect_RightArrows = transform.Find(_str_rect_RightArrows).GetComponent<RectTransform>();
        _animator = transform.Find(_str_animator).GetComponent<Animator>();
        for (int i = 0; i < _trans_LeafBtnGroup.childCount; i++) {
            int index = i;
            Image image = _trans_LeafBtnGroup.GetChild(i).GetComponent<Image>();
            list_BtnImage.Add(image);
            Button button = _trans_LeafBtnGroup.GetChild(i).GetComponent<Button>();
            button.onClick.AddListener(() => {
                OnClickLeafBtn(index);
            });
        }
    }

    /// <summary>
    /// Masks input, plays a QiQi clip and chains on once it ends. Cases 0, 2, 3 and 4 collapse the
    /// arrows and lead into the next round through YangYang case 6; case 1 bridges to case 2 after
    /// a first-round win.
    /// </summary>
    private void PlayQiQiAudio(bool isShowMask, int indexState) {
        if (isShowMask) {
            UIMenuControl.Instance.UiMaskImageState(true, false, false);
            LevelManager.Instance.IsPlaying = false;
        }
        switch (indexState) {

            case 0:
                PlayAudioSource(true, 0);
                ResetArrow();
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    () => {
                        PlayYangYangAudio(true, 6, 0);
                    }
                ));
                break;
            case 1:
                PlayAudioSource(true, 1);
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    ()=> {
                        PlayQiQiAudio(true, 2);
                    }
                ));
                break;
            case 2:
                PlayAudioSource(true, 2);
                ResetArrow();
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    () => {
                        PlayYangYangAudio(true, 6, 0);
                    }
                ));
                break;
            case 3:
                PlayAudioSource(true, 3);
                ResetArrow();
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    () => {
                        PlayYangYangAudio(true, 6, 0);
                    }
                ));
                break;
            case 4:
                PlayAudioSource(true, 4);
                ResetArrow();
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    () => {
                        PlayYangYangAudio(true, 6, 0);
                    }
                ));
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Case 1 is the live round: it opens clicks, starts the sweep and the timeout instead of
    /// waiting on the clip. Cases 2 to 5 follow a missed round and lead to the matching QiQi case,
    /// or to CompleteAll after round four.
    /// </summary>
    private void PlayYangYangAudio(bool isShowMask, int indexState, float numDelayTime = 0) {
        if (isShowMask) {
            UIMenuControl.Instance.UiMaskImageState(true, false, false);
            LevelManager.Instance.IsPlaying = false;
        }
        switch (indexState) {
            case 0:
                PlayAudioSource(false, 5);
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    () => {
                        PlayQiQiAudio(true, 0);
                    }
                ));
                break;
            case 1:
                _isCanClick = true;
                PlayAudioSource(false, 0);
                timeDelayDefeated = numDelayTime;
                MoveAnim();
                StartCoroutine("DelayDefeated");
                break;
            case 2:
                PlayAudioSource(false, 1);
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    () => {
                        PlayQiQiAudio(true, 2);
                    }
                ));
                break;
            case 3:
                PlayAudioSource(false, 2);
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    () => {
                        PlayQiQiAudio(true, 3);
                    }
                ));
                break;
            case 4:
                PlayAudioSource(false, 3);
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    () => {
                        PlayQiQiAudio(true, 4);
                    }
                ));
                break;
            case 5:
                PlayAudioSource(false, 4);
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    () => {
                        CompleteAll();
                    }
                ));
                break;
            case 6:
                PlayAudioSource(false, 6);
                StartCoroutine(DelayCloseUImask(_audioSource.clip.length,
                    () => {
                        float numDelatTime = 0;
                        // Timeout per round tracks the sweep length in ArrowMove, 1.64 s per
                        // flashed leaf: round 0 flashes 8 leaves, 8 × 1.64 = 13.12 s, hence 13.1;
                        // 7 leaves give 11.48, hence 11.5; 9 give 14.76, hence 14.8.
                        switch (_nowState) {
                            case 0:
                                numDelatTime = 13.1f;
                                break;
                            case 1:
                                numDelatTime = 11.5f;
                                break;
                            case 2:
                                numDelatTime = 11.5f;
                                break;
                            case 3:
                                numDelatTime = 14.8f;
                                break;
                            default:
                                break;
                        }
                        PlayYangYangAudio(false, 1, numDelatTime);
                    }
                ));
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Stops the current clip first, and callers read _audioSource.clip.length right after for
    /// their chaining delay; the talk animation runs only for YangYang clips.
    /// </summary>
    private void PlayAudioSource(bool isQiQi, int index) {
        _audioSource.Stop();
        _animator.SetBool("isTalk", false);
        if (isQiQi) {
            _audioSource.clip = audioQiQi[index];
            // QiQi clips 2 to 4 report the round with OnSendRight only when it was answered
            // correctly. Clips 0 and 1 do not.
            if (_isLastVictory && (index == 2 || index == 3 || index == 4)) {
                OnSendRight(false, true);
            }
        } else {
            _audioSource.clip = audioYangYang[index];
            _animator.SetBool("isTalk", true);
        }
        _audioSource.Play();
    }

    /// <summary>
    /// Started and stopped by name so EndGameAnim can cancel it with
    /// StopCoroutine("DelayDefeated"); both strings must match. On timeout it ends the round as
    /// missed but passes that round's correct leaf, so that leaf is the one flown to its target.
    /// </summary>
    IEnumerator DelayDefeated() {
        yield return new WaitForSeconds(timeDelayDefeated);
        int index = -1;
        switch (_nowState) {
            case 0:
                index = 7;
                break;
            case 1:
                index = 2;
                break;
            case 2:
                index = 6;
                break;
            case 3:
                index = 8;
                break;
            default:
                break;
        }
        EndGameAnim(false, index);
    }

    /// <summary>
    /// Unmasks input, resumes play and opens clicks before running the next step, so the step can
    /// mask input again itself.
    /// </summary>
    IEnumerator DelayCloseUImask(float delayTime, Action action = null) {
        yield return new WaitForSeconds(delayTime);
        UIMenuControl.Instance.UiMaskImageState(false, false, false);
        LevelManager.Instance.IsPlaying = true;
        _isCanClick = true;
        if (action != null) {
            action();
        }
    }

    /// <summary>
    /// The correct button per round (7, 2, 6, 8) is the last leaf ArrowMove flashes; a wrong tap
    /// only plays a sound and leaves the round and its timeout running.
    /// </summary>
    private void OnClickLeafBtn(int index) {
        if (!_isCanClick) {
            return;
        }
        switch (_nowState) {
            case 0:
                if (index == 7) {
                    EndGameAnim(true, index);
                    return;
                }
                break;
            case 1:
                if (index == 2) {
                    EndGameAnim(true, index);
                    return;
                }

                break;
            case 2:
                if (index == 6) {
                    EndGameAnim(true, index);
                    return;
                }

                break;
            case 3:
                if (index == 8) {
                    EndGameAnim(true, index);
                    return;
                }

                break;
            default:
                break;
        }
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1, 1);
    }

    /// <summary>
    /// Clicks are closed and the sweep, leaf colors and timeout cleared before the leaf animation
    /// starts, so a later tap is ignored and the timeout no longer fires for this round.
    /// </summary>
    private void EndGameAnim(bool isVictory, int btnIndex) {
        _animator.SetBool("isTalk", false);
        _nowState++;
        _isCanClick = false;
        mySeqArrowMove.Kill();
        RestLeafColor();
        StopCoroutine("DelayDefeated");
        _audioSource.Stop();
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[1], 1, 1);
        CanvasGroup canvasGroup = new CanvasGroup();
        // The chosen button is hidden while its leaf flies over, then faded back in before EndTask
        // runs.
        if (btnIndex >= 0) {
            canvasGroup = _trans_LeafBtnGroup.GetChild(btnIndex).GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0;
        }

        // _nowState - 1 is the round just finished and picks the matching LeafMove and LeafTarget
        // children; the 1.2 s flight plus the 0.8 s fade put the follow-up about 2 s after the
        // round ends.
        _trans_LeafMove.GetChild(_nowState - 1).DOMove(_trans_LeafTarget.GetChild(_nowState - 1).position, 1.2f).OnComplete(() => {
            if (canvasGroup != null) {
                canvasGroup.DOFade(1, 0.8f).OnComplete(() => {
                    EndTask(isVictory);
                });
            }
        });
    }

    /// <summary>
    /// Branches on the round just finished, 1 to 4: a win goes to a QiQi line, a miss reports the
    /// error and goes to a YangYang line, and both paths rejoin before the next round.
    /// </summary>
    private void EndTask(bool isVictory) {
        _isLastVictory = isVictory;
        if (!isVictory) {
            // Reports the miss with a label built from the round number.
            LevelManager.Instance.GetWrong("题目"+ _nowState +"错误", string.Empty);
        }
        switch (_nowState) {
            case 1:
                if (isVictory) {
                    PlayQiQiAudio(true, 1);
                } else {
                    PlayYangYangAudio(true, 2);
                }
                break;
            case 2:
                if (isVictory) {
                    PlayQiQiAudio(true, 3);
                } else {
                    PlayYangYangAudio(true, 3);
                }
                break;
            case 3:
                if (isVictory) {
                    PlayQiQiAudio(true, 4);
                } else {
                    PlayYangYangAudio(true, 4);
                }
                break;
            case 4:
                if (isVictory) {
                    CompleteAll();
                } else {
                    PlayYangYangAudio(true, 5);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Round 1 sweeps from the right, the others from the left; the counts set how many leaves
    /// flash and how long the arrow grows.
    /// </summary>
    private void MoveAnim() {
        switch (_nowState) {
            case 0:
                ArrowMove(true, 8, arrowWidthRight[_nowState]);
                break;
            case 1:
                ArrowMove(false, 7, arrowWidthRight[_nowState]);
                break;
            case 2:
                ArrowMove(true, 7, arrowWidthRight[_nowState]);
                break;
            case 3:
                ArrowMove(true, 9, arrowWidthRight[_nowState]);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each leaf tints to colorSelect and back (0.82 s, two yoyo loops, 1.64 s per leaf), one after
    /// another; the arrow growth is inserted at time 0 lasting 1.64 × endNum, so both finish
    /// together. Example: left with endNum 8 flashes leaves 0 to 7 over 13.12 s while the arrow
    /// widens to 1067.
    /// </summary>
    private void ArrowMove(bool isLeft, int endNum, float arrowWidth) {
        mySeqArrowMove = DOTween.Sequence();
        Vector2 endSize = new Vector2(arrowWidth, 76f);
        if (isLeft) {
            _rect_LeftArrows.gameObject.SetActive(true);
            for (int i = 0; i < endNum; i++) {
                int index = i;
                mySeqArrowMove.Append(list_BtnImage[index].DOColor(colorSelect, 0.82f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo));
            }
            mySeqArrowMove.Insert(0, _rect_LeftArrows.DOSizeDelta(endSize, 1.64f * endNum).SetEase(Ease.Linear));
        } else {
            _rect_RightArrows.gameObject.SetActive(true);
            // Walks down from leaf 8 for endNum leaves: endNum 7 flashes 8, 7, … 2, ending on
            // round 1's correct leaf.
            for (int i = 8; i >= 9 - endNum; i--) {
                int index = i;
                mySeqArrowMove.Append(list_BtnImage[index].DOColor(colorSelect, 0.82f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo));
            }
            mySeqArrowMove.Insert(0, _rect_RightArrows.DOSizeDelta(endSize, 1.64f * endNum).SetEase(Ease.Linear));
        }
    }

    /// <summary>
    /// Restores the collapsed width so the next sweep grows from the start, and hides both arrows
    /// until ArrowMove shows one.
    /// </summary>
    private void ResetArrow() {
        _rect_LeftArrows.sizeDelta = arrow_normal;
        _rect_RightArrows.sizeDelta = arrow_normal;
        _rect_LeftArrows.gameObject.SetActive(false);
        _rect_RightArrows.gameObject.SetActive(false);
    }

    /// <summary>
    /// Needed after the sweep is killed mid-flash, which can leave a leaf tinted.
    /// </summary>
    private void RestLeafColor() {
        for (int i = 0; i < list_BtnImage.Count; i++) {
            int index = i;
            list_BtnImage[index].color = colorNormal;
        }
    }

    /// <summary>
    /// Reports the whole set as right and ends the level as won, with play re-enabled first.
    /// </summary>
    private void CompleteAll() {
        OnSendRight(true, true);
        Debug.Log("完成所有比赛！");
        LevelManager.Instance.IsPlaying = true;
        LevelManager.Instance.GameOver(true, 0f);
    }
}
