/*
 * Runs a four-round leaf-tapping game. Each round plays a prompt clip, then plays the clip on a
 * second audio source while the leaf buttons accept taps. Tapping the one accepted button, or
 * letting that clip's length run out, tweens the round's leaf to its target and moves to the next
 * round. Control runs from InitInfo to WillStartGame, BeginGame, then DelayDefeated or
 * OnClickLeafBtn, then EndGameAnim, EndGame, and either WillStartGame again or CompleteAll.
 * _nowState is the shared round counter, and it also indexes the clips, the leaves and the
 * targets.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using GameFramework.Localisation;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 8-4落叶游戏
/// </summary>
public class Canvas_Part8_4_old : BasePart<Canvas_Part8_4_old>
{
    /// <summary>
    /// Clips 0–3 are the round prompts, clip 4 plays after a correct tap, and clip 5 plays after
    /// the first round is lost, so at least six entries are needed.
    /// </summary>
    [Tooltip("需要的声音")]
    public AudioClip[] _audioClips = null;

    private AudioSource _audioSource = null;
    /// <summary>
    /// Paths are resolved with transform.Find in InitInfo, so renaming or moving these children
    /// breaks initialisation.
    /// </summary>
    private const string _str_audioSource = "GamePanel";
    private AudioSource _audioSourceYangYang = null;
    private const string _str_audioSourceYangYang = "ImageBG_Pad";
    private Transform _trans_LeafBtnGroup = null;
    private const string _str_trans_LeafBtnGroup = "GamePanel/LeafBtnGroup";
    private Transform _trans_LeafMove = null;
    private const string _str_trans_LeafMove = "GamePanel/LeafMove";
    private Transform _trans_LeafTarget = null;
    private const string _str_trans_LeafTarget = "GamePanel/LeafTarget";

    /// <summary>
    /// Current round from 0 to 3, reaching 4 once the last round ends.
    /// </summary>
    private int _nowState = 0;
    /// <summary>
    /// True only between BeginGame and EndGameAnim, so taps during prompts or leaf tweens are
    /// ignored.
    /// </summary>
    private bool _isCanClick = false;
    private float timeDelayDefeated = 0;

    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }

    private void Start()
    {
        Debug.Log("part_8_4 start...");
        // This game is played by tapping leaves, so the shared submit button and number keyboard
        // are hidden.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.Btn_Submit.gameObject.SetActive(false);
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.Trans_NumKeyboard.gameObject.SetActive(false);
    }

    private void InitInfo()
    {
        _audioSource = transform.Find(_str_audioSource).GetComponent<AudioSource>();
        _audioSourceYangYang = transform.Find(_str_audioSourceYangYang).GetComponent<AudioSource>();
        _trans_LeafBtnGroup = transform.Find(_str_trans_LeafBtnGroup);
        _trans_LeafMove = transform.Find(_str_trans_LeafMove);
        _trans_LeafTarget = transform.Find(_str_trans_LeafTarget);

        for (int i = 0; i < _trans_LeafBtnGroup.childCount; i++)
        {
            // Copies the loop variable so each listener captures its own button index.
            int index = i;
            var btn = _trans_LeafBtnGroup.GetChild(i).GetComponent<Button>();
            btn.onClick.AddListener(delegate ()
            {
                OnClickLeafBtn(index);
            });
        }

        StartCoroutine(WillStartGame(0));
    }

    /// <summary>
    /// 即将开始游戏
    /// </summary>
    /// <returns></returns>
    IEnumerator WillStartGame(float delayTime)
    {
        // Cancels a pending timeout from a previous round; this works only because DelayDefeated
        // is started by name.
        StopCoroutine("DelayDefeated");

        yield return new WaitForSeconds(delayTime);

        float time = 0f;

        // For example, with _nowState at 2 this plays clip 2 and waits its full length before taps
        // are allowed.
        _audioSource.clip = _audioClips[_nowState];
        time = _audioClips[_nowState].length;

        _audioSource.Play();
        yield return new WaitForSeconds(time);

        BeginGame();
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    private void BeginGame()
    {
        _audioSourceYangYang.Play();
        _isCanClick = true;

        // The round's time limit is the length of the second source's clip, so the round fails
        // when that clip ends without a correct tap.
        timeDelayDefeated = _audioSourceYangYang.clip.length;
        // Started with a string so the StopCoroutine("DelayDefeated") calls can cancel it.
        StartCoroutine("DelayDefeated");
    }

    /// <summary>
    /// 延迟失败
    /// </summary>
    IEnumerator DelayDefeated()
    {
        yield return new WaitForSeconds(timeDelayDefeated);
        EndGameAnim(false);
    }

    /// <summary>
    /// 结束游戏动画
    /// </summary>
    private void EndGameAnim(bool isVictory)
    {
        // Stops the timeout so a correct tap is not followed by a loss.
        StopCoroutine("DelayDefeated");
        // Incremented before the tween, so the child index is _nowState - 1. For example, ending
        // round 0 moves LeafMove child 0 to LeafTarget child 0, whether the round was won or lost.
        _nowState++;
        _isCanClick = false;
        _audioSourceYangYang.Stop();
        _trans_LeafMove.GetChild(_nowState - 1).DOMove(_trans_LeafTarget.GetChild(_nowState - 1).position, 1.2f).OnComplete(() =>
        {
            EndGame(isVictory);
        });
    }

    /// <summary>
    /// 游戏的结束
    /// </summary>
    private void EndGame(bool isVictory)
    {
        if (isVictory)
        {
            // _nowState now counts finished rounds, so a value below 4 means rounds remain.
            if (_nowState < 4)
            {
                _audioSource.clip = _audioClips[4];
                _audioSource.Play();
                // The next prompt waits until the success clip has finished.
                StartCoroutine(WillStartGame(_audioSource.clip.length));
            }
            else
            {
                //最后的游戏胜利
                CompleteAll();
            }
        }
        else
        {
            if (_nowState < 4)
            {
                // A value of 1 means the round just lost was the first one.
                if (_nowState == 1)
                {
                    //第一次拖拽失败，会提示
                    _audioSource.clip = _audioClips[5];
                    _audioSource.Play();
                    StartCoroutine(WillStartGame(_audioSource.clip.length));
                }
                else
                {
                    StartCoroutine(WillStartGame(0));
                }
            }
            else
            {
                // Losing the last round also ends the level through CompleteAll.
                CompleteAll();
            }
        }
    }

    /// <summary>
    /// 点击落叶按钮
    /// </summary>
    private void OnClickLeafBtn(int index)
    {
        if (!_isCanClick) return;

        // Each round accepts exactly one button index, for example child 7 in round 0. Other taps
        // do nothing and do not count as a loss.
        switch (_nowState)
        {
            case 0:
                if (index == 7) EndGameAnim(true);
                break;
            case 1:
                if (index == 2) EndGameAnim(true);
                break;
            case 2:
                if (index == 6) EndGameAnim(true);
                break;
            case 3:
                if (index == 8) EndGameAnim(true);
                break;
            default:
                break;
        }
    }

    private void CompleteAll()
    {
        Singleton<LevelManager>.Instance.GameOver(true, 0f);
    }
}
