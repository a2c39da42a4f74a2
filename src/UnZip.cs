/*
 * Runs a drag-and-drop puzzle on a Unity UI canvas. DragPrefab pieces are set up by DragManager,
 * follow the pointer while dragged, and on release either drop onto a target tagged "Grid" or go
 * back to the slot they started in. GridItem judges each drop in one of two ways: by matching grid
 * and slot ids, or, in layout mode, by adding up piece weights until they reach the manager's
 * target number. Correct results are reported to DragManager.CheckSuccessLevel. FingerPointHint
 * shows a delayed finger-and-sound hint the first time a level is opened, for at most three levels
 * in all. InitInfo must run before any drag, because the drag handlers use the references it
 * caches.
 */
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Implements ICanvasRaycastFilter so the piece can hide itself from raycasts while it is dragged.
/// At release, pointerCurrentRaycast then hits whatever lies under the piece rather than the piece
/// itself.
/// </summary>
public class DragPrefab : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, ICanvasRaycastFilter
{
    #region 定义变量
    /// <summary>
    /// _imageID is the grid index and _imageChildID the slot inside that grid. Together they pick
    /// _rectTargetSize and are compared against GridItem ids.
    /// </summary>
    private int _imageID;
    private int _imageChildID;
    private string _imageName;// 该名字代表拖拽对象 申成路径名字
    private Image _image;
    private RectTransform _rectTargetSize;// 拖动的目标,存储信息
    private Transform _canvasTra;
    private Camera _canvasCamera;

    private RectTransform _RectParentBeginDrag;// 开始拖拽的父对象
    private RectTransform _thisRectTransform;

    private DragManager _dragManager;// 外面的管理脚本

    /// <summary>
    /// The weight this piece adds to a layout-mode GridItem. It is added in CheckResultWithLayout
    /// and removed through SubtractNum when the piece is picked up again.
    /// </summary>
    private int _dragParfabNum = 0;

    /// <summary>
    /// Returned by IsRaycastLocationValid; it is false from OnBeginDrag until OnEndDrag finishes.
    /// </summary>
    private bool _isRaycastLocation;// 穿透检测
    private bool _isInGrid;
    private bool _isLayout;

    private int _index;

    private CanvasGroup _canvasGroup;
    private Spine.Unity.SkeletonGraphic _spine;

    #endregion

    #region 面向unity 接口
    public DragPrefab()
    {
        _isRaycastLocation = true;
    }
    #endregion

    #region 面向 事件

    public void InitInfo(DragManager.DragSpriteInfo dragSpriteInfo, DragManager dragManager)
    {
        // The parent's sibling index at setup time; OnWrong uses it as the question label.
        this._index = this.transform.parent.GetSiblingIndex();

        // Spine pieces get no CanvasGroup, so every later use of _canvasGroup is guarded by _spine
        // == null.
        _spine = GetComponent<Spine.Unity.SkeletonGraphic>();
        if (_spine== null)
        {
            _canvasGroup = transform.GetComponent<CanvasGroup>();
            if (_canvasGroup == null)
            {
                _canvasGroup = gameObject.AddComponent<CanvasGroup>();
            }
        }

        _dragManager = dragManager;
        _isLayout = _dragManager.isLayout;

        // 初始化相关必要信息
        _imageID = dragSpriteInfo.Grid_id;
        _imageChildID = dragSpriteInfo.index_ofGridId;
        _imageName = dragSpriteInfo.sprite_name;
        _dragParfabNum = dragSpriteInfo.prefabItemNum;

        _image = transform.GetComponent<Image>();
        _rectTargetSize = _dragManager.image_Grid.GetChild(dragSpriteInfo.Grid_id).GetChild(dragSpriteInfo.index_ofGridId).transform as RectTransform;
        
        _canvasTra = _dragManager.canvasTransform;
        _canvasCamera = _dragManager.canvasCamera;
        // With half the screen height as orthographic size, one world unit equals one pixel. For
        // example, a height of 1080 gives 540; the division is integer, so 1081 also gives 540.
        _canvasCamera.orthographicSize = Screen.height/2;

        _RectParentBeginDrag = transform.parent.transform as RectTransform;
        _thisRectTransform = transform as RectTransform;

        // Takes the sprite from a same-named child of the manager's sprite container if that
        // container exists, otherwise loads it from Resources under Sprites/part.
        if (_dragManager._ImageDragSprites != null)
        {
            if (!string.IsNullOrEmpty(_imageName))
            {
                Transform trans = _dragManager._ImageDragSprites.Find(_imageName);
                if (trans != null)
                {
                    _image.sprite = trans.GetComponent<Image>().sprite;
                }
            }
        }
        else//从资源下找目标路径下的文件
        {
            if (!string.IsNullOrEmpty(_imageName))
            {
                _image.sprite = Resources.Load("Sprites/part/"+_imageName,typeof(Sprite)) as Sprite;
            }
        }

        //检测是否为空，为空则替换掉
        if (_image.sprite == null)
        {
            // A null sprite would draw as a solid block, so zero alpha hides the piece instead.
            _image.color = new Color32(255,255,255,0);
        }

    }

    // 开始拖拽时调用
    public void OnBeginDrag(PointerEventData eventData)
    {
        // 解决兄弟节点覆盖问题
        // 脚本在拖拽对象上，如果当前拖拽元素在某一网格中 则减去当前物体权重 避免脏数据
        if (_isInGrid)
        {
            // Takes this piece's weight off the slot it is leaving and clears the slot's IsRight
            // before the piece moves, so the slot's totals stay correct.
            _isInGrid = false;
            GridItem gridItem = transform.parent.transform.GetComponent<GridItem>();
            if (gridItem != null)
            {
                gridItem.IsRight = false;
                gridItem.SubtractNum(_dragParfabNum);
            }
        }

        // 拖拽前 设置 拖拽空间大小 若无 则 发生拉伸现象。影响视野效果
        if (_isLayout)
        {
            // Layout mode keeps the sprite's native size; otherwise the piece takes the size of
            // its target slot.
            _image.SetNativeSize();
        }
        else
        {
            SetOnDragSizeDelta();
        }

        // 播放拖着音效 和 调整视觉效果
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);
        // Moving the piece to the canvas root and then making it the last sibling draws it above
        // all other UI.
        transform.SetParent(_canvasTra);
        if (_spine == null)
        {
            _canvasGroup.alpha = 0.8f;
            transform.localScale = Vector3.one * 1.1f;
        }
        transform.SetAsLastSibling();
        // Lets the raycast at release pass through the piece to the grid underneath.
        _isRaycastLocation = false;
    }
    Vector3 mousePosTemp;

    // 拖拽时调用
    public void OnDrag(PointerEventData eventData)
    {
        // 拖着走的现象
        mousePosTemp = _canvasCamera.ScreenToWorldPoint(Input.mousePosition);
        // ScreenToWorldPoint returns the camera's depth, so z is reset to keep the piece in the
        // canvas plane.
        mousePosTemp.z = 0;
        transform.position = mousePosTemp;
    }

    // 结束拖拽时调用
    public void OnEndDrag(PointerEventData eventData)
    {

        // A null target means nothing was under the pointer, which leads to a reset.
        RaycastResult result = eventData.pointerCurrentRaycast;
        GameObject target = result.gameObject;

        if (target != null)
        {
            if (target.CompareTag("Grid"))//目标 是格子
            {

                Image imagetemp = target.GetComponent<Image>();
                if (imagetemp != null)
                {
                    // Darkens the grid for 0.1s and back, four yoyo loops in all, then leaves it
                    // fully transparent.
                    imagetemp.DOColor(new Color32(0, 0, 0, 32), 0.1f).SetLoops(4, LoopType.Yoyo).OnComplete(() => { imagetemp.color = new Color(0, 0, 0, 0); });

                }

                if (_isLayout)
                {
                    SetParentByLayout(_thisRectTransform, target.transform as RectTransform, true);
                }
                else
                {
                    SetParentAndPosition(_thisRectTransform, target.transform as RectTransform, true);
                }
            }
            else
            {
                RestPosition();
            }
        }
        else
        {
            RestPosition();
        }

        // Re-enabled on every path, including the resets.
        _isRaycastLocation = true;

    } 
    #endregion


    #region 相关方法
    /// <summary>
    /// RestPosition also calls this, with the start parent and isInGrid false, which skips
    /// validation.
    /// </summary>
    private void SetParentAndPosition(RectTransform child, RectTransform parent, bool isInGrid)
    {
        RectTransform RectParentTransform = null;

        if (parent != _RectParentBeginDrag)
        {
            // A grid is accepted only if its sibling index equals the piece's grid id and it has
            // more children than the slot index. For example, piece (2,3) dropped on grid 1 counts
            // as wrong and is reset.
            if (_imageChildID < parent.childCount && _imageID == parent.GetSiblingIndex())
            {
                // Sequence mode takes the first slot that has no children; otherwise the piece
                // must go to its own slot index.
                if (_dragManager.isGridItemSequence)
                {
                    for (int i = 0; i < parent.childCount; i++)
                    {
                        if (parent.GetChild(i).childCount == 0)
                        {
                            RectParentTransform = parent.GetChild(i) as RectTransform;
                            break;
                        }
                    }
                }
                else
                {
                    RectParentTransform = parent.GetChild(_imageChildID) as RectTransform;
                }

            }
            else
            {

                OnWrong();
                RestPosition();
                return;
            }
        }
        else
        {
            RectParentTransform = _RectParentBeginDrag;
        }


        child.SetParent(RectParentTransform);
        if (_spine == null)
        {
            child.localScale = Vector3.one;
            _canvasGroup.alpha = 1;
        }

        // Copies the slot's local rotation but zeroes the quaternion's z component.
        Quaternion test = RectParentTransform.localRotation;
        test.z = 0;
        child.localRotation = test;

        // The position slides to the slot centre over 0.35s, while the size snaps to the slot's
        // rect at once.
        child.DOLocalMove(Vector3.zero, 0.35f);
        child.sizeDelta = new Vector2(RectParentTransform.rect.width, RectParentTransform.rect.height);
        _isInGrid = isInGrid;
        if (_isInGrid)
        {
            GridItem gridItem = RectParentTransform.transform.GetComponent<GridItem>();
            // On success, CheckRightOrError also marks the slot and notifies the manager. Turning
            // off raycastTarget then locks the piece in place.
            bool isright = gridItem.CheckRightOrError(_imageID, _imageChildID);
            if (isright)
            {
                Debug.Log("填入正确");
                _image.raycastTarget = false;
                _dragManager.ShowNextTransform(_imageID, false);
                OnRight();
            }
            else
            {
                // The reset passes isInGrid false, so _isInGrid ends up false.
                OnWrong();
                RestPosition();
            }
        }

    }

    /// <summary>
    /// In layout mode, any grid other than the start parent is accepted. The piece goes under that
    /// grid's first child, keeps its native size, and is judged by weight.
    /// </summary>
    private void SetParentByLayout(RectTransform child, RectTransform parent, bool isInGrid)
    {

        RectTransform RectParentTransform = null;

        if (parent != _RectParentBeginDrag)
        {
            RectParentTransform = parent.GetChild(0) as RectTransform;
        }
        else
        {
            RectParentTransform = _RectParentBeginDrag;
        }

        child.SetParent(RectParentTransform);
        if (_spine == null)
        {
            child.localScale = Vector3.one;
            _canvasGroup.alpha = 1;
        }
        Quaternion test = RectParentTransform.localRotation;
        test.z = 0;
        child.localRotation = test;

        _image.SetNativeSize();
        _isInGrid = isInGrid;
        if (_isInGrid)
        {
            GridItem gridItem = RectParentTransform.transform.GetComponent<GridItem>();
            // A rejected weight has already been taken back inside CheckResultWithLayout, so the
            // reset does not subtract it again.
            bool isright = gridItem.CheckResultWithLayout(_dragParfabNum);
            if (isright)
            {
                Debug.Log("填入 元素");
                OnRight();
            }
            else
            {
                OnWrong();
                RestPosition();
            }
        }

    }

    /// <summary>
    /// Returns the piece to the slot it started the drag in. No check runs, and _isInGrid becomes
    /// false even when that start slot is a grid.
    /// </summary>
    private void RestPosition()
    {
        SetParentAndPosition(_thisRectTransform, _RectParentBeginDrag, false);
    }

    private void SetOnDragSizeDelta()
    {
        _thisRectTransform.sizeDelta = new Vector2(_rectTargetSize.rect.width, _rectTargetSize.rect.height);
    }
    #endregion

    #region 面向 接口
    //射线
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return _isRaycastLocation;
    }

    private void OnWrong()
    {
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1, 1);
        Debug.Log("错误...并记录次数");
        // Records the wrong attempt under the question label taken from _index.
        LevelManager.Instance.GetWrong("题目：" + _index, string.Empty);
    }

    private void OnRight()
    {
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[0] , 1, 1);
    }
    #endregion


    #region unity 事件

    /// <summary>
    /// When focus is lost, any piece not in a grid is sent back and its drag visuals and raycast
    /// are restored, so it does not stay floating over a popup.
    /// </summary>
    private void OnApplicationFocus(bool focus)
    {
        // 弹窗 弹出 和拖拽 回归 与 弹窗 打开 产生了冲突
        if (!focus && !_isInGrid)
        {
            RestPosition();
            if (_spine == null)
            {
                _canvasGroup.alpha = 1;
                transform.localScale = Vector3.one;
            }
            _isRaycastLocation = true;
        }

    }
    #endregion
}
/// <summary>
/// Shows a finger and a sound over a mask image to hint at a button.
/// </summary>
public class FingerPointHint : MonoBehaviour
{
    private Transform _fingerTrans;
    private const string _str_fingerTrans = "finger";

    private AudioSource auidos;

    private Button _pintBtn;

    private Image _image_Tips;
    private const string _str_maskTips = "Image_maskTip";

    private int guideState=0;
    private bool _isGuide=false;

    private const string _keyGuide = "_mm_isGuideClickCount";

    private void Awake()
    {

        // The mask is a sibling named Image_maskTip; the finger is a child named "finger" that
        // carries an AudioSource.
        _image_Tips = transform.parent.Find(_str_maskTips).GetComponent<Image>();

        //获得手 和 音乐
        _fingerTrans = transform.Find(_str_fingerTrans);
        auidos = _fingerTrans.GetComponent<AudioSource>();

        // 拿到按钮的点击事件
        _pintBtn = transform.GetComponent<Button>();
        _pintBtn.onClick.AddListener(OnPointBtnClick);


    }
    private void OnEnable()
    {

        Debug.Log(guideState + "     old ");
        _fingerTrans.gameObject.SetActive(false);
        // A per-level key marks that the hint has been offered. Any nonzero value returns early
        // without touching the global counter.
        int nums = PlayerPrefs.GetInt("Guide" + GameManager.Instance.Levels.Selected.number.ToString(), 0); 
        if (nums != 0)
        {
            return;
        }
        PlayerPrefs.SetInt("Guide" + (GameManager.Instance.Levels.Selected.number).ToString() ,1);
        // A global counter shared by all levels; from 3 upward, _isGuide is set and no hint is
        // shown.
        guideState = PlayerPrefs.GetInt(_keyGuide, 0);
        if (guideState >= 3)
        {
            _isGuide = true;
            return;
        }
        guideState++;
        PlayerPrefs.SetInt(_keyGuide, guideState);
        Debug.Log(guideState + "     xxx ");
        // Shows the finger, sound and mask after a one-second DOTween delay.
        DOVirtual.DelayedCall(1, () => 
        {
            _fingerTrans.gameObject.SetActive(true);
            auidos.Play();
            _image_Tips.enabled = true;
        });
    }

    private void Start()
    {

        if (_isGuide)
        {
            _fingerTrans.gameObject.SetActive(false);
            return;
        }

    }

    /// <summary>
    /// Hiding the mask and stopping the sound here means the hint starts hidden each time the
    /// object is enabled again.
    /// </summary>
    private void OnDisable()
    {
        //清除状态
        _image_Tips.enabled = false;
        auidos.Stop();
    }

    private void OnPointBtnClick()
    {

        #region 不关掉提示
        // When _isGuide is true, a click leaves the mask and sound as they are.
        if (_isGuide)
        {
            return;
        }
        #endregion

        _image_Tips.enabled = false;
        auidos.Stop();
    }

}
/// <summary>
/// One slot holding its ids and a running weight, checked when a piece is dropped on it.
/// </summary>
public class GridItem : MonoBehaviour
{

    private int _gridItemID;
    private int _giedChildId;//ID 0-8 灰色
    private bool _isRight;

    private int _gridItemNumSum;//拼接数组总长度
    private int _gridItemChildNeedNum;// 叶子节点 目前 为 2
    /// <summary>
    /// Raised in CheckResultWithLayout, lowered in SubtractNum, and never allowed below 0.
    /// </summary>
    private int _gridItemNumNow;// 当前该物体的权重

    private DragManager _dragManager;

    public GridItem()
    {
        _isRight = false;
    }

    public bool IsRight
    { set { _isRight = value; } get { return _isRight; } }//表示 有没有正确地填入 或者识别到他正确

    /// <summary>
    /// The target sum and child limit come from the manager.
    /// </summary>
    public void InitInfo(int id, int childID, DragManager dragManager)
    {
        _gridItemID = id;
        _giedChildId = childID;
        _dragManager = dragManager;

        _gridItemNumSum = _dragManager.gridItemNumber;
        _gridItemChildNeedNum = _dragManager.gridItemChildCount;
    }

    //执行前提:不是布局下的
    public bool CheckRightOrError(int dragID, int childID)
    {
        // The grid id must match. In sequence mode any slot of that grid passes; otherwise the
        // slot id must match too. For example, dragging (2,1) onto slot (2,0) fails normally but
        // passes in sequence mode.
        bool isRight = false;
        if (_gridItemID == dragID)
        {
            if (!_dragManager.isGridItemSequence)
            {
                if (_giedChildId == childID)
                {
                    _isRight = true;
                    isRight = true;
                    _dragManager.CheckSuccessLevel(_gridItemID);
                }
            }
            else
            {
                _isRight = true;
                isRight = true;
                _dragManager.CheckSuccessLevel(_gridItemID);
            }
        }

        return isRight;
    }

    //执行前提:布局下的
    public bool CheckResultWithLayout(int number)
    {
        bool isRight = false;
        // The weight is added first and taken back on rejection. With a target of 10 and a current
        // weight of 3: adding 4 gives 7, which is accepted if this is the first child and rejected
        // once two children exist; adding 8 gives 11, which is rejected; adding 7 gives exactly 10
        // and completes the slot.
        _gridItemNumNow += number;
        int ChildNum = transform.childCount;

        if (_gridItemNumNow < _gridItemNumSum && ChildNum <= _gridItemChildNeedNum)
        {
            Debug.Log("小于 预定 长度" + ChildNum);
            if (ChildNum >= 2)
            {
                _gridItemNumNow -= number;
            }
            else
            {
                isRight = true;
            }
        }
        else if (_gridItemNumNow > _gridItemNumSum)
        {
            Debug.Log("大于 预定 长度");
            _gridItemNumNow -= number;

        }
        else if (_gridItemNumNow == _gridItemNumSum)
        {
            Debug.Log("拼接完成！");
            _isRight = true;
            isRight = true;
            _dragManager.CheckSuccessLevel(_gridItemID);
        }

        Debug.Log(_gridItemNumNow);

        return isRight;
    }

    public void SubtractNum(int number)
    {
        // Clamped so that removing a piece never leaves a negative weight.
        _gridItemNumNow -= number;
        //确保权重保持0 以上
        if (_gridItemNumNow < 0)
        {
            _gridItemNumNow = 0;
        }
        Debug.Log(_gridItemNumNow);
    }

}
