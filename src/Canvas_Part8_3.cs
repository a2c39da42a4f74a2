/*
 * Runs a two-question number-input exercise. Awake finds the audio source, the InputNumbers panel
 * and two transform groups by child path. Start then subscribes to the panel's completion and
 * wrong-input callbacks and to the menu's voice callback, and plays the opening clip. Each handler
 * raises the menu's mask, plays a clip from audioClip chosen by the current stage, and starts
 * EndAudioPlay, which lowers the mask once the clip's length has passed. CompleteOne moves
 * _nowState from 0 to 1 to 2, and CompleteAll animates the last leaf, reports a right answer and
 * sets _showPart2 so the next enable hands over to part_2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Canvas_Part8_3 : BasePart<Canvas_Part8_3>
{
    /// <summary>
    /// Read in pairs per stage: index 2*_nowState is the stage's prompt and 2*_nowState+1 its
    /// wrong-input clip. For example, a wrong entry at stage 1 plays index 3. Indices up to 5 are
    /// read, so at least six clips must be assigned.
    /// </summary>
    [Tooltip("错误提示音")]
    public AudioClip[] audioClip;
    private AudioSource _audioSource;
    private const string _str_audioSource = "ImageBG_Pad";

    private InputNumbers _inputNumber;
    private const string _str_inputNumber = "NumPanel";

    private Transform _trans_LeafTarget;
    private const string _str_trans_LeafTarget = "ImageBG_Pad/LeafTarget";

    private Transform _trans_QuestionGroup;
    private const string _str_trans_QuestionGroup = "ImageBG_Pad/QuestionGroup";

    /// <summary>
    /// Stage read by InputWrong and VoiceTip to pick a clip; only CompleteOne changes it, setting 1
    /// or 2.
    /// </summary>
    private int _nowState = 0;//0初始1第一个2第二个

    /// <summary>
    /// Set once the final animation finishes; OnEnable checks it to swap in part_2.
    /// </summary>
    private bool _showPart2 = false;

    /// <summary>
    /// The first enable comes before Start, so OnEnable skips subscribing until Start has
    /// subscribed once; this keeps each handler added only once.
    /// </summary>
    private bool _started = false;

    [SerializeField] private GameObject part_2;

    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (_started)
        {
            _inputNumber.CallBack_CompleteOneInput += CompleteOne;
            _inputNumber.CallBack_CompleteAllInput += CompleteAll;
            _inputNumber.CallBack_OnWrongInput += InputWrong;
            UIMenuControl.Instance.CallBack_Voice += VoiceTip;
        }
        // After completion, re-enabling this object shows part_2 and deactivates this one again,
        // which runs OnDisable and removes the subscriptions just added above.
        if (_showPart2)
        {
            part_2.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    void Start()
    {
        // Hooked up in Start and removed in OnDisable. After a disable and re-enable, OnEnable
        // hooks these callbacks up again.
        _started = true;
        _inputNumber.CallBack_CompleteOneInput += CompleteOne;
        _inputNumber.CallBack_CompleteAllInput += CompleteAll;
        _inputNumber.CallBack_OnWrongInput += InputWrong;
        UIMenuControl.Instance.CallBack_Voice += VoiceTip;
        StartGame();
    }

    /// <summary>
    /// Runs on every disable and mirrors the subscriptions made in Start or OnEnable.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        _inputNumber.CallBack_CompleteOneInput -= CompleteOne;
        _inputNumber.CallBack_CompleteAllInput -= CompleteAll;
        _inputNumber.CallBack_OnWrongInput -= InputWrong;
        UIMenuControl.Instance.CallBack_Voice -= VoiceTip;
    }

    //初始化
    void InitInfo()
    {
        // Find takes paths relative to this transform; LeafTarget and QuestionGroup are both
        // looked up under the child that carries the AudioSource.
        _audioSource = transform.Find(_str_audioSource).GetComponent<AudioSource>();
        _inputNumber = transform.Find(_str_inputNumber).GetComponent<InputNumbers>();
        _trans_LeafTarget = transform.Find(_str_trans_LeafTarget);
        _trans_QuestionGroup = transform.Find(_str_trans_QuestionGroup);
    }

    //开始
    void StartGame()
    {
        // Stage 0 opening: clip 0 plays under the mask, and EndAudioPlay lowers the mask after
        // clip 0's length.
        UIMenuControl.Instance.UiMaskImageState(true);

        _audioSource.clip = audioClip[0];
        float timer = audioClip[0].length;
        _audioSource.Play();

        StartCoroutine(EndAudioPlay(timer));
    }

    /// <summary>
    /// index is the number of the question just finished; it is also passed to IninListNumberInfo
    /// and picks which QuestionGroup child to show. Any other index only logs and raises the mask.
    /// </summary>
    void CompleteOne(int index)
    {
        UnityEngine.Debug.Log("CompleteOne:     " + index);
        float timer = 0;
        UIMenuControl.Instance.UiMaskImageState(true);

        switch (index)
        {
            //第一题完成
            case 1:
                _nowState = 1;
                _inputNumber.IninListNumberInfo(index);

                _trans_QuestionGroup.GetChild(index).gameObject.SetActive(true);
                _audioSource.clip = audioClip[2];
                timer = audioClip[2].length;
                _audioSource.Play();

                StartCoroutine(EndAudioPlay(timer));
                break;
            //第二题完成
            case 2:
                _nowState = 2;
                // First leaf moves to its parent's origin over 1.2 s, then its sibling fades in
                // over 1.2 s. The second question and clip 4 therefore appear about 2.4 s after
                // the call, and timer is set inside the callback just before it is used.
                _trans_LeafTarget.GetChild(0).GetChild(0).DOLocalMove(Vector3.zero, 1.2f).OnComplete(() =>
                {
                    _trans_LeafTarget.GetChild(0).GetChild(1).GetComponent<CanvasGroup>().DOFade(1, 1.2f).OnComplete(() =>
                    {
                        _inputNumber.IninListNumberInfo(index);

                        _trans_QuestionGroup.GetChild(index).gameObject.SetActive(true);
                        _audioSource.clip = audioClip[4];
                        timer = audioClip[4].length;
                        _audioSource.Play();

                        StartCoroutine(EndAudioPlay(timer));
                    });
                });
                break;
            default:
                break;
        }
    }

    //全部完成
    void CompleteAll()
    {
        // No EndAudioPlay is started here, so the mask stays raised through the second leaf's move
        // and fade (about 2.4 s) and into GameOver.
        UIMenuControl.Instance.UiMaskImageState(true);

        _trans_LeafTarget.GetChild(1).GetChild(0).DOLocalMove(Vector3.zero, 1.2f).OnComplete(() =>
        {
            _trans_LeafTarget.GetChild(1).GetChild(1).GetComponent<CanvasGroup>().DOFade(1, 1.2f).OnComplete(() =>
            {
                // Set before reporting so that any later enable of this object switches to part_2.
                _showPart2 = true;
                OnSendRight(true, true);
                UIMenuControl.Instance.GameOver(null, true);
            });
        });
    }

    //输入错误
    void InputWrong(int inputNum)
    {
        // inputNum is not read. The clip depends only on _nowState and uses the odd index of its
        // pair: 1, 3 or 5 for stages 0, 1 and 2.
        float timer = 0;
        UIMenuControl.Instance.UiMaskImageState(true);

        switch (_nowState)
        {
            case 0:
                _audioSource.clip = audioClip[1];
                timer = audioClip[1].length;
                break;
            case 1:
                _audioSource.clip = audioClip[3];
                timer = audioClip[3].length;
                break;
            case 2:
                _audioSource.clip = audioClip[5];
                timer = audioClip[5].length;
                break;
            default:
                break;
        }
        _audioSource.Play();

        StartCoroutine(EndAudioPlay(timer));
    }

    //Audio播放结束
    IEnumerator EndAudioPlay(float delayTime)
    {
        // WaitForSeconds counts scaled time. Each call waits on its own, so when clips overlap,
        // the first wait to end lowers the mask and clears the clip.
        yield return new WaitForSeconds(delayTime);

        UIMenuControl.Instance.UiMaskImageState(false);
        _audioSource.clip = null;
    }

    /// <summary>
    /// Replays the current stage's prompt, the even index of its pair: 0, 2 or 4 for stages 0, 1
    /// and 2. These are the same clips StartGame and CompleteOne play.
    /// </summary>
    void VoiceTip()
    {
        UnityEngine.Debug.Log("Voice Tips.......");

        float timer = 0;
        UIMenuControl.Instance.UiMaskImageState(true);

        switch (_nowState)
        {
            case 0:
                _audioSource.clip = audioClip[0];
                timer = audioClip[0].length;
                break;
            case 1:
                _audioSource.clip = audioClip[2];
                timer = audioClip[2].length;
                break;
            case 2:
                _audioSource.clip = audioClip[4];
                timer = audioClip[4].length;
                break;
            default:
                break;
        }
        _audioSource.Play();

        StartCoroutine(EndAudioPlay(timer));
    }
}
