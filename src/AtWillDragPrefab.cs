/*
 * Makes a UI piece draggable over a canvas and, when a drag ends, decides which slot it lands in
 * and how that changes the puzzle state held by an AtWillDragManager. InitInfo must run first: it
 * copies the manager's mode flags and remembers the starting parent, and until then every drag
 * handler returns early. OnBeginDrag undoes any earlier placement and lifts the piece to the top
 * of the canvas, OnDrag follows the mouse, and OnEndDrag either passes a tagged target to
 * thisTransSetParent or sends the piece home through RestPosition. A placement updates the
 * manager's completion count and per-target lists, or, in balance mode, the target's torque
 * through ChangeBalance.
 */
using System;
using System.Collections.Generic;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;


public class AtWillDragPrefab : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, ICanvasRaycastFilter
{
    /// <summary>
    /// AtWillDragTarget.ChangeBalance multiplies this by the slot's arm length, so a mass of 2 on
    /// arm 3 gives 6.
    /// </summary>
    [Tooltip("天平 砝码质量")]
    public int weightMass = 1;           //天平砝码质量
 
    /// <summary>
    /// In balance or all-in-grid mode, RestPosition sends the piece here instead of to its starting
    /// parent. In sequential mode, its empty children other than the last one are a fallback when
    /// the dropped-on target is full.
    /// </summary>
    [Tooltip("原始位置在天平上，默认力臂大小")]
    public RectTransform recTransParentOfBalance;      //所在天平父节点原始位置
 
    [Tooltip("当前代表的数字")]
    public int dragNumber;

    private RectTransform _rectTransform;           //UI物体的  rectTransform
    private Image _image;                           //UI物体的  image

    private Transform _canvasTrans;                 //得到画布的 transform
    private Camera _canvasCamera;                   //得到画布的摄像机
    /// <summary>
    /// Set only in InitInfo, so sending a piece home always means the parent it had when it was
    /// initialised, not the parent at the latest drag start.
    /// </summary>
    private RectTransform _RectParentBeginDrag;     //开始拖拽时所在父物体
    private bool _isInGrid;                         //标识该物体是否在格子里
    private bool _isSequeue;                        //是否按顺序放置
    private bool _isBalance;                        //标识是否是天平
    private bool _isBalaceRote;                     //是否考虑天平的倾斜角度

    /// <summary>
    /// AtWillDragTarget.ChangeBalance writes this whenever the piece is passed in, and RestPosition
    /// resets it to 0.
    /// </summary>
    private int _nowBalanceNum;                     //当前天平组件的数值

    private bool _isAllInGride;                     //天平中间空格区域是否算作天平物体
    private bool _isSpineAnim;                      //是否是骨骼动画
    /// <summary>
    /// False while dragging, so IsRaycastLocationValid hides the piece from raycasts and the drop
    /// test sees what lies under it.
    /// </summary>
    private bool _isRaycastLocation = true;         //是否继续允许拖拽判定

    private AtWillDragManager _atWillDragManager;   //管理对象

    private AtWillDragTarget _atwillDragTargetNow;  //目标槽

    private int _itemStyle;                         //物体样式编号
    private bool _isInit;                           //是否初始化

    private CanvasGroup _canvasGroup;

    /// <summary>
    /// Spine pieces get no CanvasGroup, so every alpha and scale change is guarded by a null check
    /// on this.
    /// </summary>
    private SkeletonGraphic _spine;
   
    //提供给外界的返回值返回

    /// <summary>
    /// 是否在绿色格子里  true 在格子里
    /// </summary>
    public bool IsInGrid {
        get { return _isInGrid; }
    }
  
    /// <summary>
    /// 获取当前天平组件的数值
    /// </summary>
    public int NowBalanceNum
    {
        get { return _nowBalanceNum; }
        set { _nowBalanceNum = value; }
    }

    /// <summary>
    /// 得到当前终结点
    /// </summary>
    public AtWillDragTarget AtwillDragTargetNow
    {
        get { return _atwillDragTargetNow; }
    }

    void Start()
    {
        // Depends on InitInfo having run before Start; otherwise _isBalance is still false and the
        // piece stays where it is.
        if (_isBalance)
        {
            RestPosition();
        }
    }

    /// <summary>
    /// 初始化信息
    /// </summary>
    /// <param name="styleNum"></param>
    /// <param name="dragmanager"></param>
    public void InitInfo(int styleNum, AtWillDragManager dragmanager)
    {
        _isInit = true;
        // The CanvasGroup is found or added only for non-Spine pieces, because only those are
        // faded and enlarged while dragged.
        _spine = GetComponent<SkeletonGraphic>();
        if (_spine == null)
        {
            _canvasGroup = transform.GetComponent<CanvasGroup>();
            if (_canvasGroup == null)
            {
                _canvasGroup = gameObject.AddComponent<CanvasGroup>();
            }
        }
        _atWillDragManager = dragmanager;
        _canvasTrans = _atWillDragManager.canvasTrans;
        _canvasCamera = _atWillDragManager.canvasCamera;
        _isSequeue = _atWillDragManager.isSequeue;
        _isBalance = _atWillDragManager.isBalance;
        _isBalaceRote = _atWillDragManager.isWithRotate;
        _isSpineAnim = _atWillDragManager.isSpineAnim;
        _isAllInGride = _atWillDragManager.isAllInGride;
        _nowBalanceNum = 0;
        _rectTransform = transform as RectTransform;
        // This parent becomes the home that RestPosition falls back to.
        _RectParentBeginDrag = transform.parent as RectTransform;
        _image = transform.GetComponent<Image>();
        _itemStyle = styleNum;

    }

    /// <summary>
    /// 开始拖拽之前
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        BeginDrag();
        // Set after BeginDrag so that, for the rest of the drag, pointer raycasts pass through the
        // piece.
        _isRaycastLocation = false;

    }

    /// <summary>
    /// If the piece was placed, this reverses the placement first. Outside balance mode it lowers
    /// the manager's count. In non-sequential mode it also takes the piece out of its target's
    /// list, frees the slot and clears its torque. Then it reports the removal to the manager, and
    /// finally plays the drag sound and moves the piece to the top of the canvas.
    /// </summary>
    private void BeginDrag()
    {
        if (!_isInit)
        {
            return;
        }
        if (_isInGrid)
        {
            _isInGrid = false;
            if (!_isBalance)
            {
                _atWillDragManager.CompleteNumNow--;
            }
            int index = 0;
            if (_atwillDragTargetNow != null)
            {
                if (!_isSequeue)
                {
                    index = _atwillDragTargetNow.ParentIndex;
                    if (_atWillDragManager.ListListOfPrefab[index].Contains(this))
                    {
                        _atWillDragManager.ListListOfPrefab[index].Remove(this);
                    }

                    _atwillDragTargetNow.IsUsed = false;
                    _atwillDragTargetNow.IsRight = false;
                    _atwillDragTargetNow.ChangeBalance(weightMass, false);
                }
                _atwillDragTargetNow = null;
            }

            // By this point _isInGrid is false and the target reference is null, so the manager is
            // told about a removal. In sequential mode the index stays 0.
            _atWillDragManager.CheckCompleteState(index, _isInGrid, _atwillDragTargetNow, this);
        }

        //播放拖拽音效
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1f, 1f);

        if (_spine == null)
        {
            // The 0.8 alpha and 1.1 scale show that the piece is lifted. OnEndDrag and
            // RestPosition undo both.
            _canvasGroup.alpha = 0.8f;
            transform.localScale = Vector3.one * 1.1f;
        }
        // Making the piece a child of the canvas and its last sibling draws it above every slot
        // while it moves.
        _rectTransform.SetParent(_canvasTrans);
        _rectTransform.SetAsLastSibling();
    }

    /// <summary>
    /// 实时拖拽 跟随鼠标动
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        if (!_isInit)
        {
            return;
        }
        // Uses the raw mouse position, not eventData, projected through the canvas camera. Setting
        // z to 0 keeps the piece on the canvas plane.
        mousePosTemp = _canvasCamera.ScreenToWorldPoint(Input.mousePosition);
        mousePosTemp.z = 0;
        transform.position = mousePosTemp;
    }
    private Vector3 mousePosTemp;

    /// <summary>
    /// 拖拽结束时处理物体的父类
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!_isInit)
        {
            return;
        }

        if (_spine == null)
        {
            _canvasGroup.alpha = 1;
            transform.localScale = Vector3.one;
        }
        // This hit is the object under the pointer, not the piece, because the piece stopped
        // taking raycasts in OnBeginDrag.
        RaycastResult result = eventData.pointerCurrentRaycast;
        GameObject gameobject = result.gameObject;
        if (gameobject != null)
        {
            // Only objects tagged AtWillDragTarget accept a drop. Any other hit, or no hit at all,
            // sends the piece home.
            if (gameobject.CompareTag("AtWillDragTarget"))
            {
                GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[0], 1f, 1f);
                thisTransSetParent(gameobject.transform as RectTransform, true);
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
        _isRaycastLocation = true;
    }

    /// <summary>
    /// Picks the real parent, starting from the home parent. If the destination is the home parent
    /// itself, no slot search runs. In sequential mode the piece takes the target's first empty
    /// child. In the other mode it needs an unused target and goes under that target's first child.
    /// When no slot is found, the home parent remains and isInGrid becomes false.
    /// </summary>
    private void thisTransSetParent(RectTransform parentRectTrans, bool isInGrid)
    {
        RectTransform childRectTrans = _RectParentBeginDrag;
        AtWillDragTarget atWillDragTarget = new AtWillDragTarget();
        bool huahua = false;
        if (parentRectTrans != _RectParentBeginDrag)
        {
            atWillDragTarget = parentRectTrans.GetComponent<AtWillDragTarget>();
            //找到其可以放入的位置
            if (_isSequeue)
            {
                for (int i = 0; i < parentRectTrans.childCount; i++)
                {
                    if (parentRectTrans.GetChild(i).childCount == 0)
                    {
                        childRectTrans = parentRectTrans.GetChild(i) as RectTransform;
                        if (atWillDragTarget != null)
                        {
                            _atwillDragTargetNow = atWillDragTarget;
                        }
                        break;
                    }
                    Debug.Log("i:" + i );
                    // Reached only when the last child is also occupied, because an empty child
                    // would have hit the break. The fallback then scans recTransParentOfBalance,
                    // leaving out its last child. For example, a target with three full children
                    // reaches i = 2 and then searches the balance parent.
                    if (i == parentRectTrans.childCount - 1 && _isAllInGride && recTransParentOfBalance != null)
                    {
                        huahua = true;
                        UnityEngine.Debug.Log(recTransParentOfBalance.name);
                        for (int j = 0; j < recTransParentOfBalance.transform.childCount-1; j++)
                        {
                            if (recTransParentOfBalance.transform.GetChild(j).childCount == 0)
                            {
                                childRectTrans = recTransParentOfBalance.transform.GetChild(j) as RectTransform;
                                UnityEngine.Debug.Log(childRectTrans.name + "    xxxxxxx");
                                break;
                            }
                        }
                    }
                }
                // No empty child was found, so the piece goes back to its home parent and does not
                // count as placed.
                if (childRectTrans == _RectParentBeginDrag)
                {
                    isInGrid = false;
                }
            }
            else
            {
                // A non-sequential slot holds one piece, so a target that is already used rejects
                // the drop. The style check runs only outside balance mode.
                if (atWillDragTarget != null && !atWillDragTarget.IsUsed)
                {
                    _atwillDragTargetNow = atWillDragTarget;
                    _atwillDragTargetNow.IsUsed = true;

                    if (!_isBalance)
                    {
                        _atwillDragTargetNow.CheckResult(_itemStyle);
                    }
                    childRectTrans = parentRectTrans.GetChild(0) as RectTransform;
                }
                else
                {
                    isInGrid = false;
                }
            }
        }

        _rectTransform.SetParent(childRectTrans);
        // Slides the piece to the centre of its new parent over 0.35 seconds.
        _rectTransform.DOLocalMove(Vector3.zero, 0.35f);
        // Fits the piece to its slot: it takes the slot's rotation with the quaternion's z
        // cleared, resets scale, restores native size, then scales the width by the ratio of slot
        // height to piece height. For example, a native 100x50 piece in an 80-high slot gets scale
        // 1.6 and becomes 160x80.
        if (!_isBalance && !_isSpineAnim)
        {
            Quaternion quaternion = childRectTrans.localRotation;
            quaternion.z = 0;
            _rectTransform.localRotation = quaternion;              //旋转和格子样式一致
            _rectTransform.localScale = Vector3.one;
            _image.SetNativeSize();
            float scale = childRectTrans.rect.height / _rectTransform.rect.height;
            _rectTransform.sizeDelta = new Vector2(_rectTransform.rect.width * scale, childRectTrans.rect.height);//设置大小和格子一致
        }
        else if (!_isBalaceRote)
        {
            // Balance or Spine pieces stand upright in world space unless rotation is enabled, so
            // they do not take the tilt of the arm.
            _rectTransform.rotation = Quaternion.identity;
        }
        _isInGrid = isInGrid;
        if (_isInGrid)
        {
            // In balance mode the piece adds its torque and is passed in, so its NowBalanceNum
            // gets updated.
            if (_isBalance)
            {
                if (_atwillDragTargetNow != null)
                {
                    _atwillDragTargetNow.ChangeBalance(weightMass, true, this);
                }
            }
            else
            {
                // Sequential mode keeps a single list, so the index stays 0. Pieces are added to
                // the list only under the targetSum completion style. huahua tells the manager
                // that the fallback slot search was used.
                _atWillDragManager.CompleteNumNow++;
                Debug.Log("在格子里面检测是否正确");
                int index = 0;
                if (!_atWillDragManager.isSequeue)  //如果是顺序放置 则只需要一个链表，直接检测当前链表
                {
                    index = _atwillDragTargetNow.ParentIndex;
                }
                Debug.Log("index:   " + index);
                if (_atWillDragManager.completeStyle == AtWillDragManager.CompleteStyle.targetSum)
                {
                    _atWillDragManager.ListListOfPrefab[index].Add(this);

                }
                _atWillDragManager.CheckCompleteState(index, _isInGrid, atWillDragTarget, this, huahua);
            }
        }
    }

    private  void RestInfo()
    {
    }

    /// <summary>
    /// 回归原始位置后的完成状态的检测
    /// </summary>
    private void RestPosition()
    {
        if (_spine == null)
        {
            _canvasGroup.alpha = 1;
            transform.localScale = Vector3.one;
        }
        if (_atwillDragTargetNow != null)
        {
            _atwillDragTargetNow.ChangeBalance(weightMass, false);
        }
        _nowBalanceNum = 0;
        if (_isBalance && recTransParentOfBalance != null)
        {
            thisTransSetParent(recTransParentOfBalance, true);
            Debug.Log("平衡。。。。。。。");
            return;
        }
        if (_isAllInGride && recTransParentOfBalance != null)
        {
            UnityEngine.Debug.Log("zzzzzxxxcccc");
            thisTransSetParent(recTransParentOfBalance, true);
            return;
        }
        thisTransSetParent(_RectParentBeginDrag, false);
    }
    /// <summary>
    /// 外界调用的使棋子回归的方法，不爱脚本调用则无需加开始拖拽
    /// </summary>
    public void RestPosByLuaCall()
    {
        BeginDrag();
        RestPosition();
    }

    /// <summary>
    /// 若设置不允许天平下本不平衡的运动则强制回归的方法    注意若和天平有交互的游戏即用天平控制的某样物体又要控制天平的游戏请不要开启    
    /// </summary>
    public void RestPosWithNoBalance()
    {
        if (_atWillDragManager != null && _atWillDragManager.isNoBalanceRestPos && _atWillDragManager.isBalance)
        {
            BeginDrag();
            RestPosition();
        }
    }

    /// <summary>
    /// Returning false during a drag makes Unity's UI raycasts ignore this piece.
    /// </summary>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return _isRaycastLocation;
    }

    /// <summary>
    /// Unity passes true here when the app gains focus, so this branch runs on focus loss. A piece
    /// that is not in a slot, such as one caught mid-drag, is sent home and takes raycasts again.
    /// </summary>
    private void OnApplicationFocus(bool pause)
    {
        if (!pause)
        {
            if (!_isInGrid)
            {
                if (_isInit)
                {
                    RestPosition();
                    _isRaycastLocation = true;
                }
            }
        }
    }
}
