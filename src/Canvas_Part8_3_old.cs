/*
 * Drives a two-question number-input exercise. Awake resolves the audio source, the InputNumbers
 * panel, and the leaf and question groups by child path. Start subscribes to the panel's
 * completion and wrong-input callbacks and to the menu's voice callback, then plays the opening
 * clip. Each handler raises the menu's mask, plays a clip chosen from audioClip by the stage in
 * _nowState, and starts EndAudioPlay, which lowers the mask after that clip's length. CompleteAll
 * animates the last leaf, calls GameOver and sets _showPart2, so the next enable activates part_2
 * in place of this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Canvas_Part8_3_old : BasePart<Canvas_Part8_3_old>
{
    /// <summary>
    /// Clips come in pairs per stage: 2*_nowState is the prompt and 2*_nowState+1 the wrong-input
    /// sound. For example, stage 2 uses 4 and 5. Six entries are read, indices 0 through 5.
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
    /// Changed only by CompleteOne, to 1 or 2; InputWrong and VoiceTip switch on it.
    /// </summary>
    private int _nowState = 0;//0初始1第一个2第二个

    /// <summary>
    /// Becomes true only at the end of CompleteAll's animation chain.
    /// </summary>
    private bool _showPart2 = false;

    /// <summary>
    /// False during the first OnEnable, which runs before Start, so OnEnable adds handlers only on
    /// later enables and nothing is subscribed twice.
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
        // Once finished, re-enabling this object activates part_2 and deactivates this object
        // again, which triggers OnDisable and removes the handlers added just above.
        if (_showPart2)
        {
            part_2.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    void Start()
    {
        // Subscribed here on first start; later enables subscribe again in OnEnable, matching the
        // unsubscribe on every disable.
        _inputNumber.CallBack_CompleteOneInput += CompleteOne;
        _inputNumber.CallBack_CompleteAllInput += CompleteAll;
        _inputNumber.CallBack_OnWrongInput += InputWrong;
        UIMenuControl.Instance.CallBack_Voice += VoiceTip;
        _started = true;
        StartGame();
    }

    /// <summary>
    /// Removes the same four handlers that Start or OnEnable added.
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
        // Paths are relative to this transform; the LeafTarget and QuestionGroup paths sit under
        // the child holding the AudioSource.
        _audioSource = transform.Find(_str_audioSource).GetComponent<AudioSource>();
        _inputNumber = transform.Find(_str_inputNumber).GetComponent<InputNumbers>();
        _trans_LeafTarget = transform.Find(_str_trans_LeafTarget);
        _trans_QuestionGroup = transform.Find(_str_trans_QuestionGroup);
    }

    //开始
    void StartGame()
    {
        // Stage 0 begins with clip 0 under the mask; EndAudioPlay lowers it after clip 0's length.
        UIMenuControl.Instance.UiMaskImageState(true);

        _audioSource.clip = audioClip[0];
        float timer = audioClip[0].length;
        _audioSource.Play();

        StartCoroutine(EndAudioPlay(timer));
    }

    /// <summary>
    /// index is the question just answered; it picks the QuestionGroup child to show and is passed
    /// back to IninListNumberInfo. Other values only log and raise the mask.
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
                // Move then fade, each 1.2 s, so the second question and clip 4 come about 2.4 s
                // after the call. timer is assigned within the nested callback before EndAudioPlay
                // reads it.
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
        // Starts no EndAudioPlay, so the mask stays raised during the second leaf's 2.4 s of
        // animation and when GameOver is called.
        UIMenuControl.Instance.UiMaskImageState(true);

        _trans_LeafTarget.GetChild(1).GetChild(0).DOLocalMove(Vector3.zero, 1.2f).OnComplete(() =>
        {
            _trans_LeafTarget.GetChild(1).GetChild(1).GetComponent<CanvasGroup>().DOFade(1, 1.2f).OnComplete(() =>
            {
                // Set before GameOver so that any later enable of this object hands over to
                // part_2.
                _showPart2 = true;
                UIMenuControl.Instance.GameOver(null, true);
            });
        });
    }

    //输入错误
    void InputWrong(int inputNum)
    {
        // inputNum goes unused. The odd clip of the current stage's pair plays: for example, stage
        // 1 plays index 3.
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
        // Uses scaled time. Every call waits independently, so overlapping clips let the earliest
        // wait lower the mask and clear the clip.
        yield return new WaitForSeconds(delayTime);

        UIMenuControl.Instance.UiMaskImageState(false);
        _audioSource.clip = null;
    }

    /// <summary>
    /// Plays the current stage's prompt again: index 0, 2 or 4 for stages 0, 1 and 2, the clips
    /// StartGame and CompleteOne use.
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
