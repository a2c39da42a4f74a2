#region Header
/**
 * CallBackDragComplete 拖动提交关卡 基类
 */
#endregion

using DG.Tweening;
using GameFramework;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using UnityEngine;

/// <summary>
/// Level part that ends a single drag level once its DragManager reports completion, and answers
/// the help button by pointing the guide at the first waiting item.
/// </summary>
public class CallBackDragComplete : BasePart<CallBackDragComplete>
{
    /// <summary>
    /// Awake looks up Image_Grid, Image_Wait and Trans_Guide under this manager's transform, so it
    /// must be assigned before Awake runs and have children with exactly those names.
    /// </summary>
    public DragManager dragManager;
    /// <summary>
    /// When true, Start installs CompleteDrag as the manager's completion callback; when false,
    /// CompleteDrag is never reached from here.
    /// </summary>
    public bool isAutoCompleteDrag = true;
    /// <summary>
    /// Chooses which GameOver CompleteDrag calls: true uses the menu's GameOver, false ends the
    /// level through LevelManager.
    /// </summary>
    public bool isDontGameOver;
    /// <summary>
    /// When set, Start runs PlayerGuide once with isFirstGuide true and no hint transform.
    /// </summary>
    [Header("没有提示音 第一次自动指引")]
    public bool isNoClipFirstGuide;

    private Transform _Trans_ImageGrid;
    private string _str_Trans_ImageGrid = "Image_Grid";
    private Transform _Trans_ImageWait;
    private string _str_Trans_ImageWait = "Image_Wait";
    private Transform _Trans_GuideTrans;
    private string _str_Trans_GuideTrans = "Trans_Guide";

    protected override void Awake()
    {
        base.Awake();
        // Transform.Find returns null when no child has the name, and PlayerGuide reads
        // _Trans_ImageWait without a check.
        _Trans_ImageGrid = dragManager.transform.Find(_str_Trans_ImageGrid);
        _Trans_ImageWait = dragManager.transform.Find(_str_Trans_ImageWait);
        _Trans_GuideTrans = dragManager.transform.Find(_str_Trans_GuideTrans);
    }


    private void Start()
    {
        // Plain assignment replaces any callback already on the manager instead of adding to it.
        if (isAutoCompleteDrag)
            dragManager.CallBack_DragComplete = CompleteDrag;

        if (isNoClipFirstGuide)
            //引导
            PlayerGuide(null,true);
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        // Subscribing here and removing in OnDisable keeps the help button from reaching a
        // disabled part; the two must stay paired.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += PlayerGuide;
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= PlayerGuide;
    }

    private void CompleteDrag()
    {
        // isSendRight and OnSendRight come from BasePart; this step runs before GameOver so it
        // happens in both branches.
        if (isSendRight)
            OnSendRight();
        if (isDontGameOver)
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.GameOver();
        else
            Singleton<LevelManager>.Instance.GameOver();
    }

    private DragManager.DragSpriteInfo dragSpriteInfo;
    private Transform transFingerTemp;
    /// <summary>
    /// 引导玩家
    /// </summary>
    /// <param name="hintTemp">提示特效</param>
    private void PlayerGuide(Transform hintTemp,bool isFirstGuide)
    {
        //第一次的 强制从最上层向下找提示
        transFingerTemp.DOComplete(false);
        // Slots are scanned in child order and the first slot that still holds a child wins; its
        // first child becomes the finger target. With slots 0 and 1 empty and slot 2 filled, slot
        // 2's item is used. If every slot is empty nothing is shown and transFingerTemp keeps its
        // old value.
        for (int i = 0; i < _Trans_ImageWait.childCount; i++)
        {
            if (_Trans_ImageWait.GetChild(i).childCount != 0)
            {
                transFingerTemp = _Trans_ImageWait.GetChild(i).GetChild(0);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(transFingerTemp, _Trans_GuideTrans, isFirstGuide, 2);
                return;
            }
        }
    }
}
