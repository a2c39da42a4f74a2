#region Header
/**
 * DragManager   
 * 数字类的  拖动控制器
 */
#endregion

using DG.Tweening;
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds draggable items from list_nowSceneDragSprites into the waiting slots, registers every
/// grid slot as a GridItem, and reports completion through its callbacks.
/// </summary>
public class DragManager : MonoBehaviour
{
    #region 结构定义

    /// <summary>
    /// Inspector data for one draggable item, consumed by DragPrefab.InitInfo.
    /// </summary>
    [Serializable]
    public class DragSpriteInfo
    {
        [Tooltip("控制物体拖动到Image_Grid的哪个子物体下")]
        public int Grid_id;
        [Tooltip("(Image_Grid)下子物体的下标  只是控制拖动出来以后图片的大小")]
        public int index_ofGridId;
        [Tooltip("resources加载对应图片")]
        public string sprite_name;
        [Tooltip("代表的数字")]
        public int prefabItemNum;
    }
    #endregion

    /// <summary>
    /// Filled by InitInfo with one GridItem per grid slot, grid by grid, slot by slot.
    /// </summary>
    [HideInInspector]
    public List<GridItem> listGridItems = new List<GridItem>();

    public Transform canvasTransform;
    public Camera canvasCamera;

    public Transform image_Grid;
    public Transform image_Wait;

    public int gridItemNumber;
    public int gridItemChildCount;
    /// <summary>
    /// Only when true does ShowNextTransform show grids one at a time.
    /// </summary>
    public bool isOneByOne;
    public bool isGridItemSequence;
    /// <summary>
    /// Switches CheckSuccessLevel from all-items-right mode to per-grid mode.
    /// </summary>
    public bool isCompleteOneGrid;
    public bool isLayout;

    public Transform _ImageDragSprites;

    /// <summary>
    /// Entry i is placed in image_Wait child i, so there must be at least as many waiting slots as
    /// entries.
    /// </summary>
    public List<DragSpriteInfo> list_nowSceneDragSprites;
    public Action CallBack_DragComplete;
    public Action<int> CallBack_DragOneGrid;

    /// <summary>
    /// 当前拖拽状态
    /// </summary>
    private int nowState;

    GridItem _nowGridItem;

    /// <summary>
    /// 监测完成游戏的方法
    /// </summary>
    /// <param name="GridId"></param>
    public void CheckSuccessLevel(int GridId)
    {
        // All-items mode returns at the first GridItem not marked right; reaching the last index
        // means all are right. For [right, wrong, right] it returns at index 1. An empty list
        // never fires the callback.
        if (!isCompleteOneGrid)
        {
            for (int i = 0; i < listGridItems.Count; i++)
            {
                if (!listGridItems[i].IsRight)
                {
                    return;
                }
                if (i == listGridItems.Count - 1)//全部正确
                {
                    Debug.Log("完成拖动关卡");
                    if (CallBack_DragComplete != null)
                    {
                        CallBack_DragComplete();
                    }
                }
            }
        }
        else    //每完成一组需要执行一次
        {
            // Per-grid mode counts a grid as done when every slot under it holds at least one
            // child. For a grid with two filled slots it fires CallBack_DragOneGrid(GridId) and
            // raises the count.
            Transform tran = image_Grid.GetChild(GridId);
            for (int i = 0; i < tran.childCount; i++)
            {
                if (tran.GetChild(i).childCount == 0)
                {
                    return;
                }
                if (i == tran.childCount - 1)//全部正确
                {
                    Debug.Log("完成当前Grid ****" + tran.name + "ID:" + GridId);
                    if (CallBack_DragOneGrid != null)
                    {
                        CallBack_DragOneGrid(GridId);
                    }
                    _CompleteGridCount++;
                    // The final callback fires when the count equals the number of grids; for
                    // three grids the third completion fires it.
                    if (_CompleteGridCount == image_Grid.childCount)
                    {
                        Debug.Log("完成所有 Grid");
                        if (CallBack_DragComplete != null)
                        {
                            CallBack_DragComplete();
                        }
                    }
                }
            }

        }
    }

    private int _CompleteGridCount;
    public void ShowNextTransform(int index = 0, bool isInit = true)
    {
        if (!isOneByOne)
            return;

        // Index 0 shows only the first grid and hides the rest.
        if (index == 0)
        {
            for (int i = 0; i < image_Grid.childCount; i++)
            {
                bool isActive = (i == index) ? true : false;
                image_Grid.GetChild(i).gameObject.SetActive(isActive);
            }
        }

        // Fades grid index out over 0.5 seconds, then hides it, shows index + 1 and fades that in;
        // index + 1 must exist. For index 1, grid 1 fades out and grid 2 fades in.
        if (index != 0 || !isInit)
        {
            // GetGridCanvasGroup also resets alpha before the fade starts.
            CanvasGroup canvasGroup = GetGridCanvasGroup(index);
            canvasGroup.DOFade(0, 0.5f)
                .OnComplete(delegate
                {
                    image_Grid.GetChild(index).gameObject.SetActive(false);
                    image_Grid.GetChild(index + 1).gameObject.SetActive(true);
                    canvasGroup = GetGridCanvasGroup(index + 1);
                    canvasGroup.DOFade(1, 0.5f);
                });
        }

    }
    #region 初始化
    private void Awake()
    {
        InitInfo();
    }
    public  void InitInfo()
    {
        // Without canvasCamera nothing is built: no GridItems, no draggable items, no grid
        // visibility setup.
        if (canvasCamera == null)
        {
            return;
        }
        //游戏界面Grid物体
        for (int i = 0; i < image_Grid.childCount; i++)
        {
            for (int j = 0; j < image_Grid.GetChild(i).childCount; j++)
            {
                GridItem gridItem = image_Grid.GetChild(i).GetChild(j).gameObject.AddComponent<GridItem>();
                gridItem.InitInfo(i, j, this);
                listGridItems.Add(gridItem);
            }
        }
        //加载拖动物体
        LoadDragSprite();

        // Default arguments (0, true) only set initial grid visibility, with no fade.
        ShowNextTransform();
    }

    /// <summary>
    /// 动态加载图片
    /// </summary>
    private void LoadDragSprite()
    {
        for (int i = 0; i < list_nowSceneDragSprites.Count; i++)
        {
            DragSpriteInfo drag = list_nowSceneDragSprites[i];
            //创建可拖动物体
            RectTransform layoutClone = GameObject.Instantiate(Resources.Load("Prefabs/Drag_Image", typeof(RectTransform)) as RectTransform);
            layoutClone.SetParent(image_Wait.GetChild(i));
            // The clone becomes child 0, so the loop moves every other child of the slot under it;
            // going downward keeps the remaining indices valid as children leave.
            layoutClone.SetAsFirstSibling();
            layoutClone.localScale = Vector3.one;
            RectTransform parentTransform = image_Wait.GetChild(i) as RectTransform;
            // The clone takes the slot's rect size, so each draggable matches its waiting slot.
            layoutClone.sizeDelta = new Vector2(parentTransform.rect.width, parentTransform.rect.height);

            layoutClone.localPosition = Vector3.zero;
            Quaternion nowRotation = parentTransform.localRotation;
            nowRotation.z = 0;
            layoutClone.localRotation = nowRotation;

            for (int j = image_Wait.GetChild(i).childCount - 1; j > 0; j--)
            {
                image_Wait.GetChild(i).GetChild(j).SetParent(layoutClone);
            }
            // The loaded prefab must carry a DragPrefab, which gets this entry and a
            // back-reference to this manager.
            DragPrefab drag_Prefab = layoutClone.GetComponent<DragPrefab>();
            drag_Prefab.InitInfo(drag, this);
        }
    }
    #endregion



    /// <summary>
    /// Adds a CanvasGroup if the grid lacks one, then sets alpha to 1 for grid 0 and 0 for any
    /// other grid.
    /// </summary>
    private CanvasGroup GetGridCanvasGroup(int index)
    {
        CanvasGroup temp = image_Grid.GetChild(index).GetComponent<CanvasGroup>();
        if (temp == null)
        {
            temp = image_Grid.GetChild(index).gameObject.AddComponent<CanvasGroup>();
        }
        temp.alpha = (index == 0) ? 1 : 0;
        return temp;
    }
}
