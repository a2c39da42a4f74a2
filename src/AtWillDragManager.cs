/*
 * Builds draggable items and drop targets for a drag puzzle from a style table, and judges each
 * move. Awake calls InitInfo, which clones or reparents items under numbered children of the
 * prefab group and collects the drop targets into one list per target-group child.
 * CheckCompleteState then applies the selected completion style and reports through the complete,
 * wrong and change callbacks. For balance puzzles, the first two target lists are the left and
 * right pans, and their BalanceNumber values are summed to choose a tilt direction. The pans must
 * be collected in InitInfo before any balance method is called.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;

/// <summary>
/// 任意拖动物体，可自行设定多条件检查是否全部正确
/// </summary>
public partial class AtWillDragManager : MonoBehaviour
{
    [Serializable]
    public partial class DragStyleInfo
    {
        /// <summary>
        /// How many items of this style InitInfo places. Zero places none.
        /// </summary>
        public int needNumber;
        /// <summary>
        /// Index of the child of the prefab group that receives these items. It is also passed to
        /// each item's InitInfo as its drag type.
        /// </summary>
        public int prefabItemsStyle;
    }
    
    /// <summary>
    /// CheckCompleteState only runs a check for moveCount and movePos. The other values only fire
    /// CallBack_ChangeDrag.
    /// </summary>
    public enum CompleteStyle
    {
        /// <summary>
        /// 拖动数量 全部正确check
        /// 拼板游戏
        /// </summary>
        moveCount,

        /// <summary>
        /// 指定位置 全部正确check
        /// </summary>
        movePos,

        /// <summary>
        /// 天平平衡 check
        /// </summary>
        balance,


        /// <summary>
        /// 拖动物体，体积之和为目标值 check
        /// </summary>
        targetSum,
        emptyState
    }


    public Camera canvasCamera;
    public Transform canvasTrans;

    //-- style_01
    public bool isSequeue;

    [Tooltip("是否为天平交互")]
    public bool isBalance;
    [Tooltip("砝码跟随旋转")]
    public bool isWithRotate = true;
    [Tooltip("工具箱天平")]
    public bool isToolKitBalance;
    [Tooltip("魔术家天平")]
    public bool isMMHomeBalance;
    [Tooltip("不平衡是否 重置位置")]
    public bool isNoBalanceRestPos;
    [Tooltip("拖动物体是否为spine动画")]
    public bool isSpineAnim;
    [Tooltip("移动位置始终在格子里")]
    public bool isAllInGride;
    //-- table
    public List<DragStyleInfo> listDragStyleInfo;

    //-- style_02 
    public CompleteStyle completeStyle;


    //-- style_03
    public int completeNumTarget;
    /// <summary>
    /// Read by the moveCount check and compared with completeNumTarget. Nothing in this class
    /// changes it, so it must be set from outside through this property.
    /// </summary>
    public int CompleteNumNow
    {
        get { return _completeNumNow; }
        set { _completeNumNow = value; }
    }

    //-- style_all
    public bool IsCompleteAll
    {
        get { return _isCompleteAll; }
        set { _isCompleteAll = value; }
    }

    /// <summary>
    /// Receives the target-group index that was completed.
    /// </summary>
    public System.Action<int> CallBack_CompleteDrag;
    /// <summary>
    /// Receives the group index and the first target index that is wrong, or -1 when the moveCount
    /// check fails.
    /// </summary>
    public System.Action<int, int> CallBack_WrongDrag;




    /// <summary>
    /// Receives the in-grid flag, target, item and max flag exactly as they were passed to
    /// CheckCompleteState.
    /// </summary>
    public System.Action<bool, AtWillDragTarget, AtWillDragPrefab, bool> CallBack_ChangeDrag;




    //-- system
    private Transform _transDragTargetGroup;
    public Transform TransPrefabGroup
    {
        get { return _transPrefabGroup;}
    }
    public Transform TransDragTargetGroup
    {
        get { return _transDragTargetGroup; }
    }
    private Transform _transPrefabGroup;
    private const string _str_transDragTargetGroup = "DragTargetGroup";
    private const string _str_transDragTargetGroupBalance = "DragTargetGroup/Image_balance";
    private const string _str_transPrefabGroup = "DragPrefabGroup";

    private bool _isCompleteAll;
    private int _completeNumNow;
    /// <summary>
    /// One list of drop targets per child of the target group, in child order. In a balance puzzle,
    /// entry 0 is the left pan and entry 1 is the right pan.
    /// </summary>
    private List<List<AtWillDragTarget>> listListOfTarget = new List<List<AtWillDragTarget>>();
    /// <summary>
    /// 双批次
    /// </summary>
    private List<List<AtWillDragPrefab>> listListOfPrefab = new List<List<AtWillDragPrefab>>();
    /// <summary>
    /// Every item created by InitInfo, in style-table order. CheckBalance walks this list to find
    /// an item that is out of its grid.
    /// </summary>
    private List<AtWillDragPrefab> list_atWillDragPrefab = new List<AtWillDragPrefab>();
    public List<List<AtWillDragPrefab>> ListListOfPrefab
    {
        get { return listListOfPrefab; }
        set { listListOfPrefab = value; }
    }
    public List<AtWillDragPrefab> List_atWillDragPrefab
    {
        get { return list_atWillDragPrefab; }
        set { list_atWillDragPrefab = value; }
    }


    /// <summary>
    /// Stays -1 until OnDragComplete records the index of a completed group.
    /// </summary>
    private int _nowCompleteIndex = -1;
    public int NowCompleteIndex
    {
        get
        {
            return _nowCompleteIndex;
        }

    }

    /// <summary>
    /// Recomputed from zero by GetBalanceLeftOrRight and CheckBalance, so it only holds the result
    /// of the last call.
    /// </summary>
    private int _LeftBalanceValue;
    private int _RightBalanceValue;
    public int RightBalanceValue
    {
        get { return _RightBalanceValue; }
        set { _RightBalanceValue = value; }
    }
    private void Awake()
    {
        InitInfo();
    }

    /// <summary>
    /// The target group path differs for a balance puzzle, because its pans sit under
    /// Image_balance.
    /// </summary>
    void InitInfo()
    {
        //Init info
        if (!isBalance)
        {
            _transDragTargetGroup = transform.Find(_str_transDragTargetGroup);
        }
        else
        {
            _transDragTargetGroup = transform.Find(_str_transDragTargetGroupBalance);
        }
        _transPrefabGroup = transform.Find(_str_transPrefabGroup);


        //--if isBalance need update dragPrefab's parent
        if (isBalance && isWithRotate)
        {
            // Makes the items children of the beam so they tilt with it. Being the last sibling
            // draws them above the pans in the UI.
            _transPrefabGroup.SetParent(_transDragTargetGroup);
            _transPrefabGroup.SetAsLastSibling();
        }

        // Returning here skips both item creation and target collection. Every later method that
        // indexes the target lists then has no data.
        if (canvasTrans == null)
        {
            Debug.Log("请挂载完整组件");
            return;
        }

        //Instantiate
        foreach (DragStyleInfo _styleInfo in listDragStyleInfo)
        {
            AtWillDragPrefab _atWillDragPrefab;
            for (int i = 0; i < _styleInfo.needNumber; i++)
            {
                RectTransform _dragObj;

                if (!isBalance)
                {
                    // Outside balance mode, each pass clones the style object. For example, a
                    // needNumber of 3 gives three copies.
                    _dragObj = Instantiate(_styleInfo.instantiateObj).transform as RectTransform;
                }
                else
                {
                    // In balance mode, the style object itself is reparented and no clone is made.
                    _dragObj = _styleInfo.instantiateObj.transform as RectTransform;
                }

                _dragObj.SetParent(_transPrefabGroup.GetChild(_styleInfo.prefabItemsStyle));

                //--not balance need reset scale & rotation
                if (!isBalance)
                {
                    _dragObj.localScale = Vector3.one;
                    Quaternion _rotation = _dragObj.localRotation;
                    // Only the z component of the quaternion is set to zero. The other components
                    // are kept.
                    _rotation.z = 0;
                    _dragObj.localRotation = _rotation;
                }


                _dragObj.localPosition = Vector3.zero;
                _dragObj.gameObject.SetActive(true);
                _atWillDragPrefab = _dragObj.GetComponent<AtWillDragPrefab>();
                //赋值拖动类型
                _atWillDragPrefab.InitInfo(_styleInfo.prefabItemsStyle, this);
                //赋予物体
                list_atWillDragPrefab.Add(_atWillDragPrefab);
            }
        }




        // moveCount never collects targets, so movePos and the balance methods need a different
        // style.
        if (completeStyle != CompleteStyle.moveCount)
        {
            int dragItemsCount = _transDragTargetGroup.childCount;

            if (isBalance)
            {
                // Only the first two children, the left and right pans, become target lists.
                dragItemsCount = 2;
            }

            for (int i = 0; i < dragItemsCount; i++)
            {
                //Add TargetList
                List<AtWillDragTarget> _listTarget = new List<AtWillDragTarget>();
                listListOfTarget.Add(_listTarget);

                //Add PrefabList
                List<AtWillDragPrefab> _listDragObj = new List<AtWillDragPrefab>();
                listListOfPrefab.Add(_listDragObj);

                // Each list takes the AtWillDragTarget of every grandchild under group i. A
                // grandchild without that component adds null.
                for (int j = 0; j < _transDragTargetGroup.GetChild(i).childCount; j++)
                {
                    AtWillDragTarget _atWillDragTarget = _transDragTargetGroup.GetChild(i).GetChild(j).GetComponent<AtWillDragTarget>();
                    listListOfTarget[i].Add(_atWillDragTarget);
                }
            }
        }


    }


    /// <summary>
    /// 检查完成状态
    /// </summary>
    /// <param name="index"></param>
    /// <param name="isInGride"></param>
    public void CheckCompleteState(int index,bool isInGride,AtWillDragTarget atwilldragTarget = null, AtWillDragPrefab atwilldragPrefab = null,bool isalsoMax= false)
    {
        // index selects which target group is checked for movePos. For moveCount, index is only
        // passed on to the callbacks.
        switch (completeStyle)
        {
            case CompleteStyle.moveCount:
                // For example, a target of 4 with a current count of 4 completes. A current count
                // of 3 reports wrong with child -1.
                if (_completeNumNow == completeNumTarget)
                {
                    OnDragComplete(index);
                }
                else
                {
                    OnDragWrong(index, -1);
                }

                break;
            case CompleteStyle.movePos:

                int _isTarget = 0;
                int _countTarget = 0;
                // Any unused target clears the completion flag and stops the check, and no wrong
                // callback fires in that case.
                for (int i = 0; i < listListOfTarget[index].Count; i++)
                {
                    if (listListOfTarget[index][i].IsUsed == false)
                    {
                        _isCompleteAll = false;
                        break;
                    }

                    _countTarget++;

                    //--some target need is not ok
                    if (_countTarget >= listListOfTarget[index].Count)
                    {
                        for (int j = 0; j < listListOfTarget[index].Count; j++)
                        {
                            if (listListOfTarget[index][j].IsRight == false)
                            {
                                // For example, with three targets all used and the second one
                                // wrong, this reports OnDragWrong(index, 1).
                                OnDragWrong(index, j);
                                break;
                            }

                            _isTarget++;

                            //-- The number is complete
                            if (_isTarget >= listListOfTarget[index].Count)
                            {
                                OnDragComplete(index);
                            }

                        }
                    }
                }

                break;
            case CompleteStyle.balance:

                break;
            case CompleteStyle.targetSum:

                break;
            case CompleteStyle.emptyState:
                break;
            default:
                break;
        }

        // Runs for every style, even when the movePos check stopped early above.
        if (CallBack_ChangeDrag != null)
        {
            CallBack_ChangeDrag(isInGride, atwilldragTarget, atwilldragPrefab, isalsoMax);
        }
    }

    /// <summary>
    /// 错误反馈 错误情况：
    /// 1.指定位置错；
    /// 2.目标数量对，但其中种类不同
    /// </summary>
    void OnDragWrong(int index, int indexChild)
    {
        Debug.Log("错误~~");

        _isCompleteAll = false;

        //-- CallBack
        if (CallBack_WrongDrag != null)
        {
            CallBack_WrongDrag(index, indexChild);
        }
    }

    /// <summary>
    /// 目标完成 完成情况：
    /// 1.个数达成；2.位置完成；
    /// </summary>
    public void OnDragComplete(int index)
    {
        Debug.Log("正确！！！");
        _isCompleteAll = true;
        _nowCompleteIndex = index;

		//此回调可能未绑定，需判空
        if(CallBack_CompleteDrag != null)
        {
		    CallBack_CompleteDrag(index);
        }
    }

    /// <summary>
    /// 获取左右天平数值
    /// </summary>
    /// <param name="leftValueList"></param>
    /// <param name="rightValueList"></param>
    public void GetListValue(ref List<int> leftValueList, ref List<int> rightValueList)
    {
        leftValueList.Clear();
        rightValueList.Clear();
        // Only nonzero BalanceNumber values are copied, so an empty slot adds no entry. The
        // caller's lists are cleared first.
        for (int i = 0; i < listListOfTarget[0].Count; i++)
        {
            if (listListOfTarget[0][i].BalanceNumber != 0)
            {
                leftValueList.Add(listListOfTarget[0][i].BalanceNumber);
            }
        }
        for (int j = 0; j < listListOfTarget[1].Count; j++)
        {
            if (listListOfTarget[1][j].BalanceNumber != 0)
            {
                rightValueList.Add(listListOfTarget[1][j].BalanceNumber);
            }
        }
    }

    /// <summary>
    /// 获取求天平偏向
    /// </summary>
    /// <returns></returns>
    public int GetBalanceLeftOrRight()
    {
        // Returns 0 when the pans balance, -1 when the left is heavier, 1 when the right is
        // heavier, and -2 otherwise.
        int animDirection;
        animDirection = -2;
        _LeftBalanceValue = 0;
        _RightBalanceValue = 0;
        for (int i = 0; i < listListOfTarget[0].Count; i++)
        {
            _LeftBalanceValue += listListOfTarget[0][i].BalanceNumber;
        }
        for (int j = 0; j < listListOfTarget[1].Count; j++)
        {
            _RightBalanceValue += listListOfTarget[1][j].BalanceNumber;
        }
        //——左右数值均不为0且相等时才判定平衡，避免0 == 0的情况下触发天平闪烁动画

        Debug.Log("天平 左右数值：" + _LeftBalanceValue + "  " + _RightBalanceValue);

        if (_LeftBalanceValue != 0 && _RightBalanceValue != 0 && _LeftBalanceValue == _RightBalanceValue)
        {
            animDirection = 0;
        }
        else
        {
            // Equal sums here can only mean both are zero. For example, with left 0 and right 0
            // the result is 0 for a toolkit balance and -2 otherwise, because neither comparison
            // below changes it.
            if ((isToolKitBalance) && (_LeftBalanceValue == _RightBalanceValue))
            {
                animDirection = 0;
            }
            if (_LeftBalanceValue > _RightBalanceValue)
            {
                animDirection = -1;
            }
            else if (_LeftBalanceValue < _RightBalanceValue)
            {
                animDirection = 1;
            }
        }
        return animDirection;
    }

    public bool CheckBalance(ref int animDirection, ref List<int> leftValueList, ref List<int> rightValueList)
    {
        // The first item not in its grid ends the check with direction -2 and plays the shake on
        // that item. The sums and lists are then left unchanged.
        for (int i = 0; i < list_atWillDragPrefab.Count; i++)
        {
            int index = i;
            if (!list_atWillDragPrefab[index].IsInGrid)
            {
                animDirection = -2;
                AnimBalanceWrong(index);
                return false;
            }
        }
        _LeftBalanceValue = 0;
        _RightBalanceValue = 0;
        leftValueList.Clear();
        rightValueList.Clear();
        for (int i = 0; i < listListOfTarget[0].Count; i++)
        {
            _LeftBalanceValue += listListOfTarget[0][i].BalanceNumber;
            if (listListOfTarget[0][i].BalanceNumber != 0)
            {
                leftValueList.Add(listListOfTarget[0][i].BalanceNumber);
            }
        }
        for (int j = 0; j < listListOfTarget[1].Count; j++)
        {
            _RightBalanceValue += listListOfTarget[1][j].BalanceNumber;
            if (listListOfTarget[1][j].BalanceNumber != 0)
            {
                rightValueList.Add(listListOfTarget[1][j].BalanceNumber);
            }
        }

        Debug.Log("天平 左右：" + _LeftBalanceValue + "  " + _RightBalanceValue);

        if (_LeftBalanceValue != 0 && _RightBalanceValue != 0 && _LeftBalanceValue == _RightBalanceValue)
        {
            animDirection = 0;
            return true;
        }
        else
        {
            // Unequal sums pick the heavier side. Equal sums, which reach here only when both are
            // zero, fall to the else branch and give 1.
            if (_LeftBalanceValue > _RightBalanceValue)
            {
                animDirection = -1;
            }
            else
            {
                animDirection = 1;
            }

            Debug.Log("天平记错...");

            return false;
        }
    }

    /// <summary>
    /// The UI mask blocks input during the shake, except in the magician-home variant. The sound is
    /// entry 2 of the game item audio list.
    /// </summary>
    private void AnimBalanceWrong(int wrongIndex)
    {
        if (!isMMHomeBalance)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true);
        }

        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1, 1);

        // The shake lasts one second with strength 10 and vibrato 10. When it ends, the position
        // reset runs and the mask is lifted.
        list_atWillDragPrefab[wrongIndex].transform.DOShakePosition(1f, 10f, 10).OnComplete(() =>
        {
            NoBalanceRestPos();

            if (!isMMHomeBalance)
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
            }
        });
    }

    public void NoBalanceRestPos()
    {
    }

}
