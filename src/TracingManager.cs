/*
 * Runs a tracing exercise in which the child drags a pointer along each stroke of a sequence of
 * digit shapes, filling each stroke's Image to match the drag. Start collects the shapes from
 * NumberGroup's children in child order. Update turns a press on a "Start" object into the active
 * path and fills it radially, linearly or all at once each frame. Releasing the pointer resets
 * that path. CheckPathComplete moves to later strokes, then to the next or a repeated shape, and
 * finally raises CallBack_CompleteAllNum, optionally resuming a timeline in between.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public partial class TracingManager : MonoBehaviour
{
    /// <summary>
    /// Converts mouse screen positions to world space for the finger image, the raycasts and both
    /// fill calculations.
    /// </summary>
    public Camera camera;

    /// <summary>
    /// Seconds to advance the timelines after a shape, indexed by how many times this component has
    /// been enabled (see OnEnable).
    /// </summary>
    public float[] jumpTimes;

    private float jumpTime;

    /// <summary>
    /// In per-shape mode each shape is written RepetitionCount + 1 times; in whole-sequence mode
    /// the full sequence is replayed RepetitionCount more times.
    /// </summary>
    [Header("写完一遍之后再写几遍")]
    public int RepetitionCount;

    /// <summary>
    /// Selects the repetition mode: true replays the whole sequence through LoadNextNumber, false
    /// repeats each shape in place through RepeatShape.
    /// </summary>
    public bool isAllItemRepetition;

    /// <summary>
    /// When true, finishing a shape only raises CallBack_CompleteOneNum, and the listener must
    /// advance by calling LoadNextNumber or RepeatShape itself.
    /// </summary>
    public bool isDelayLoadNextNum;

    /// <summary>
    /// 填色物体 通用Image组件
    /// </summary>
    private Image _pathFillImage;

    /// <summary>
    /// 管理当前数字笔画的对象
    /// </summary>
    private TracingPath _tracingPath;

    /// <summary>
    /// 每个写的对象
    /// </summary>
    private TracingShape _tracingShape;

    private AudioSource _audioSource;

    /// <summary>
    /// Filled in Start in child order, so a shape's list position is expected to equal its
    /// indexOfList.
    /// </summary>
    private List<TracingShape> _list_TracingNum = new List<TracingShape>();

    /// <summary>
    /// The sibling index read in Awake; it is passed to CallBack_CompleteAllNum so a listener can
    /// tell which manager finished.
    /// </summary>
    private int _indexOfParent;
    public int IndexOfParent
    {
        get { return _indexOfParent;}
    }

    #region 填色
    private Vector3 _clickPostion;
    Vector2 direction;
    float angle;
    float angleOffset;
    float fillAmount;
    float clockWiseSign;
    /// <summary>
    /// Upper bound of the allowed radial angle when quarterRestriction is on; it grows in 90-degree
    /// steps as the stroke advances, and ResetTargetQuarter returns it to 90 on release.
    /// </summary>
    float targetQuarter = 90f;
    #endregion

    /// <summary>
    /// 已经重复的次数
    /// </summary>
    float RepetitionCountNow;

    private Image _image_finger;
    private const string _str_trans_finger = "Image_TracingHand";

    private Transform _trans_numberGroup;
    private const string _str_trans_numberGroup = "NumberGroup";

    #region 回调
    /// <summary>
    /// 完成一个数字
    /// </summary>
    public Action CallBack_CompleteOneNum;

    /// <summary>
    /// 完成所有数字
    /// </summary>
    public Action<int> CallBack_CompleteAllNum;
    #endregion

    private void Awake()
    {
        InitInfo();
    }

    /// <summary>
    /// NumberGroup needs at least one TracingShape child, or indexing the first entry throws.
    /// </summary>
    private void Start()
    {
        //child index小的先写，从小到大
        for (int i = 0; i < _trans_numberGroup.childCount; i++)
        {
            _tracingShape = _trans_numberGroup.GetChild(i).GetComponent<TracingShape>();
            _list_TracingNum.Add(_tracingShape);
        }

        // The loop leaves _tracingShape on the last child, so the first one is selected here as
        // the starting shape.
        _tracingShape = _list_TracingNum[0];
    }

    /// <summary>
    /// 多个write的时候，外界控制着最大打开数量，所以这里直接根据OnEnable的打开次数，进行插值时间匹配
    /// </summary>
    private int nowOpenCount = -1;
    /// <summary>
    /// nowOpenCount starts at -1, so the first enable reads jumpTimes[0], the second jumpTimes[1],
    /// and any enable past the end of the array gets a jump of 0.
    /// </summary>
    private void OnEnable()
    {
        nowOpenCount++;
        if (jumpTimes != null && jumpTimes.Length > 0 && nowOpenCount < jumpTimes.Length && nowOpenCount >= 0)
        {
            jumpTime = jumpTimes[nowOpenCount];
        }
        else
        {
            jumpTime = 0;
        }
    }

    /// <summary>
    /// The finger image and NumberGroup are looked up by child name, so both children must exist
    /// under this object.
    /// </summary>
    private void InitInfo()
    {
        _indexOfParent = transform.GetSiblingIndex();
        _image_finger = transform.Find(_str_trans_finger).GetComponent<Image>();
        _trans_numberGroup = transform.Find(_str_trans_numberGroup);
        _audioSource = GetComponent<AudioSource>();
    }

    private bool isPointerDown = false;
    private RaycastHit2D hit2d;
    /// <summary>
    /// isPointerDown stays true from a press until DisableHand or LoadNextShape clears it, so the
    /// fill keeps following the pointer while the button is held.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            isPointerDown = true;
        }
        if (!isPointerDown) { return; }
        // Once a shape is finished, input is ignored until LoadNextNumber or RepeatShape selects
        // and activates a new one.
        if (_tracingShape == null || _tracingShape.IsCompleted) { return; }

        DrawHand(GetCurrentPlatformClickPosition(camera));

        if (Input.GetMouseButtonDown(0))
        {
            // A raycast with a zero direction only tests colliders lying under the pointer
            // position.
            hit2d = Physics2D.Raycast(GetCurrentPlatformClickPosition(camera), Vector2.zero);
            if (hit2d.collider != null)
            {
                // Only a "Start" object selects a path to fill; a press on a "Collider" object
                // just stops that path's hint tween and selects nothing.
                if (hit2d.transform.CompareTag("Start"))
                {
                    OnStartHitCollider(hit2d);
                    // Stops the repeating hint on the shape before showing the finger at the
                    // pointer.
                    _tracingShape.CancelInvoke();
                    _tracingShape.DisableTracingHandTween(_tracingShape.list_paths.IndexOf(_tracingPath));
                    EnableHand();
                }
                else if (hit2d.transform.CompareTag("Collider"))
                {
                    _tracingShape.DisableTracingHandTween(_tracingShape.list_paths.IndexOf(hit2d.transform.GetComponentInParent<TracingPath>()));
                    Debug.Log("click collider......");
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // On release, the finger is hidden, the hint restarts after 3 seconds and repeats
            // every 10, and any unfinished path is reset so the stroke must be started again from
            // its start point.
            DisableHand();
            if (!_tracingShape.IsCompleted)
            {
                _tracingShape.InvokeRepeating("EnableTracingHandTween", 3, 10);
            }
            ResetPath();
        }

        // The fill runs only while a path is selected, and CheckPathComplete releases it when it
        // finishes.
        if (_tracingPath == null || _pathFillImage == null) { return; }
        if (_tracingPath.IsComplete == true) { return; }

        if (_tracingPath.fillMethod == TracingPath.FillMethod.Radial)
        {
            RadialFill();
        }
        else if (_tracingPath.fillMethod == TracingPath.FillMethod.Linear)
        {
            LinearFill();
        }
        else if(_tracingPath.fillMethod == TracingPath.FillMethod.Point)
        {
            PointFill();
        }
    }

    private Vector3 GetCurrentPlatformClickPosition(Camera camera)
    {
        var _clickPostion = Input.mousePosition;
        _clickPostion = camera.ScreenToWorldPoint(_clickPostion);
        _clickPostion.z = 0;
        return _clickPostion;
    }
    #region 文字引导
    private void RadialFill()
    {
        _clickPostion = camera.ScreenToWorldPoint(Input.mousePosition);
        // 计算单击位置和物体位置之间的向量
        direction = _clickPostion - _tracingPath.transform.position;

        angleOffset = 0;
        clockWiseSign = _pathFillImage.fillClockwise ? 1 : -1;

        // Adds an offset to the angle depending on the image's fillOrigin.
        if (_pathFillImage.fillOrigin == 0)
        {
            angleOffset = 0;
        }
        else if (_pathFillImage.fillOrigin == 1)
        {
            angleOffset = clockWiseSign * 90;
        }
        else if (_pathFillImage.fillOrigin == 2)
        {
            angleOffset = -180;
        }
        else if (_pathFillImage.fillOrigin == 3)
        {
            angleOffset = -clockWiseSign * 90;
        }

        // 计算方向向量和物体正方向向量的夹角(使用反正切Atan2 规范到0-360度) 
        angle = Mathf.Atan2(-clockWiseSign * direction.x, -direction.y) * Mathf.Rad2Deg + angleOffset;
        // Atan2 of (-sign*dx, -dy) is 0 when the pointer is straight below the path centre. For a
        // clockwise image with origin 0, a pointer directly to the left gives Atan2(1, 0) = 90
        // degrees, and later fillAmount 0.25. Negative results wrap into 0 to 360.
        if (angle < 0f)
        {
            angle += 360;
        }
        angle = Mathf.Clamp(angle, 0, 360);

        // radialAngleOffset moves the zero point so the fill starts where this stroke begins.
        angle = angle - _tracingPath.radialAngleOffset;
        if (_tracingPath.quarterRestriction)
        {
            // An angle outside the current window empties the fill, so the pointer cannot jump
            // across the origin to a large angle. Starting a drag near 350 degrees gives 0 instead
            // of almost full.
            if (angle < 0 || angle > targetQuarter)
            {
                _pathFillImage.fillAmount = 0f;
                return;
            }
            else
            {
                //判断目标象限在哪；
                if (angle >= targetQuarter / 2f)
                {
                    // The window widens once the angle passes its midpoint. With a limit of 90, an
                    // angle of 50 raises it to 180, and then an angle of 100 raises it to 270.
                    // Falling back below 45 degrees resets it to 90.
                    targetQuarter += 90;
                }
                else if (angle < 360 * 0.125f)
                {
                    targetQuarter = 90;
                }

                targetQuarter = Mathf.Clamp(targetQuarter, 90, 360);
            }
        }

        // The fill is the share of a full turn, so 180 degrees gives 0.5.
        fillAmount = Mathf.Abs(angle / 360f);

        _pathFillImage.fillAmount = fillAmount;

        StartCoroutine("CheckPathComplete");
    }
    /// <summary>
    /// Projects the stroke onto a straight segment through the path's centre and fills by how far
    /// the pointer has moved from one end.
    /// </summary>
    private void LinearFill()
    {
        _clickPostion = camera.ScreenToWorldPoint(Input.mousePosition);

        // 获取路径物体的矩形边界，以供使用。
        Rect originalSizeDelta = RectTransformToScreenSpace(_tracingPath.GetComponent<RectTransform>());

        // 用闪电确认路径。
        Vector3 targetAngle = _tracingPath.transform.eulerAngles;
        // The path's offset is taken from its z rotation before the segment's direction is
        // computed.
        targetAngle.z -= _tracingPath.offset;
        Vector3 start = Vector3.zero;
        Vector3 end = Vector3.zero;
        // Horizontal paths use direction (sin z, cos z) with the scaled width as length, and other
        // paths use (cos z, sin z) with the scaled height. Only the size from
        // RectTransformToScreenSpace is used here.
        if (_tracingPath.type == TracingPath.ShapeType.Horizontal)
        {
            start.x = _tracingPath.transform.position.x - Mathf.Sin(targetAngle.z * Mathf.Deg2Rad) * originalSizeDelta.width / 2;
            start.y = _tracingPath.transform.position.y - Mathf.Cos(targetAngle.z * Mathf.Deg2Rad) * originalSizeDelta.width / 2;

            end.x = _tracingPath.transform.position.x + Mathf.Sin(targetAngle.z * Mathf.Deg2Rad) * originalSizeDelta.width / 2;
            end.y = _tracingPath.transform.position.y + Mathf.Cos(targetAngle.z * Mathf.Deg2Rad) * originalSizeDelta.width / 2;
        }
        else
        {
            start.x = _tracingPath.transform.position.x - Mathf.Cos(targetAngle.z * Mathf.Deg2Rad) * originalSizeDelta.height / 2;
            start.y = _tracingPath.transform.position.y - Mathf.Sin(targetAngle.z * Mathf.Deg2Rad) * originalSizeDelta.height / 2;

            end.x = _tracingPath.transform.position.x + Mathf.Cos(targetAngle.z * Mathf.Deg2Rad) * originalSizeDelta.height / 2;
            end.y = _tracingPath.transform.position.y + Mathf.Sin(targetAngle.z * Mathf.Deg2Rad) * originalSizeDelta.height / 2;
        }
        start.z = _tracingPath.transform.position.z;
        end.z = _tracingPath.transform.position.z;

        // 翻转闪电
        if (_tracingPath.flip)
        {
            // Flip swaps the ends, so the fill is measured from the other end.
            Vector3 lastStart = end;
            end = start;
            start = lastStart;
        }

        // 限位
        _clickPostion.x = Mathf.Clamp(_clickPostion.x, Mathf.Min(start.x, end.x), Mathf.Max(start.x, end.x));
        // The pointer is clamped to the segment's bounding box. Example: a Horizontal path at
        // (0,0) with adjusted z 90 and width 4 runs from (-2,0) to (2,0), and a pointer at (1,0.5)
        // clamps to (1,0), giving a distance of 3 over length 4, so fillAmount 0.75.
        _clickPostion.y = Mathf.Clamp(_clickPostion.y, Mathf.Min(start.y, end.y), Mathf.Max(start.y, end.y));

        // 用闪电确认路径。
        fillAmount = Vector2.Distance(_clickPostion, start) / Vector2.Distance(start, end);
        // The linear fill checks completion directly on every frame it runs.
        _pathFillImage.fillAmount = fillAmount;
        CheckPathComplete();
    }
    /// <summary>
    /// Point strokes finish as soon as they are selected, since a press on their start object is
    /// enough.
    /// </summary>
    private void PointFill()
    {
        _pathFillImage.fillAmount = 1f;
        CheckPathComplete();
    }
    #endregion

    /// <summary>
    /// 将rectTransform转换到屏幕坐标，返回屏幕坐标系统下的矩形
    /// </summary>
    private Rect RectTransformToScreenSpace(RectTransform transform)
    {
        var rect = transform.rect;
        //获取长宽
        Vector2 size = Vector2.Scale(rect.size, transform.lossyScale);

        // The width and height are the rect size multiplied by lossyScale, and the x/y come from
        // the world position with y measured from the top of the screen.
        return new Rect(transform.position.x, Screen.height - transform.position.y, size.x, size.y);
    }

    /// <summary>显示当前数字需要写的方向提示</summary>
    public void PlayerGuide()
    {
        // Starts the repeating hint at once, every 10 seconds, for an unfinished shape.
        if (_tracingShape != null && _tracingShape.IsCompleted == false)
        {
            _tracingShape.CancelInvoke();
            _tracingShape.InvokeRepeating("EnableTracingHandTween", 0, 10);
        }
    }

    /// <summary>用于调试安卓手指显示</summary>
    private void DrawHand(Vector3 clickPosition)
    {
        if (_image_finger == null) { return; }

        _image_finger.transform.position = clickPosition;
    }

    private void EnableHand()
    {
        _image_finger.enabled = true;
    }
    private void DisableHand()
    {
        _image_finger.enabled = false;
        isPointerDown = false;
    }

    /// <summary>持续检查当前笔画有没有完成</summary>
    private void CheckPathComplete()
    {
        // CompleteOffset is the fill threshold at which the stroke counts as written, after which
        // AutoFill is called.
        if (fillAmount >= _tracingPath.CompleteOffset)
        {
            _tracingPath.AutoFill();
            var sucess = _tracingShape.CheckIsComplete(_tracingPath);
            // Releasing the path stops Update from filling it again; if the shape rejects it, the
            // path stays selected.
            if (sucess)
            {
                ReleasePath();
            }
            // The shape is marked completed before its audio clip plays, so Update ignores further
            // input during the 0.3-second delay before LoadNextShape.
            if (CheckShapeComplete())
            {
                _tracingShape.IsCompleted = true;
                _audioSource.clip = _tracingShape.audioClipNumber;
                _audioSource.Play();
                DisableHand();
                StartCoroutine(LoadNextShape());
            }
            else
            {
                Debug.Log("shape 没有全部完成");
                // While the button is still held, a "ContinueWrite" object under the pointer that
                // belongs to the shape's current path becomes the new active path, so the next
                // stroke can continue without lifting.
                hit2d = Physics2D.Raycast(GetCurrentPlatformClickPosition(camera), Vector2.zero);
                if (hit2d.collider != null)
                {
                    if (hit2d.transform.CompareTag("ContinueWrite")&&_tracingShape.IsCurrentPath(hit2d.transform.GetComponentInParent<TracingPath>()))
                    {
                        OnStartHitCollider(hit2d);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 检查当前数字笔画全部写完成没
    /// </summary>
    private bool CheckShapeComplete()
    {
        // Returns true only when every path reports complete; an empty path list counts as
        // complete.
        bool isShapeComplete = true;
        var paths = _tracingShape.list_paths;
        foreach (TracingPath path in paths)
        {
            if (path.IsComplete == false)
            {
                isShapeComplete = false;
                break;
            }
        }
        return isShapeComplete;
    }
    private IEnumerator LoadNextShape()
    {
        // Hides the finished shape after 0.3 seconds and clears the pointer state so the next
        // shape needs a fresh press.
        yield return new WaitForSeconds(0.3f);
        Debug.Log("全部完成当前shape");
        _tracingShape.gameObject.SetActive(false);
        isPointerDown = false;
        CompleteOneNumber();
    }

    #region 书写相关
    private void OnStartHitCollider(RaycastHit2D hit2d)
    {
        // The path is found from the hit object's parents, and its ImageFill becomes the image
        // that the fill methods drive.
        _tracingPath = hit2d.transform.GetComponentInParent<TracingPath>();
        _pathFillImage = _tracingPath.ImageFill;
    }

    private void ResetPath()
    {
        if (_tracingPath != null)
        {
            // RestListPath is called on the shape for the abandoned path before it is released.
            _tracingShape.RestListPath(_tracingPath);
        }
        ReleasePath();
        ResetTargetQuarter();
    }
    private void ResetTargetQuarter()
    {
        targetQuarter = 90f;
    }
    private void ReleasePath()
    {
        _tracingPath = null;
        _pathFillImage = null;
    }
    #endregion

    public void LoadNextNumber()
    {
        // Moves on while the current shape is not the last. Example: with 3 shapes and
        // RepetitionCount 2, the sequence is written 3 times, 9 shapes in total, before
        // CompleteAllNum.
        if (_tracingShape.indexOfList < (_list_TracingNum.Count - 1))
        {
            //由于我的方案是顺序显示，这里列表也是按照顺序进去的，所以可以用indexOfList
            int index = _tracingShape.indexOfList;
            _tracingShape = _list_TracingNum[index + 1];
            _tracingShape.gameObject.SetActive(true);
        }
        else if (RepetitionCount > 0 && RepetitionCountNow < RepetitionCount)
        {
            #region 判断有没有填写次数,判断完成次数
            RepetitionCountNow++;
            Debug.Log("正在重复，当前重复次数：" + RepetitionCountNow);
            //先重新将数字全部让外界看到
            for (int i = 0; i < _list_TracingNum.Count; i++)
            {
                // Calls RestInfo on every shape before the sequence restarts from the first one.
                _list_TracingNum[i].RestInfo();
            }
            
            _tracingShape = _list_TracingNum[0];
            _tracingShape.gameObject.SetActive(true);
            #endregion
        }
        else
        {
            #region 完毕
            // Clearing the current shape makes Update ignore all further input.
            _tracingShape = null;
            CompleteAllNumber();
            #endregion
        }
    }

    public void RepeatShape()
    {
        // The counter is raised before the comparison. With RepetitionCount 2 the same shape is
        // shown again at counts 1 and 2, and count 3 moves on, so each shape is written 3 times.
        // With 0 it moves on at once.
        RepetitionCountNow++;

        if (RepetitionCountNow <= RepetitionCount)
        {
            _tracingShape.RestInfo();
            _tracingShape.gameObject.SetActive(true);
        }
        else
        {
            // The counter is reset so the next shape gets its own repetitions.
            RepetitionCountNow = 0;
            #region 判断还有没有填字
            //还有下一个数字没有书写完成,再次先部分关闭当前数字外界物体是否可以看到
            if (_tracingShape.indexOfList < (_list_TracingNum.Count - 1))
            {
                //由于我的方案是顺序显示，这里列表也是按照顺序进去的，所以可以用indexOfList
                int index = _tracingShape.indexOfList;
                _tracingShape = _list_TracingNum[index + 1];
                _tracingShape.gameObject.SetActive(true);
            }
            else
            {
                _tracingShape = null;
                CompleteAllNumber();
            }
            #endregion
        }
    }

    /// <summary>完成一个数字时执行，委托会根据进度书写下一个数字，或者关闭或打开书写组件</summary>
    private void CompleteOneNumber()
    {
        if (!isDelayLoadNextNum)
        {
            // When a timeline is assigned, advancing is delayed and followed by hiding this object
            // and resuming the timeline.
            if(timeline!=null)
            {
                StartCoroutine(DelayHide());
                return;
            }
            
            if (isAllItemRepetition)
            {
                LoadNextNumber();
            }
            else
            {
                RepeatShape();
            }
        }
        else
        {
            // The next shape is not loaded here; the listener decides when to call LoadNextNumber
            // or RepeatShape.
            CallBack_CompleteOneNum?.Invoke();
        }
    }

    /// <summary>
    /// After half a second the next shape is selected, this object is deactivated, and the timeline
    /// continues.
    /// </summary>
    private IEnumerator DelayHide()
    {
        yield return new WaitForSeconds(0.5f);
        
        if (isAllItemRepetition)
        {
            LoadNextNumber();
        }
        else
        {
            RepeatShape();
        }
        // Deactivating here means the next OnEnable moves to the next entry of jumpTimes.
        this.gameObject.SetActive(false);

        PlayableDirector timeline = this.timeline.GetComponent<PlayableDirector>();
        // Moves the timeline forward by jumpTime seconds from its current time before playing; the
        // ftimeline, if set, gets the same jump.
        timeline.time += jumpTime;        
        timeline.Play();
        if (ftimeline != null)
        {
            PlayableDirector ftimeline = this.ftimeline.GetComponent<PlayableDirector>();
            ftimeline.time += jumpTime;
            ftimeline.Play();
        }
    }

    /// <summary>完成所有数字时执行</summary>
    private void CompleteAllNumber()
    {
        Debug.Log("书写完成");

        // Passes the sibling index read in Awake so the listener can tell which manager has
        // finished.
        CallBack_CompleteAllNum?.Invoke(_indexOfParent);
    }
}
