/*
 * Runs a guided counting exercise on a row of leaf images. Each step plays a spoken hint, flashes
 * a range of leaves with DOTween, and then waits for the number panel's callbacks. Awake caches
 * the leaf images and the panel, OnEnable wires the panel's events, and Start plays the first
 * hint. _nowState counts finished steps, so a wrong answer can replay the current step's hint. Two
 * flags, one for audio and one for animation, let whichever of the two finishes last unblock
 * input. Step 5 and the final step send a leaf away, and step 5 also removes it from the list.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.UI;

public class Canvasl_Part8_3 : BasePart<Canvasl_Part8_3>
{
    /// <summary>
    /// Tip clips by step: 0 is the opening hint, and 1 to 10 follow completed steps 1 to 9. Step 5
    /// uses both 5 and 6.
    /// </summary>
    public AudioClip[] audioTipsClip;
    /// <summary>
    /// Clips for wrong answers: step 0 uses 0; steps 1, 2, 6, 7 and 8 share 1; step 3 uses 2; steps
    /// 4 and 9 use 3.
    /// </summary>
    public AudioClip[] audioWrongClip;

    private Transform _trans_LeafGroup;
    private const string _str_trans_LeafGroup = "ImageBG_Pad/LeafGroup/GameObject";

    private InputNumbers _inputNumbers;
    private const string _str_inputNumbers = "NumPanel";
    private AudioSource audioSource;
    private HorizontalLayoutGroup _horLayoutGroup;

    /// <summary>
    /// Holds one Image per leaf, taken from the first child of each child under the leaf group, in
    /// sibling order. LeafAnim indices refer to this list, which loses one entry once step 5's leaf
    /// is removed.
    /// </summary>
    private List<Image> list_Image = new List<Image>();

    /// <summary>
    /// True while a LeafAnim sequence runs; the audio delay callback checks it before unblocking
    /// input.
    /// </summary>
    private bool isPlayAnim;
    /// <summary>
    /// True while a hint clip plays; LeafAnim's completion callback checks it before unblocking
    /// input.
    /// </summary>
    private bool isPlayAudio;
    /// <summary>
    /// Number of steps completed so far; OnCompleteOneTask increments it and OnWrongInputTask picks
    /// its replay from it.
    /// </summary>
    private int _nowState;
    /// <summary>
    /// InitInfo must run here, because OnEnable, which Unity calls right after Awake, subscribes to
    /// _inputNumbers and needs it set.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }

    private void Start()
    {
        LoadTask_1();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        _inputNumbers.CallBack_CompleteOneInput += OnCompleteOneTask;
        _inputNumbers.CallBack_CompleteAllInput += OnCompleteAllTask;
        _inputNumbers.CallBack_OnWrongInput += OnWrongInputTask;
        UIMenuControl.Instance.CallBack_Help += OnCallBackGuid;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Removes every handler added in OnEnable, so a disabled part gets no further panel or
        // help events.
        _inputNumbers.CallBack_CompleteOneInput -= OnCompleteOneTask;
        _inputNumbers.CallBack_CompleteAllInput -= OnCompleteAllTask;
        _inputNumbers.CallBack_OnWrongInput -= OnWrongInputTask;
        UIMenuControl.Instance.CallBack_Help -= OnCallBackGuid;
    }

    /// <summary>
    /// Find and GetChild results are used directly, so a missing NumPanel, leaf group path or leaf
    /// child throws here.
    /// </summary>
    void InitInfo()
    {
        _trans_LeafGroup = transform.Find(_str_trans_LeafGroup);

        _inputNumbers = transform.Find(_str_inputNumbers).GetComponent<InputNumbers>();
        audioSource = transform.GetComponent<AudioSource>();
        _horLayoutGroup = _trans_LeafGroup.GetComponent<HorizontalLayoutGroup>();

        for (int i = 0; i < _trans_LeafGroup.childCount; i++)
        {
            Image trans_img = _trans_LeafGroup.GetChild(i).GetChild(0).GetComponent<Image>();
            list_Image.Add(trans_img);
        }
    }

    /// <summary>
    /// Blocks input, plays hint 0, flashes leaves 0 to 2 one after another, then fades leaf 3 in.
    /// The Append extends the same sequence, so the completion callback fires only after leaf 3
    /// appears.
    /// </summary>
    void LoadTask_1()
    {
        UIMenuControl.Instance.UiMaskImageState(true, true, false);
        Singleton<LevelManager>.Instance.IsPlaying = false;
        PlayAudioTip(audioTipsClip[0]);
        Sequence mySequence = DOTween.Sequence();
        LeafAnim(0, 3, true, mySequence, false);
        mySequence.Append(list_Image[3].DOFade(1, 0.3f).SetEase(Ease.Linear));
    }

    /// <summary>
    /// Plays a hint and blocks input. After the clip's length it clears isPlayAudio, unblocks input
    /// only if no leaf animation is still running, then runs the optional action. Stop before Play
    /// restarts the source if a clip is already playing.
    /// </summary>
    void PlayAudioTip(AudioClip audioClip, Action action = null)
    {
        if (audioClip != null)
        {
            audioSource.clip = audioClip;
        }

        audioSource.Stop();
        audioSource.Play();
        isPlayAudio = true;
        UIMenuControl.Instance.UiMaskImageState(true, false, false);
        Singleton<LevelManager>.Instance.IsPlaying = false;
        // The true argument makes the delay ignore Time.timeScale.
        DOVirtual.DelayedCall(audioClip.length, () =>
        {
            isPlayAudio = false;
            if (!isPlayAnim)
            {
                UIMenuControl.Instance.UiMaskImageState(false, false, false);
                Singleton<LevelManager>.Instance.IsPlaying = true;
            }

            action?.Invoke();
        }, true);
    }
    
    /// <summary>
    /// Flashes count leaves from begin on the given sequence. isBeginFirst picks forward or
    /// backward order, and isMeanwhile inserts every tween at time 0 so the leaves flash together
    /// instead of one after another. An out-of-range request returns without touching the sequence,
    /// the flags or the mask.
    /// </summary>
    void LeafAnim(int begin, int count, bool isBeginFirst,
        Sequence mySequence, bool isMeanwhile, bool isComplete = true)
    {
        
        int end = begin + count;
        // Example: begin 4 with count 5 gives end 9, so the list must hold at least nine images.
        if (end > list_Image.Count || begin < 0)
        {
            return;
        }

        UIMenuControl.Instance.UiMaskImageState(true, false, false);
        Singleton<LevelManager>.Instance.IsPlaying = false;
        isPlayAnim = true;
        // Stays 4, so each conditional below takes its non-zero branch: 0.3 s per loop, or 0.5 s
        // in the backward simultaneous case. Four yoyo loops run up, down, up, down and end at the
        // starting alpha, e.g. 4 × 0.3 = 1.2 s per leaf.
        int isCloseFade = 4;
        if (isBeginFirst)
        {
            for (int i = begin; i < end; i++)
            {
                int temI = i;
                if (!isMeanwhile)
                {
                    mySequence.Append(list_Image[temI].DOFade(1, isCloseFade == 0 ? 0.5f : 0.3f).SetEase(Ease.Linear)
                        .SetLoops(isCloseFade, LoopType.Yoyo));
                }
                else
                {
                    mySequence.Insert(0, list_Image[temI].DOFade(1, isCloseFade == 0 ? 0.5f : 0.3f).SetEase(Ease.Linear)
                        .SetLoops(isCloseFade, LoopType.Yoyo));
                }
            }
        }
        else
        {
            for (int i = end - 1; i >= begin; i--)
            {
                int temI = i;
                if (!isMeanwhile)
                {
                    mySequence.Append(list_Image[temI].DOFade(1, isCloseFade == 0 ? 0.5f : 0.3f).SetEase(Ease.Linear)
                        .SetLoops(isCloseFade, LoopType.Yoyo));
                }
                else
                {
                    mySequence.Insert(0,
                        list_Image[temI].DOFade(1, isCloseFade == 0 ? 0.5f : 0.5f).SetEase(Ease.Linear)
                            .SetLoops(isCloseFade, LoopType.Yoyo));
                }
            }
        }

        // Pass false to chain another LeafAnim onto the same sequence, as step 8 does; only the
        // last call then attaches the completion callback.
        if (isComplete)
        {
            mySequence.OnComplete(() =>
            {
                isPlayAnim = false;
                if (!isPlayAudio)
                {
                    UIMenuControl.Instance.UiMaskImageState(false, false, false);
                    Singleton<LevelManager>.Instance.IsPlaying = true;
                }
            });
        }
    }

    /// <summary>
    /// Plays the error effect, then replays a hint clip and leaf flashing chosen by _nowState. Each
    /// state shows the same leaf range its step was introduced with; state 0 matches LoadTask_1
    /// without the leaf 3 fade.
    /// </summary>
    void OnWrongInputTask(int answer)
    {
        UIMenuControl.Instance.UiMaskImageState(true, false, false);
        Singleton<LevelManager>.Instance.IsPlaying = false;
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1, 1);
        Sequence mySequence = DOTween.Sequence();

        switch (_nowState)
        {
            case 0:
                PlayAudioTip(audioWrongClip[0]);
                LeafAnim(0, 3, true, mySequence, false);
                break;
            case 1:
                PlayAudioTip(audioWrongClip[1]);
                LeafAnim(0, 3, true, mySequence, true);

                break;
            case 2:
                PlayAudioTip(audioWrongClip[1]);
                LeafAnim(4, 5, false, mySequence, true);
                break;
            case 3:
                PlayAudioTip(audioWrongClip[2]);
                LeafAnim(4, 5, false, mySequence, false);
                break;
            case 4:
                PlayAudioTip(audioWrongClip[3]);
                LeafAnim(0, 9, true, mySequence, true);
                break;
            case 5:
                // Step 5's hint was tip clip 6, so that clip is reused here instead of a
                // wrong-answer clip.
                PlayAudioTip(audioTipsClip[6]);
                LeafAnim(3, 5, false, mySequence, false);

                break;
            case 6:
                PlayAudioTip(audioWrongClip[1]);
                LeafAnim(3, 5, true, mySequence, true);
                break;
            case 7:
                PlayAudioTip(audioWrongClip[1]);
                LeafAnim(0, 2, true, mySequence, false);
                break;
            case 8:
                PlayAudioTip(audioWrongClip[1]);
                LeafAnim(3, 5, false, mySequence, false, false);
                LeafAnim(0, 2, true, mySequence, false);
                break;
            case 9:
                PlayAudioTip(audioWrongClip[3]);
                LeafAnim(0, 8, true, mySequence, true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Runs when the panel accepts one answer. _nowState rises before the switch, so a later wrong
    /// input replays the new step. Each case plays the next tip clip, flashes that step's leaves
    /// and passes index to _inputNumbers.IninListNumberInfo.
    /// </summary>
    void OnCompleteOneTask(int index)
    {
        OnSendRight(false, true);
        _nowState++;
        Sequence mySequence = DOTween.Sequence();

        switch (index)
        {
            case 1:
                PlayAudioTip(audioTipsClip[1]);

                LeafAnim(0, 3, true, mySequence, true);
                _inputNumbers.IninListNumberInfo(index);
                break;
            case 2:
                PlayAudioTip(audioTipsClip[2]);
                LeafAnim(4, 5, false, mySequence, true);
                _inputNumbers.IninListNumberInfo(index);
                break;
            case 3:
                PlayAudioTip(audioTipsClip[3]);
                LeafAnim(4, 5, false, mySequence, false);
                _inputNumbers.IninListNumberInfo(index);
                break;
            case 4:
                PlayAudioTip(audioTipsClip[4]);

                LeafAnim(0, 9, true, mySequence, true);
                _inputNumbers.IninListNumberInfo(index);
                break;
            case 5:
                // Sends leaf 3 away: its CanvasGroup fades out while its holder slides down half a
                // screen height over 1 s, and hint 5 starts at the same time.
                UIMenuControl.Instance.UiMaskImageState(true, false, false);
                Singleton<LevelManager>.Instance.IsPlaying = false;
                GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[1], 1, 1);
                Vector3 oldPos = list_Image[3].transform.parent.localPosition;
                var imageCanvas = list_Image[3].transform.parent.GetComponent<CanvasGroup>();
                imageCanvas.DOFade(0, 1);
                list_Image[3].transform.parent.DOLocalMoveY(-Screen.height / 2, 1).SetEase(Ease.Linear).OnComplete(
                    () =>
                    {
                        // After the slide, leaf 3's holder is hidden, put back in place and shown
                        // again, and leaf 6's holder is hidden. The layout group is then enabled
                        // to re-space the row, and leaf 3 is made transparent before the group
                        // fades back in.
                        list_Image[3].transform.parent.gameObject.SetActive(false);
                        list_Image[3].transform.parent.localPosition = oldPos;
                        list_Image[6].transform.parent.gameObject.SetActive(false);
                        list_Image[3].transform.parent.gameObject.SetActive(true);
                        _horLayoutGroup.enabled = true;
                        list_Image[3].DOFade(0, 0);
                        imageCanvas.DOFade(1, 0.8f);
                        // Dropping index 3 shifts every later leaf down by one, e.g. the old leaf
                        // 4 becomes 3.
                        list_Image.RemoveAt(3);
                    });

                // Runs when clip 5 ends; its indices match the shortened list only if the 1 s
                // slide has finished by then. It flashes leaves 7 down to 3, fades leaf 2 in, then
                // plays clip 6 and unblocks input when that ends.
                PlayAudioTip(audioTipsClip[5], () =>
                {
                    Debug.Log("Play clip 5");
                    Debug.Log("play clip 6");
                    mySequence = DOTween.Sequence();
                    LeafAnim(3, 5, false, mySequence, false);
                    Debug.Log("mysequence 1");
                    mySequence.Append(list_Image[2].DOFade(1, 0.5f).SetEase(Ease.Linear));
                    Debug.Log("mysequence 2");
                    _inputNumbers.IninListNumberInfo(index);
                    PlayAudioTip(audioTipsClip[6], () =>
                    {
                        UIMenuControl.Instance.UiMaskImageState(false, false, false);
                        Singleton<LevelManager>.Instance.IsPlaying = true;
                    });
                });
                break;
            case 6:
                PlayAudioTip(audioTipsClip[7]);

                LeafAnim(3, 5, true, mySequence, true);
                _inputNumbers.IninListNumberInfo(index);
                break;
            case 7:
                PlayAudioTip(audioTipsClip[8]);
                LeafAnim(0, 2, true, mySequence, false);
                _inputNumbers.IninListNumberInfo(index);
                break;
            case 8:
                PlayAudioTip(audioTipsClip[9]);
                // Puts two ranges on one sequence, leaves 7 down to 3 and then 0 and 1; only the
                // second call attaches the completion callback.
                LeafAnim(3, 5, false, mySequence, false, false);
                LeafAnim(0, 2, true, mySequence, false);
                _inputNumbers.IninListNumberInfo(index);
                break;
            case 9:
                PlayAudioTip(audioTipsClip[10]);

                LeafAnim(0, 8, true, mySequence, false);
                _inputNumbers.IninListNumberInfo(index);
                break;
            case 10:
                Debug.Log("完成所有！！！！");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Uses the same send-away motion as step 5, but for leaf 2 and without removing it from the
    /// list. Input stays blocked until the group has faded back in, then CompleteAllInput runs.
    /// </summary>
    void OnCompleteAllTask()
    {
        UIMenuControl.Instance.UiMaskImageState(true, false, false);
        Singleton<LevelManager>.Instance.IsPlaying = false;

        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[1], 1, 1);
        Vector3 oldPos = list_Image[2].transform.parent.localPosition;
        var imageCanvas = list_Image[2].transform.parent.GetComponent<CanvasGroup>();
        imageCanvas.DOFade(0, 1);
        list_Image[2].transform.parent.DOLocalMoveY(-Screen.height / 2, 1).SetEase(Ease.Linear).OnComplete(() =>
        {
            // Disables the layout group before the leaf is hidden and shown again, so the row is
            // not rearranged around it.
            _horLayoutGroup.enabled = false;
            list_Image[2].transform.parent.gameObject.SetActive(false);
            list_Image[2].transform.parent.localPosition = oldPos;

            list_Image[2].transform.parent.gameObject.SetActive(true);
            list_Image[3].DOFade(0, 0);
            imageCanvas.DOFade(1, 0.8f).OnComplete(() =>
            {
                Singleton<LevelManager>.Instance.IsPlaying = true;
                CompleteAllInput();
            });
        });
    }


    /// <summary>
    /// Called only from the fade callback in OnCompleteAllTask; it sends the final result and ends
    /// the level as won.
    /// </summary>
    void CompleteAllInput()
    {
        OnSendRight(true, true);

        Singleton<LevelManager>.Instance.GameOver(true, 0);
    }


    /// <summary>
    /// Subscribed to the menu's help event in OnEnable, but its empty body uses neither the finger
    /// nor the flag.
    /// </summary>
    void OnCallBackGuid(Transform finger, bool isFirst)
    {
    }
}
