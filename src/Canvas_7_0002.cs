/*
 * Animates a path for each stage: each child of BgGroup is a stage, its own children are
 * waypoints, and a marker tweens through them while a LineRenderer trails behind it. InputNumbers
 * events pick what plays. A finished entry plays the whole stage and then advances, the final
 * entry plays and stops, and a wrong entry plays only up to the wrong waypoint before a shaking
 * error marker and a reset. list_V3 is rebuilt before each play.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GameFramework.GameStructure;

public class Canvas_7_0002 : MonoBehaviour
{
    public InputNumbers inputNumber;
    
    LineRenderer _lineRenderer;
    
    const string _str_lineRenderer = "GameObjPanel/LineRenderer";
    
    Transform _bgGroup;
    
    const string _str_bgGroup = "BgGroup";
    
    Transform _pathObj;
    
    const string _str_pathObj = "GameObjPanel/PathObj";
    
    Transform _WrongObj;
    
    const string _str_WrongObj = "GameObjPanel/WrongObj";

    Transform _Image_Mask;
    
    const string _str_Image_Mask = "GameObjPanel/Image_Mask";
    
    List<Vector3> list_V3 = new List<Vector3>();
    
    /// <summary>
    /// Index of the current stage under BgGroup; it only grows, after a stage's full path finishes.
    /// </summary>
    int _nowState = 0;
    
    /// <summary>
    /// While true, Update pins the line's last vertex to the marker.
    /// </summary>
    bool _isBeginMove = false;
    
    void Awake()
    {
        _lineRenderer = transform.Find(_str_lineRenderer).GetComponent<LineRenderer>();
        _bgGroup = transform.Find(_str_bgGroup);
        _pathObj = transform.Find(_str_pathObj);
        _WrongObj = transform.Find(_str_WrongObj);
        _Image_Mask = transform.Find(_str_Image_Mask);
        
        _pathObj.gameObject.SetActive(false);
        _WrongObj.gameObject.SetActive(false);
        _Image_Mask.gameObject.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Activates stage 0 and caches its waypoints before any input arrives.
        GetListV3(_nowState);
    }

    void OnEnable()
    {
        inputNumber.CallBack_CompleteOneInput += InputCompleteOne;
        inputNumber.CallBack_CompleteAllInput += InputCompleteAll;
        inputNumber.CallBack_OnWrongInput += InputOnWrong;
    }

    void OnDisable()
    {
        if (inputNumber == null)
            return;
        inputNumber.CallBack_CompleteOneInput -= InputCompleteOne;
        inputNumber.CallBack_CompleteAllInput -= InputCompleteAll;
        inputNumber.CallBack_OnWrongInput -= InputOnWrong;
    }

    void Update()
    {
        if (_isBeginMove)
        {
            // The trailing vertex appended by the sequence callbacks follows the moving marker
            // every frame, so the line grows smoothly instead of jumping between waypoints.
            _lineRenderer.SetPosition(_lineRenderer.positionCount - 1, _pathObj.position);
        }
    }

    void InputCompleteOne(int index)
    {
        GetListV3(_nowState);
        SetLineRendererPos(false);
    }

    void InputCompleteAll()
    {
        GetListV3(_nowState);
        SetLineRendererPos(true);
    }

    void InputOnWrong(int wrongIndex)
    {
        GetListOnWrong(wrongIndex);
        SetLineRendererPos(false, true);
    }

    public void SetLineRendererPos(bool isAll, bool isWrong = false)
    {
        var listCount = list_V3.Count;
        // Stops every running DOTween tween without completing it, so an interrupted earlier
        // sequence never reaches CompleteTween.
        DOTween.KillAll(false);
        _Image_Mask.gameObject.SetActive(true);

        var mySequence = DOTween.Sequence();
        mySequence.SetEase(Ease.Linear);
        // After a reset the line holds one position; with three waypoints the count becomes 2
        // after waypoint 0 and 3 after waypoint 1, and waypoint 2 only fixes position 2.
        for (var i = 0; i < listCount; i++)
        {
            // Copies the loop variable so each callback captures its own index.
            var index = i;
            mySequence.Append(_pathObj.DOMove(list_V3[index], 0.36f)).SetEase(Ease.Linear);
            mySequence.AppendCallback(() =>
            {
                _lineRenderer.SetPosition(index, list_V3[index]);
                // Every waypoint but the last gets a duplicate vertex, which Update drags along as
                // the marker heads to the next waypoint.
                if (index < listCount - 1)
                {
                    _lineRenderer.positionCount++;
                    _lineRenderer.SetPosition(_lineRenderer.positionCount - 1, 
                        _lineRenderer.GetPosition(_lineRenderer.positionCount - 2));
                }

                // The marker is shown and tracked only once it reaches the first waypoint, so its
                // first move from its previous location is neither shown nor drawn.
                if (index == 0)
                {
                    _isBeginMove = true;
                    _pathObj.gameObject.SetActive(true);
                }
            });
        }

        mySequence.OnComplete(() => { CompleteTween(isAll, isWrong);});
    }

    void CompleteTween(bool isAll, bool isWrong = false)
    {
        Debug.Log("Path_____移动完成");
        _pathObj.gameObject.SetActive(false);
        _isBeginMove = false;
        if (isWrong)
        {
            Debug.Log("Path Wrong......");
            // The error marker appears at the last drawn vertex, the final waypoint reached before
            // the wrong one.
            _WrongObj.position = _lineRenderer.GetPosition(_lineRenderer.positionCount - 1);
            _WrongObj.gameObject.SetActive(true);

            GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1f, 1f);
            
            _WrongObj.DOShakeScale(1.2f, 1, 10, 90).OnComplete(() =>
            {
                // The line collapses back to the current stage's first waypoint; _nowState is
                // unchanged, so the same stage is retried.
                _lineRenderer.positionCount = 1;
                _lineRenderer.SetPosition(0, _bgGroup.GetChild(_nowState).GetChild(0).position);
                _WrongObj.gameObject.SetActive(false);
                _Image_Mask.gameObject.SetActive(false);
            });
        }
        else
        {
            if (isAll)
            {
                Debug.Log("All Complete......");
            }
            else
            {
                // Hides the finished stage and loads the next, which requires another child under
                // BgGroup at the incremented index.
                _bgGroup.GetChild(_nowState).gameObject.SetActive(false);
                _nowState++;
                GetListV3(_nowState);
                inputNumber.IninListNumberInfo(_nowState);
            
                _lineRenderer.positionCount = 1;
                _lineRenderer.SetPosition(0, list_V3[0]);
            }
            
            _Image_Mask.gameObject.SetActive(false);
        }
        
    }
    
    //获取坐标
    void GetListV3(int index)
    {
        // Loading a stage also makes it visible.
        var countChild = _bgGroup.GetChild(index).childCount;
        list_V3.Clear();
        _bgGroup.GetChild(index).gameObject.SetActive(true);
        
        for (var i = 0; i < countChild; i++)
        {
            list_V3.Add(_bgGroup.GetChild(index).GetChild(i).position);
        }
    }
    
    /// <summary>
    /// Collects only the first countTemp waypoints of the current stage, e.g. 2 replays waypoints 0
    /// and 1; countTemp must not exceed the stage's child count.
    /// </summary>
    void GetListOnWrong(int countTemp)
    {
        list_V3.Clear();
        Debug.Log("Wrong::::" + countTemp);
        for (var i = 0; i < countTemp; i++)
        {
            list_V3.Add(_bgGroup.GetChild(_nowState).GetChild(i).position);
        }
    }
}
