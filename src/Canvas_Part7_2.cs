/*
 * Runs the ordered nine-grid puzzle: each input event from the InputNumbers component is drawn as
 * a line that grows behind a moving path object and traces the grid cells. The point list comes
 * from the children of one background group, in sibling order. SetLineRendererPos tweens the path
 * object from point to point, while Update drags the line's last vertex after it. The finished
 * sequence goes to CompleteTween, which marks a wrong answer, finishes the puzzle or unblocks
 * input for the next number. When nextGamePanel is set, the first three points are pre-drawn after
 * a delay, and finishing hands control to that panel.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 连线九宫格出现，将1-9分别填入九宫格内，先填哪个后填哪个，绘图需完成填写，完成后，将填写完的数字连线出来，剩余空白格子一样，完成通关
/// </summary>
public class Canvas_Part7_2 : BasePart<Canvas_Part7_2>
{
    /// <summary>
    /// Index 0 plays with the isDajiao animation on a wrong path, and index 1 plays with isGaoxing
    /// on a correct one, so the array needs at least two clips.
    /// </summary>
    public AudioClip[] yangyangClip;

    public InputNumbers inputNumber;

    [Tooltip("Linerender UI")]
    public Transform _Trans_CanvasUI;

    /// <summary>
    /// Holds one vertex per reached point plus one trailing vertex, which Update keeps on the
    /// moving path object.
    /// </summary>
    private LineRenderer _lineRenderer;
    //Linerenderer 
    private const string _str_lineRenderer = "GameObjPanel/LineRenderer";

    //背景节点组
    private Transform _bgGroup;
    private const string _str_bgGroup = "BgGroup";

    //桥连接
    private Transform _pathObj;
    private const string _str_pathObj = "GameObjPanel/PathObj";

    //错误
    private Transform _WrongObj;
    private const string _str_WrongObj = "GameObjPanel/WrongObj";

    //mask
    private Transform _Image_Mask;
    private const string _str_Image_Mask = "GameObjPanel/Image_Mask";

    private Animator _pathAnimator;

    private Transform _trans_Input;
    private const string _str_Trans_Input = "NumPanel/InputNumber/Cell5/InputFieldGroup";

    /// <summary>
    /// The points the current animation walks through. This is either the full path for the active
    /// grid or only the first cells up to a wrong entry.
    /// </summary>
    private List<Vector3> list_V3 = new List<Vector3>();

    /// <summary>
    /// Used as the child index into BgGroup when reading the path points. The value plus one
    /// numbers the puzzle in the wrong-answer message.
    /// </summary>
    private int _nowState;

    public Canvas_Part7_2 nextGamePanel;

    /// <summary>
    /// The number of vertices that stay drawn before any input, and the point from which each new
    /// animation starts. It is 1 by default and 3 when another panel follows.
    /// </summary>
    private int _linePosCount = 1;

    /// <summary>
    /// While true, Update moves the line's last vertex onto the path object every frame.
    /// </summary>
    private bool _isBeginMove;


    protected override void Awake()
    {
        base.Awake();

        _lineRenderer = _Trans_CanvasUI.Find(_str_lineRenderer).GetComponent<LineRenderer>();
        _bgGroup = transform.Find(_str_bgGroup);
        _pathObj = _Trans_CanvasUI.Find(_str_pathObj);
        _pathAnimator = _pathObj.GetComponent<Animator>();
        _WrongObj = _Trans_CanvasUI.Find(_str_WrongObj);
        _Image_Mask = _Trans_CanvasUI.Find(_str_Image_Mask);

        _trans_Input = transform.Find(_str_Trans_Input);

        _pathObj.gameObject.SetActive(false);
        _WrongObj.gameObject.SetActive(false);
        _Image_Mask.gameObject.SetActive(false);

        // A follow-up panel exists, so this puzzle opens with its first three cells already
        // linked.
        if (nextGamePanel != null)
        {
            _linePosCount = 3;
        }
    }

    protected override void Start()
    {
        base.Start();

        // Waits 3.5 s before loading the points of the current grid and pre-drawing the opening
        // segment.
        DOVirtual.DelayedCall(3.5f, () =>
        {
            GetListV3(_nowState);
            SetFirstLineRenderPos();
        });
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        inputNumber.CallBack_CompleteOneInput += InputCompleteOne;
        inputNumber.CallBack_CompleteAllInput += InputCompleteAll;
        inputNumber.CallBack_OnWrongInput += InputOnWrong;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideHelp;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += OnSubmitClick;
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // Unity reports a destroyed component as null, so unsubscribing stops here when the input
        // component is already gone.
        if (inputNumber == null)
        {
            return;
        }

        inputNumber.CallBack_CompleteOneInput -= InputCompleteOne;
        inputNumber.CallBack_CompleteAllInput -= InputCompleteAll;
        inputNumber.CallBack_OnWrongInput -= InputOnWrong;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideHelp;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= OnSubmitClick;
    }

    protected override void Update()
    {
        base.Update();

        if (_isBeginMove)
        {
            // Drawing the last vertex at the path object makes the newest segment stretch as the
            // object moves, instead of appearing all at once.
            _lineRenderer.SetPosition(_lineRenderer.positionCount - 1, _pathObj.position);
        }
    }

    /// <summary>
    /// 提交伽
    /// </summary>
    private void OnSubmitClick()
    {
        inputNumber.OnNumberOKClick(true);
    }

    /// <summary>
    /// 逐个输入成功
    /// </summary>
    /// <param name="index"></param>
    private void InputCompleteOne(int index)
    {
        GetListV3(_nowState);
        // The sequence plays over time, so IninListNumberInfo below runs right away, before the
        // line animation has finished.
        SetLineRendererPos(false);
        inputNumber.IninListNumberInfo(index);
    }

    /// <summary>
    /// 填写完成
    /// </summary>
    private void InputCompleteAll()
    {
        GetListV3(_nowState);
        SetLineRendererPos(true);
    }

    /// <summary>
    /// 填写错误
    /// </summary>
    /// <param name="wrongIndex"></param>
    private void InputOnWrong(int wrongIndex)
    {
        // wrongIndex is the number of grid points to trace before the mistake is shown.
        GetListOnWrong(wrongIndex);
        SetLineRendererPos(false, true);
    }

    /// <summary>
    /// 设置初始线渲染的位置
    /// </summary>
    private void SetFirstLineRenderPos()
    {
        // With only one pre-drawn vertex, nothing needs animating.
        if (_linePosCount == 1)
        {
            return;
        }

        Sequence seq = DOTween.Sequence();
        seq.SetEase(Ease.Linear);
        // Needs at least three points in list_V3. Starting from one vertex, the two added vertices
        // leave three, which is the count the wrong-answer reset restores.
        for (int i = 0; i < 3; i++)
        {
            int index = i;
            seq.Append(_pathObj.DOMove(list_V3[index], 0.5f)).SetEase(Ease.Linear);
            seq.AppendCallback(() =>
            {
                _lineRenderer.SetPosition(index, list_V3[index]);
                if (index < 2)
                {
                    _lineRenderer.positionCount += 1;
                    // Adds a new last vertex at the point just reached. Update then pulls it
                    // toward the next target.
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
            _pathObj.gameObject.SetActive(false);
            _isBeginMove = false;
        });
    }

    /// <summary>
    /// 设置线节点位置
    /// </summary>
    /// <param name="isAll"></param>
    public void SetLineRendererPos(bool isAll, bool isWrong = false)
    {
        // Blocks menu input and play for the whole animation. CompleteTween lifts the block, or
        // CompleteAll does for a finished puzzle.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        LevelManager.Instance.IsPlaying = false;

        int listCount = list_V3.Count;
        // Stops every running tween, including the guide fades and any unfinished earlier line
        // animation, so two sequences never move the path object at once.
        DOTween.KillAll();
        _Image_Mask.gameObject.SetActive(true);
        Sequence seq = DOTween.Sequence();
        seq.SetEase(Ease.Linear);
        // Starts at the last pre-drawn vertex. For example, with _linePosCount 3 and nine points,
        // indices 2 to 8 give seven 0.5 s moves. The first move brings the still hidden object
        // onto the existing end vertex.
        for (int i = _linePosCount - 1; i < listCount; i++)
        {
            int index = i;
            seq.Append(_pathObj.DOMove(list_V3[index], 0.5f)).SetEase(Ease.Linear);
            seq.AppendCallback(() =>
            {
                _lineRenderer.SetPosition(index, list_V3[index]);
                // The final point adds no trailing vertex, so the line ends exactly on it.
                if (index < listCount - 1)
                {
                    _lineRenderer.positionCount += 1;
                    _lineRenderer.SetPosition(_lineRenderer.positionCount - 1, _lineRenderer.GetPosition(_lineRenderer.positionCount - 2));
                }

                // The path object is shown and starts being followed only once it sits on the
                // line's current end.
                if (index == _linePosCount - 1)
                {
                    _isBeginMove = true;
                    _pathObj.gameObject.SetActive(true);
                }
            });
        }

        // The reaction animation holds its bool for 0.8 s and then clears it, so the next path can
        // trigger it again.
        if (_pathAnimator != null)
        {
            seq.AppendCallback(() =>
            {
                if (isWrong)
                {
                    _pathAnimator.SetBool("isDajiao", true);
                    GameManager.Instance.PlayEffect(yangyangClip[0]);
                }
                else
                {
                    _pathAnimator.SetBool("isGaoxing", true);
                    GameManager.Instance.PlayEffect(yangyangClip[1]);
                }
            });

            seq.AppendInterval(0.8f);

            seq.AppendCallback(() =>
            {
                if (isWrong)
                {
                    _pathAnimator.SetBool("isDajiao", false);
                }
                else
                {
                    _pathAnimator.SetBool("isGaoxing", false);
                }
            });
        }

        seq.OnComplete(() =>
        {
            CompleteTween(isAll, isWrong);
        });
    }

    /// <summary>
    /// 完成绘制Tween
    /// </summary>
    private void CompleteTween(bool isAll, bool isWrong = false)
    {
        Debug.Log("Path_____移动完成");
        _pathObj.gameObject.SetActive(false);
        _isBeginMove = false;
        if (isWrong)
        {
            //记错
            Debug.Log("记错");
            LevelManager.Instance.GetWrong("第" + (_nowState+1) + "题九宫格按顺序填写数字错误", "");
            Debug.Log("Path Wrong......");
            // The wrong marker is placed where the traced path stopped, which is the cell of the
            // bad entry.
            _WrongObj.position = _lineRenderer.GetPosition(_lineRenderer.positionCount - 1);
            _WrongObj.gameObject.SetActive(true);
            GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
            _WrongObj.DOShakeScale(1.2f, 1, 10).OnComplete(() =>
            {
                // Cuts the line back to its pre-drawn vertices once the shake ends. This reads
                // list_V3, so the wrong list must still hold at least _linePosCount points.
                _lineRenderer.positionCount = _linePosCount;
                _lineRenderer.SetPosition(0, list_V3[0]);
                if (_linePosCount == 3)
                {
                    _lineRenderer.SetPosition(1, list_V3[1]);
                    _lineRenderer.SetPosition(2, list_V3[2]);
                }
                _WrongObj.gameObject.SetActive(false);
                _Image_Mask.gameObject.SetActive(false);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
                LevelManager.Instance.IsPlaying = true;
            });
            return;
        }

        // A correct full path does not unblock input here. CompleteAll decides what follows.
        if (isAll)
        {
            //全部填写完成

            Debug.Log("All Complete......");
            CompleteAll();
            return;
        }

        //单步输入完成，解除遮挡继续输入
        Debug.Log("false，false 触发。。。");
        // A single correct step: lifts the mask and restarts play so the next number can be
        // entered.
        _Image_Mask.gameObject.SetActive(false);
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
        LevelManager.Instance.IsPlaying = true;
    }

    /// <summary>
    /// 获取正常相连情况下的坐标数据
    /// </summary>
    /// <param name="index"></param>
    private void GetListV3(int index)
    {
        list_V3.Clear();
        int countTemp = _bgGroup.GetChild(index).childCount;
        // Activates that grid's background so its cells are visible. Its children's order defines
        // the path order.
        _bgGroup.GetChild(index).gameObject.SetActive(true);
        for (int i = 0; i < countTemp; i++)
        {
            list_V3.Add(_bgGroup.GetChild(index).GetChild(i).position);
        }
    }

    /// <summary>
    /// 错误模式下坐标数据
    /// </summary>
    /// <param name="countTemp"></param>
    private void GetListOnWrong(int countTemp)
    {
        list_V3.Clear();
        Debug.Log("Wrong::::" + countTemp);
        // Takes the first countTemp cells of the active grid. For example, 4 gives cells 0 to 3,
        // and the line stops on the fourth cell.
        for (int i = 0; i < countTemp; i++)
        {
            list_V3.Add(_bgGroup.GetChild(_nowState).GetChild(i).position);
        }
    }



    /// <summary>
    /// 全部完成
    /// </summary>
    private void CompleteAll()
    {
        if (nextGamePanel != null)
        {
            OnSendRight(false, true);
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.GameOver(() =>
            {
                // Before switching panels, the shared line is reset to a single vertex at the
                // first point, and the mask and play state are restored.
                _lineRenderer.positionCount = 1;
                _lineRenderer.SetPosition(0, list_V3[0]);
                _WrongObj.gameObject.SetActive(false);
                _Image_Mask.gameObject.SetActive(false);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
                LevelManager.Instance.IsPlaying = true;
                // This panel is destroyed instead of hidden, and the next puzzle is activated in
                // its place.
                Destroy(gameObject);
                nextGamePanel.gameObject.SetActive(true);
            }, true);

            return;
        }
        OnSendRight(true, true);
        LevelManager.Instance.IsPlaying = true;
        LevelManager.Instance.GameOver(true);
    }


    /// <summary>
    /// 引导第一次的手指
    /// </summary>
    /// <param name="finger"></param>
    private void OnGuideHelp(Transform finger, bool isFirst)
    {
        if (isFirst)
        {
            Sequence seq = DOTween.Sequence();
            for (int i = 0; i < _trans_Input.childCount; i++)
            {
                int index = i;
                // Each input field dims to 0.2 alpha over 1.2 s. Four yoyo loops give two
                // dim-and-restore cycles that end back at the starting alpha.
                _trans_Input.GetChild(i).GetComponent<CanvasGroup>().DOFade(0.2f, 1.2f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo);
            }
        }
    }
}
