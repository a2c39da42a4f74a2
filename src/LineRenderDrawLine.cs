/*
 * Animates an object along a LineRenderer path through given positions, growing the line behind
 * it. It then shows a success or failure reaction and reports it through callbacks.
 * SetLineRendererPos builds one DOTween sequence that moves PathObj point by point while Update
 * drags the line's last vertex onto it. CompleteTween then either finishes and calls
 * CallBack_CompleteDrawLine, or shakes WrongObj at the failing point and calls
 * CallBack_WrongComplete. RestInfo truncates the line so the next attempt resumes from the correct
 * prefix. The UI mask and LevelManager.IsPlaying are switched off for the whole animation and
 * restored at the end.
 */
using DG.Tweening;
using Spine.Unity;
using System.Collections.Generic;
using Unity.Collections.LowLevel.Unsafe;
using UnityEngine;
using UnityEngine.UI;
using GameFramework;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;
public class LineRenderDrawLine : MonoBehaviour {
     
    public AudioClip[] audioClips;

    LineRenderer _lineRenderer;
    const string _str_LineRenderer = "LineRenderer";

    Transform _pathObj;
    const string _str_pathObj = "PathObj";


    Transform _WrongObj;
    const string _str_WrongObj = "WrongObj";

    Image _Image_Mask;
    const string _str_Image_Mask = "Image_mask";


    Animator _pathAnimator;


    AudioSource _audioSource;


    /// <summary>
    /// While true, Update keeps the line's last vertex on PathObj.
    /// </summary>
    bool _isBeginMove;


    public System.Action CallBack_CompleteDrawLine;

    public System.Action<int> CallBack_WrongComplete;

    /// <summary>
    /// Number of line vertices kept from earlier correct steps. Drawing resumes at vertex
    /// lineBegeinCount - 1, and RestInfo updates this value after a failure.
    /// </summary>
    [HideInInspector]
    public int lineBegeinCount=1;

    private void Awake()
    {
        _lineRenderer = transform.Find(_str_LineRenderer).GetComponent<LineRenderer>();

        _pathObj = transform.Find(_str_pathObj);
        _pathAnimator = _pathObj.GetComponent<Animator>();
        _audioSource = _pathObj.GetComponent<AudioSource>();

        _WrongObj = transform.Find(_str_WrongObj);
        

        _Image_Mask = transform.Find(_str_Image_Mask).GetComponent<Image>();
    }

    private void Update()
    {

        if (_isBeginMove == true)
        {
            _lineRenderer.SetPosition(_lineRenderer.positionCount - 1, _pathObj.position);

        }
    }
    /// <summary>
    /// Redraws the first three vertices through the first three buttons' positions, but only once a
    /// previous failure has raised lineBegeinCount above 1. The list therefore needs at least three
    /// entries.
    /// </summary>
    public void SetFirstLineRenderPos(List<BtnClickForPath> list_V3)
    {
        if (lineBegeinCount == 1)
        {
            return;
        }

        var seq = DOTween.Sequence();
        seq.SetEase(Ease.Linear);
        for (int i = 0; i < 3; i++)
        {
            var index = i;
            seq.Append(_pathObj.DOMove(list_V3[index].transform.position, 0.5f).SetEase(Ease.Linear));
            seq.AppendCallback(() => {
                _lineRenderer.SetPosition(index, list_V3[index].transform.position);
                if (index < 2)
                {
                    // After each fixed vertex except the last, a duplicate vertex is appended for
                    // Update to drag toward the next target.
                    _lineRenderer.positionCount++;
                    _lineRenderer.SetPosition(_lineRenderer.positionCount - 1, _lineRenderer.GetPosition(_lineRenderer.positionCount - 2));
                }
                if (index == 0)
                {
                    _isBeginMove = true;
                    _pathObj.gameObject.SetActive(true);
                }
            });
        }
        seq.OnComplete(() =>
        {
            _isBeginMove = false;
            
        });
    }
    public void SetLineRendererPos(List<Vector3> list_pos, int indexWrong = -1)
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        LevelManager.Instance.IsPlaying = false;
        var isWrong = false;
        int listCount = list_pos.Count;
        // An in-range failing index shortens the walk. Example: with 5 positions and indexWrong 2,
        // listCount becomes 3, so the walk stops on vertex 2. Any indexWrong other than -1, or an
        // empty list, also counts as wrong.
        if (indexWrong >= 0 && indexWrong < listCount)
        {
            listCount = indexWrong + 1;
            isWrong = true;
        }
        if (listCount == 0 || indexWrong != -1)
        {
            isWrong = true;
        }

        // Stops every running DOTween tween, not just this component's, before the path sequence
        // starts.
        DOTween.KillAll(false);
        _Image_Mask.enabled = true;
        var seq = DOTween.Sequence();
        seq.SetEase(Ease.Linear);
        // Starting at lineBegeinCount - 1 re-walks only from the last kept vertex. Example: with
        // lineBegeinCount 1 and listCount 3, vertices 0 to 2 are fixed and positionCount ends at
        // 3.
        for (int i = lineBegeinCount - 1; i < listCount; i++)            //从lineBegeinCount开始
        {

            int index = i;
            seq.Append(_pathObj.DOMove(list_pos[index], 0.5f).SetEase(Ease.Linear));
            seq.AppendCallback(() => 
            {
                _lineRenderer.SetPosition(index, list_pos[index]);
                if (index < listCount - 1)
                {
                    _lineRenderer.positionCount++;
                    _lineRenderer.SetPosition(_lineRenderer.positionCount - 1, _lineRenderer.GetPosition(_lineRenderer.positionCount - 2));
                }
                if (index == lineBegeinCount - 1)
                {
                    _isBeginMove = true;
                    _pathObj.gameObject.SetActive(true);
                }
            });

        }
        // Sets one animator bool per outcome and plays the first clip on failure or the second on
        // success. The bool is cleared after 0.8 seconds.
        if (_pathAnimator != null)
        {
            seq.AppendCallback(() =>
            {
                if (isWrong == true)
                {
                    _pathAnimator.SetBool("isDajiao", true);
                    _audioSource.clip = audioClips[0];
                    _audioSource.Play();

                }
                else
                {
                    _pathAnimator.SetBool("isGaoxing", true);
                    _audioSource.clip = audioClips[1];
                    _audioSource.Play();
                }

            });
            seq.AppendInterval(0.8f);
            seq.AppendCallback(() =>
            {
                if (isWrong == true)
                {
                    _pathAnimator.SetBool("isDajiao", false);
                }
                else
                {
                    _pathAnimator.SetBool("isGaoxing", false);
                }

            });
        }

        seq.OnComplete(() => CompleteTween(isWrong,indexWrong));


    }

    void CompleteTween(bool isWrong, int wrongIndex)
    {
        Debug.Log("Path_____移动完成+ isWrong" + isWrong + "wrongIndex:" + wrongIndex);

        _isBeginMove = false;
        if (isWrong == true)
        {
            int _index = 0;
            // Example: drawing to wrongIndex 2 from the start leaves positionCount 3, so _index is
            // 1 and PathObj moves back to the last correct vertex. A wrongIndex at or past
            // positionCount returns PathObj to the last vertex instead.
            if (wrongIndex >= _lineRenderer.positionCount)
            {
                _index = _lineRenderer.positionCount - 1;
            }
            else
            {
                _index = _lineRenderer.positionCount - 2;
            }
            if (_index<0)
            {
                _pathObj.gameObject.SetActive(false);
            }
            else
            {
                _pathObj.DOMove(_lineRenderer.GetPosition(_index),0.5f);
            }
            
            Debug.Log("Path Wrong......");

            // -1 means the path was empty or nothing failed at a specific point. The line is reset
            // without the WrongObj shake, and CallBack_WrongComplete is not called.
            if (wrongIndex == -1)
            {
                RestInfo(wrongIndex);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
                LevelManager.Instance.IsPlaying = true;
                return;
            }

            // WrongObj marks the last drawn vertex, which is the failing one.
            _WrongObj.position = _lineRenderer.GetPosition(_lineRenderer.positionCount - 1);
            _WrongObj.gameObject.SetActive(true);

            GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1f, 1f);

            _WrongObj.DOShakeScale(1.2f, 1, 10, 90).OnComplete(() =>
            {
                                  
                RestInfo(wrongIndex);

                WrongComplete(wrongIndex);

                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);

                LevelManager.Instance.IsPlaying = true;
            });
        }
        else
        {
            GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1], 1f, 1f);

            _pathObj.gameObject.SetActive(false);

            LevelManager.Instance.IsPlaying = true;
            CompleteAll();
        }
    }

    /// <summary>
    /// -2 only hides WrongObj and the mask. Any positive failing index becomes the new
    /// lineBegeinCount, and the line is cut to that many vertices. Example: 2 keeps vertices 0 and
    /// 1.
    /// </summary>
    public void RestInfo(int _wrongIndex, bool _isOver = false)
    {
        Debug.Log("fansile,,," + _wrongIndex+"_____"+ lineBegeinCount);

        _WrongObj.gameObject.SetActive(false);
        _Image_Mask.enabled = false;

        if (_wrongIndex == -2)                //下一步判定的时候正确显示Path移动到这里
        {
            return;
        }

        if ((lineBegeinCount != _wrongIndex) && (_wrongIndex > 0))
        {
            lineBegeinCount = _wrongIndex;
        }
        _lineRenderer.positionCount = lineBegeinCount;
        // With no kept prefix, or when _isOver is set, the line shrinks to a single vertex at the
        // origin.
        if ((lineBegeinCount == 1) || (_isOver == true))
        {
            _lineRenderer.positionCount = 1;
            _lineRenderer.SetPosition(0, Vector3.zero);
        }

    }

    void WrongComplete(int wrongIndex)
    {
        if (CallBack_WrongComplete != null)
        {
            CallBack_WrongComplete(wrongIndex);
        }
    }

    void CompleteAll()
    {
        

        if (CallBack_CompleteDrawLine != null)
        {
            CallBack_CompleteDrawLine();
        }

        
    }
  
   


}
