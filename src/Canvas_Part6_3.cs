/*
 * Runs a pairing puzzle: the player taps bridge pieces in a waiting area, and each tapped piece
 * animates into an upper or lower slot. Once both slots hold a piece, their BridgeLength values
 * are summed and compared with 8. A sum of 8 sends the pair to a target spot on the bridge panel
 * and counts as one success; any other sum records a wrong answer and sends both pieces back. The
 * slot flags, the bridges pair and the mask image are shared by every step and are cleared
 * together in RestInfo. After three successes the level ends, and the count of wrong pairs is
 * reported.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_Part6_3 : BasePart<Canvas_Part6_3>
{
    /// <summary>
    /// Parent of the waiting slots; each slot's first child is its piece until that piece is
    /// placed, so a placed piece leaves its slot empty.
    /// </summary>
    private Transform _trans_BtnGroup;
    private const string _str_trans_BtnGroup = "ClickPanel/Image_Wait";
    private Transform _trans_GridGroup;
    private const string _str_trans_GridGroup = "ClickPanel/Image_Grid/Grid_01";
    /// <summary>
    /// The grid group's first child receives the upper piece and its second child the lower piece.
    /// </summary>
    private Transform _trans_GridUp;
    private Transform _trans_GridDown;


    private Transform _trans_BridgePanel;
    private const string _str_trans_BridgePanel = "ClickPanel/BridgePanel";

    private Transform _trans_fingerTar_1;
    private const string _str_trans_fingerTar_1 = "ImageBG_Pad/fingerTar_1";

    private Transform _trans_fingerTar_2;
    private const string _str_trans_fingerTar_2 = "ImageBG_Pad/fingerTar_2";


    private VerticalLayoutGroup _upLayout;
    private VerticalLayoutGroup _downLayout;

    /// <summary>
    /// Its enabled flag is turned on for every placement to block further taps. It is turned off
    /// again when a pair is incomplete or when RestInfo runs.
    /// </summary>
    private Image _image_Mask;
    private const string _str_image_mask = "Image_mask";

    /// <summary>
    /// Index 0 holds the upper-slot piece and index 1 the lower-slot piece; the sum is only checked
    /// when both are non-null.
    /// </summary>
    private BridgeInfo[] bridges = new BridgeInfo[2];

    private bool isUsedUp = false;
    private bool isUsedDown = false;

    /// <summary>
    /// Number of correct pairs; reaching 3 ends the level.
    /// </summary>
    private int _nowState = 0;

    /// <summary>
    /// Number of wrong pairs, reported once at the end of the level.
    /// </summary>
    private int wrongCount = 0;

    /// <summary>
    /// Pieces still in play; each correct pair is removed, and once the list is empty the help
    /// guide does nothing.
    /// </summary>
    private List<BridgeInfo> list_bridgeInfo = new List<BridgeInfo>(); 

    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Subscribed here and removed in OnDisable, so the help button only reaches this panel
        // while it is enabled.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;
    }

    /// <summary>
    /// 初始化获取相关组件
    /// </summary>
    private void InitInfo()
    {
        _trans_BtnGroup = transform.Find(_str_trans_BtnGroup);
        _trans_GridGroup = transform.Find(_str_trans_GridGroup);
        _trans_GridUp = _trans_GridGroup.GetChild(0);
        _trans_GridDown = _trans_GridGroup.GetChild(1);

        _image_Mask = transform.Find(_str_image_mask).GetComponent<Image>();

        _upLayout = _trans_GridUp.GetComponent<VerticalLayoutGroup>();
        _downLayout = _trans_GridDown.GetComponent<VerticalLayoutGroup>();

        _trans_BridgePanel = transform.Find(_str_trans_BridgePanel);

        _trans_fingerTar_1 = transform.Find(_str_trans_fingerTar_1);
        _trans_fingerTar_2 = transform.Find(_str_trans_fingerTar_2);

        // Takes child 0 of every waiting slot at start-up, keeping the pieces in sibling order.
        for (int i = 0; i < _trans_BtnGroup.childCount; i++)
        {
            int index = i;
            BridgeInfo info = _trans_BtnGroup.GetChild(index).GetChild(0).GetComponent<BridgeInfo>();
            list_bridgeInfo.Add(info);
        }
    }

    #region 逻辑处理

    /// <summary>
    /// The piece's own isUp flag picks the slot, and each route falls back to the other slot when
    /// its own is taken.
    /// </summary>
    public void OnBridgeClick(BridgeInfo bridgeInfo)
    {
        if (bridgeInfo.isUp)
        {
            DoMoveUp(bridgeInfo);
        }
        else
        {
            DoMoveDown(bridgeInfo);
        }
    }

    /// <summary>
    /// Example: a piece with isUp set that is tapped while the upper slot is full and the lower one
    /// is free goes to the lower slot. With both slots full, the tap does nothing. The fallback
    /// only happens when the other slot is free, so DoMoveUp and DoMoveDown never call each other
    /// in a loop.
    /// </summary>
    private void DoMoveUp(BridgeInfo bridgeInfo)
    {
        if (isUsedUp)
        {
            if (!isUsedDown)
                DoMoveDown(bridgeInfo);
           
        }
        else
        {
            //显示遮罩
            ImageMaskShow(true);
            // The flag is set before the tween starts, so the slot counts as taken during the 0.5
            // s move. The layout group is switched off for that move, presumably so it does not
            // reposition the piece while it slides to the slot centre, and is switched back on in
            // the completion callback.
            isUsedUp = true;
            //关闭自动排序
            _upLayout.enabled = false;
            //记录(部件)信息
            bridges[0] = bridgeInfo;
            //部件 -> 放置位置 父物体
            bridgeInfo.transform.SetParent(_trans_GridUp);
           
            //关闭射线
            bridgeInfo.ImageBridge.raycastTarget = false;
            //播放动画
            bridgeInfo.transform.DOLocalMove(Vector3.zero, 0.5f).OnComplete(() =>
            {
                //改变颜色
                bridgeInfo.DoColorGreenC();
                //打开自动排序
                _upLayout.enabled = true;
                //检查检测(结果)
                CheckResult();
            });
        }
    }

    /// <summary>
    /// Mirrors DoMoveUp for the lower slot, using index 1 of bridges and a yellow rather than green
    /// colour change.
    /// </summary>
    private void DoMoveDown(BridgeInfo bridgeInfo)
    {
        if (isUsedDown)
        {
            if (!isUsedUp)
                DoMoveUp(bridgeInfo);
        }
        else
        {
            //显示遮罩
            ImageMaskShow(true);
            isUsedDown = true;
            //关闭自动排序
            _downLayout.enabled = false;
            //记录(部件)信息
            bridges[1] = bridgeInfo;

            //关闭射线
            bridgeInfo.ImageBridge.raycastTarget = false;
            //部件 -> 放置位置 父物体
            bridgeInfo.transform.SetParent(_trans_GridDown);
            //播放动画
            bridgeInfo.transform.DOLocalMove(Vector3.zero, 0.5f).OnComplete(() =>
            {
                //改变颜色
                bridgeInfo.DoColorYellowC();
                //打开自动排序
                _downLayout.enabled = true;
                //检查检测(结果)
                CheckResult();
            });
        }
    }

    /// <summary>
    /// Runs from each placement's tween completion, so it runs once per placed piece. After the
    /// first piece only one slot is filled, so it just hides the mask and the player can pick the
    /// second piece.
    /// </summary>
    private void CheckResult()
    {
        if (bridges[0] == null || bridges[1] == null)
        {
            ImageMaskShow(false);
            return;
        }
        // Example: lengths 3 and 5 give 8 and succeed; 3 and 4 give 7 and reset at once; 5 and 6
        // give 11 and the pieces slide apart before resetting.
        int total = 0;

        for (int i = 0; i < bridges.Length; i++)
        {
            total += bridges[i].BridgeLength;
        }

        if (total == 8)
        {
            Debug.Log("successd...");
            //正确音效
            OnSendRight(false, true);
            //动画
            StartCoroutine(MoveTargetPos());
        }
        else if (total < 8)
        {
            Debug.Log("<8...");
            //错误
            StartCoroutine(RestPos());
        }
        else if(total > 8)
        {
            Debug.Log(">8");
            //拉远
            float width = (bridges[0].transform as RectTransform).rect.width / 2;

            // Both pieces move by half the upper piece's rect width, for example 60 each for a
            // width of 120, with the upper piece going left and the lower right. The reset starts
            // only when the lower piece's tween completes.
            bridges[0].transform.DOLocalMoveX(bridges[0].transform.localPosition.x - width,0.5f);

            bridges[1].transform.DOLocalMoveX(bridges[1].transform.localPosition.x + width,0.5f).OnComplete(()=>
            {
                //错误
                StartCoroutine(RestPos());
            });
        }
    }
    #endregion

    #region 动作

    //复原
    private IEnumerator RestPos()
    {
        Debug.Log("错误...并记录");
        
        // Logs both lengths while bridges still holds them, because RestInfo clears the pair at
        // the end of this coroutine.
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>.Instance.GetWrong("组合8错误","错误组合为"+ bridges[0].BridgeLength+","+bridges[1].BridgeLength);  

        yield return new WaitForSeconds(0.3f);
        // The pieces become tappable again after 0.3 s, while the mask still blocks taps until
        // RestInfo.
        bridges[0].ImageBridge.raycastTarget = true;
        bridges[1].ImageBridge.raycastTarget = true;

        wrongCount++;

        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);

        //屏蔽自动排序
        _upLayout.enabled = false;
        // Both layouts stay off so the pieces' own RestPos tweens can move them without the layout
        // groups overriding those moves.
        _downLayout.enabled = false;

        bridges[0].RestPos(0.7f);
        bridges[1].RestPos(0.7f);

        //播放提示
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayWrongAudioTip();

        // RestInfo clears the slots and hides the mask 0.51 s after the pieces start moving back.
        yield return new WaitForSeconds(0.51f);
        RestInfo();
    }

    //移动（一组）
    private IEnumerator MoveTargetPos()
    {
        //锁住操作
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);

        // Input was locked through UIMenuControl just before this wait, and it is unlocked only in
        // the sequence's final callback.
        yield return new WaitForSeconds(0.55f);

        //音效
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1]);

        //移动(桥1)位置
        Transform trans = _trans_BridgePanel.GetChild(bridges[0].indexTarget);
        
        //屏蔽自动排序
        _downLayout.enabled = false;

        // The target is chosen by the upper piece's indexTarget. The lower piece moves first into
        // the target's child 1; the upper piece is reparented to child 0 in a callback, so it
        // starts moving only after the lower piece arrives.
        var a_Series = DOTween.Sequence();

        bridges[1].transform.SetParent(trans.GetChild(1));
        a_Series.Append(bridges[1].transform.DOLocalMove(Vector3.zero,0.5f));

        a_Series.AppendCallback(() =>
        {
            //部件 -> 放置位置 父物体
            bridges[0].transform.SetParent(trans.GetChild(0));
            //屏蔽自动排序
            _upLayout.enabled = false;
        });
        a_Series.Append(bridges[0].transform.DOLocalMove(Vector3.zero, 0.5f));

        a_Series.AppendCallback(() =>
        {
            //两个部件完成删除(已完成的)
            list_bridgeInfo.Remove(bridges[0]);
            // Both pieces are removed from the list before RestInfo nulls the bridges entries that
            // these calls rely on.
            list_bridgeInfo.Remove(bridges[1]);

            //恢复状态
            RestInfo();

            // The third correct pair triggers CompleteAll after input has been unlocked.
            _nowState++;

            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false);

            //3次之后完成
            if (_nowState >= 3)
            {
                CompleteAll();
            }
        });
    }

    //恢复信息
    private void RestInfo()
    {
        // Clearing both flags and both entries returns the puzzle to its empty-slot state, so the
        // next tap can fill either slot.
        isUsedDown = false;
        isUsedUp = false;
        bridges[0] = null;
        bridges[1] = null;

        //关闭遮罩
        ImageMaskShow(false);
    }

    //开关遮罩
    private void ImageMaskShow(bool isEnable)
    {
        _image_Mask.enabled = isEnable;
    }

    //完成所有
    private void CompleteAll()
    {
        // Reports the total wrong count through GetWrong before signalling success and ending the
        // level.
        Debug.Log("错误...并记录次数");

        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>.Instance.GetWrong("错误次数：", wrongCount.ToString());  

        OnSendRight(true, true);
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>.Instance.GameOver(true, 0);
    }


    #endregion

    #region 手指引导

    private Transform transFingerTemp;

    private void OnGuideClick(Transform finger,bool isFirst)
    {
        // Once every pair is done, the list is empty and the help guide does nothing.
        if (list_bridgeInfo.Count <= 0)
        {
            return;
        }

        Debug.Log("手指指引...");

        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, isFirst, false);
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(true);

        // Completes any tween still running on the previously guided piece, so it snaps to its end
        // state before a new guide starts.
        transFingerTemp.DOComplete();

        // Guides toward the first slot that still holds a piece, skipping slots emptied by placed
        // pieces.
        for (int i = 0; i < _trans_BtnGroup.childCount; i++)
        {
            if (_trans_BtnGroup.GetChild(i).childCount != 0)
            {
                transFingerTemp = _trans_BtnGroup.GetChild(i).GetChild(0);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(transFingerTemp, _trans_GridGroup, isFirst, 2, true);
                return;
            }
        }
    }

    private void HintBridge(Transform finger,bool isHadBridge)
    {
        // Steps the finger to each remaining piece at 0.35 s per step. When isHadBridge is true,
        // pieces already held in bridges are skipped.
        Sequence presentation = DOTween.Sequence();

        //尝试挂载
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(true);

        for (int i = 0; i < list_bridgeInfo.Count; i++)
        {
            int index = i;
            if(isHadBridge)
                if (bridges[0] != list_bridgeInfo[index]&& bridges[1] != list_bridgeInfo[index])            
                    presentation.Append(finger.DOMove(list_bridgeInfo[index].transform.position, 0.35f));
            
            if(!isHadBridge)
                presentation.Append(finger.DOMove(list_bridgeInfo[index].transform.position, 0.35f));
        }
        // When the sequence ends, the finger is hidden and the UI mask is released.
        presentation.OnComplete(() =>
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(false);
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false,false,false);
        });
    }

    #endregion
}
