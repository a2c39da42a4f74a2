/// <summary>
/// 数学的算珠
/// </summary>

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using DG.Tweening;

/// <summary>
/// Runs one rod of an on-screen abacus. Upper beads are worth five units each and lower beads one
/// unit, scaled by countingUnit. InitInfo finds the child groups and hands each draggable bead a
/// MoveMathsBead link back to this manager. A swipe on a bead calls OnMoveAbacus, which tweens that
/// bead and every bead beyond it, records how many beads are counted, and, once the swiped bead
/// lands, calls CheckSuccessOrFial. That recomputes the value, updates the digit texts, compares
/// the value with targetCalculateNumber and raises the success or failure callback. A value above
/// nine units resets the whole rod.
/// </summary>
public class MathsBeadManager : MonoBehaviour
{
    /// <summary>
    /// 计数的单位
    /// </summary>
    public CountingUnit countingUnit;
    /// <summary>
    /// 是否启用上珠
    /// </summary>
    public bool isUseUpBead;
    /// <summary>
    /// 是否可以改变算珠的颜色
    /// </summary>
    public bool isChangeColor;
    /// <summary>
    /// 拨动需要达到的目标数值
    /// </summary>
    public int targetCalculateNumber;

    /// <summary>
    /// 当前算珠表示的数值
    /// </summary>
    int _nowShowNumber;
    //是否能移动,即是否重置数值的过程中则不能移动
    bool _isCanMove = true;
    //上珠移动的个数
    int _upBeadMoveNumber;
    //下珠移动的个数
    int _downBeadMoveNumber;

    //上珠的父物体
    Transform _Transform_upBead;
    /// <summary>
    /// Paths are resolved under this object by transform.Find in InitInfo; the UpBead root is shown
    /// or hidden as a whole according to isUseUpBead.
    /// </summary>
    const string _str_Transform_upBead = @"UpBead";
    Transform _Transform_upTargetGroup;
    /// <summary>
    /// TargetGroup children mark counted positions, OldPosGroup children mark resting positions and
    /// MoveGroup children are the draggable beads; all three groups are read by the same child
    /// index, so they must have matching child counts and order.
    /// </summary>
    const string _str_Transform_upTarget = @"UpBead/TargetGroup";
    Transform _Transform_upOldPosGroup;
    const string _str_Transform_upOldPosGroup = @"UpBead/OldPosGroup";
    Transform _Transform_upMoveGroup;
    const string _str_rectTrans_upMoveGroup = @"UpBead/MoveGroup";
    //线条的图片
    const string _str_Image_imageLine = @"Image_Line";
    //下珠的父物体
    Transform _Transform_downTargetGroup;
    /// <summary>
    /// The lower beads use the same three-group layout as the upper ones, but no root is toggled
    /// for them.
    /// </summary>
    const string _str_Transform_downTarget = @"DownBead/TargetGroup";
    Transform _Transform_downOldPosGroup;
    const string _str_Transform_downOldPosGroup = @"DownBead/OldPosGroup";
    Transform _Transform_downMoveGroup;
    const string _str_Transform_downMoveGroup = @"DownBead/MoveGroup";

    //计数的Text
    Text _text_nowNumber;
    /// <summary>
    /// Text_Num shows the ones digit and Text_Num_2 the tens digit; both are optional and every
    /// write checks for null.
    /// </summary>
    const string _str_text_nowNumber = @"ShowNumber/Text_Num";
    Text _text_Number_2;
    const string _str_text_Number_2 = @"ShowNumber/Text_Num_2";

    //改变画线条颜色的List
    List<Image> list_upImage = new List<Image>();
    /// <summary>
    /// Filled only when isChangeColor is set, and list_upImage only when isUseUpBead is also set;
    /// entry i is the first child Image of MoveGroup child i.
    /// </summary>
    List<Image> list_downImage = new List<Image>();
    //判断移动多少
    float _moveDistance;
    //可以移动的总量
    int _canMoveUpCount;
    /// <summary>
    /// These are the MoveGroup child counts, which the index arithmetic in OnMoveAbacus relies on.
    /// </summary>
    int _canMoveDownCount;
    //是否完成了目标任务：用于返回时判断是否成功
    bool _isComplete;

    /// <summary>
    /// _isUse gates OnMoveAbacus, while _isCanMove is checked by MoveMathsBead before it handles
    /// any pointer event.
    /// </summary>
    bool _isUse = true;

    /// <summary>
    /// MoveMathsBead treats this as the minimum vertical swipe, in screen pixels, that counts as a
    /// move.
    /// </summary>
    public float MoveDistance { get { return _moveDistance; } set { _moveDistance = value; } }
    /// <summary>
    /// MoveMathsBead clears this on every pointer down, so it stays true only while the last
    /// finished move matches the target.
    /// </summary>
    public bool IsComplete { get { return _isComplete; } set { _isComplete = value; } }

    /// <summary>
    /// 上珠和下珠算的的最终数值
    /// </summary>
    public int NowShowNumber { get { return _nowShowNumber; } }

    public bool IsUse { get { return _isUse; } set { _isUse = value; } }

    public bool IsCanMove { get { return _isCanMove; } set { _isCanMove = value; } }
    #region 统计回调的内容

    /// <summary>
    /// Both are invoked from CheckSuccessOrFial after each completed swipe, not once per task.
    /// </summary>
    public Action CallBack_SuccessOfTask;
    public Action CallBack_FailOfTask;
    /// <summary>
    ///反馈的答案数值是否大于想要的数值:两个大小比对，如果大于则还原为0值
    /// </summary>
    public event Action CallBack_NumIsMax;

    #endregion
    void Awake()
    {
        // With a negative target, InitInfo is skipped, so the transforms stay null and the beads
        // never get a manager.
        if (targetCalculateNumber<0)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage("拨动的目标数字设置错误!", () =>
            {
                Debug.Log("拨动的目标数字设置错误~");
            },"提示信息","OK");
            return;
        }
        InitInfo();
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitInfo()
    {
        _Transform_upBead = transform.Find(_str_Transform_upBead);
        _Transform_upTargetGroup = transform.Find(_str_Transform_upTarget);
        _Transform_upOldPosGroup = transform.Find(_str_Transform_upOldPosGroup);
        _Transform_upMoveGroup = transform.Find(_str_rectTrans_upMoveGroup);

        _Transform_downTargetGroup = transform.Find(_str_Transform_downTarget);
        _Transform_downOldPosGroup = transform.Find(_str_Transform_downOldPosGroup);
        _Transform_downMoveGroup = transform.Find(_str_Transform_downMoveGroup);

        if (transform.Find(_str_text_nowNumber) != null) _text_nowNumber = transform.Find(_str_text_nowNumber).GetComponent<Text>();

        if (transform.Find(_str_text_Number_2) != null) _text_Number_2 = transform.Find(_str_text_Number_2).GetComponent<Text>();

        // For example, a screen 1080 pixels high gives a 54-pixel swipe threshold.
        _moveDistance = Screen.height * 0.05f;

        _canMoveUpCount = _Transform_upMoveGroup.childCount;
        _canMoveDownCount = _Transform_downMoveGroup.childCount;

        _isComplete = false;
        // A target of 0 is already met by untouched beads, because they represent 0.
        if (targetCalculateNumber == 0) _isComplete = true;

        //先判断是否启用上珠
        if (isUseUpBead)
        {
            _Transform_upBead.gameObject.SetActive(true);
            for (int i = 0; i < _canMoveUpCount; i++)
            {
                // Each bead learns its index and whether it is an upper bead; OnMoveAbacus
                // receives that index back.
                MoveMathsBead mBTemp = _Transform_upMoveGroup.GetChild(i).GetComponent<MoveMathsBead>();
                mBTemp.InitInfo(true, i, this);
                if (isChangeColor)
                {
                    // The first child of each bead is its guide-line image, which
                    // ChangeColorOnMove toggles.
                    list_upImage.Add(_Transform_upMoveGroup.GetChild(i).GetChild(0).GetComponent<Image>());
                }
            }
        }
        else
        {
            _Transform_upBead.gameObject.SetActive(false);
        }

        // Lower beads are always initialised, whether or not upper beads are in use.
        for (int i = 0; i < _canMoveDownCount; i++)
        {
            MoveMathsBead mBTemp = _Transform_downMoveGroup.GetChild(i).GetComponent<MoveMathsBead>();
            mBTemp.InitInfo(false, i, this);
            if (isChangeColor)
            {
                list_downImage.Add(_Transform_downMoveGroup.GetChild(i).GetChild(0).GetComponent<Image>());
            }
        }
    }


    /// <summary>
    /// 移动算珠，提供给MoveMathsBead用
    /// </summary>
    /// <param name="index">当前位置下标，从0开始</param>
    /// <param name="isMoveUp">是否向上移动</param>
    /// <param name="isUpBead">是否是上珠</param>
    public void OnMoveAbacus(int index, bool isMoveUp, bool isUpBead)
    {
        // Refuses moves while IsUse is false; no count changes and no check runs.
        if (!_isUse)
        {
            Debug.Log("禁用移动~");
            return;
        }

        Transform tempChild;
        if (isUpBead)
        {
            if (isMoveUp)
            {
                //点到上珠，当前下标是由上往下
                _upBeadMoveNumber = _canMoveUpCount - index - 1;

                // Upper beads 0 to index return to rest. For example, with 2 upper beads, swiping
                // index 0 up leaves 2-0-1 = 1 counted.
                for (int i = 0; i <= index; i++)
                {
                    tempChild = _Transform_upMoveGroup.GetChild(i);
                    MoveMathsBead moveMBTemp = tempChild.GetComponent<MoveMathsBead>();
                    moveMBTemp.MoveError();
                    ChangeColorOnMove(true, false, i);
                    //追加的判断：如果是点击的珠子，则移动后再下一个
                    if (i == index)
                    {
                        // The bead is dimmed while it moves, and its alpha is restored when its
                        // tween finishes.
                        moveMBTemp.canvasGroup.alpha = 0.8f;
                        // Only the swiped bead's tween calls CheckSuccessOrFial, so the value is
                        // checked once per swipe, after that bead lands.
                        tempChild.DOLocalMoveY(_Transform_upOldPosGroup.GetChild(i).localPosition.y, 0.25f).SetEase(Ease.InQuad).OnComplete(() =>
                         {
                             moveMBTemp.canvasGroup.alpha = 1f;
                            //最终时再判断
                            CheckSuccessOrFial();
                         });
                    }
                    else
                    {
                        moveMBTemp.canvasGroup.alpha = 0.8f;
                        tempChild.DOLocalMoveY(_Transform_upOldPosGroup.GetChild(i).localPosition.y, 0.25f).SetEase(Ease.InQuad).OnComplete(() =>
                        {
                            moveMBTemp.canvasGroup.alpha = 1f;
                        });
                    }
                }
            }
            else
            {
                //点到上珠，当前下标是由下往上
                _upBeadMoveNumber = _canMoveUpCount - index;

                // Beads from index through the last move to their counted positions. For example,
                // with 2 upper beads, swiping index 0 down counts 2-0 = 2.
                for (int i = _canMoveUpCount - 1; i >= index; i--)
                {
                    tempChild = _Transform_upMoveGroup.GetChild(i);
                    MoveMathsBead moveMBTemp = tempChild.GetComponent<MoveMathsBead>();
                    moveMBTemp.MoveRight();
                    ChangeColorOnMove(true, true, i);
                    //追加的判断：如果是点击的珠子，则移动后再下一个
                    if (i == index)
                    {
                        moveMBTemp.canvasGroup.alpha = 0.8f;
                        tempChild.DOLocalMoveY(_Transform_upTargetGroup.GetChild(i).localPosition.y, 0.25f).SetEase(Ease.InQuad).OnComplete(() =>
                        {
                            moveMBTemp.canvasGroup.alpha = 1f;
                            CheckSuccessOrFial();
                        });
                    }
                    else
                    {
                        moveMBTemp.canvasGroup.alpha = 0.8f;
                        tempChild.DOLocalMoveY(_Transform_upTargetGroup.GetChild(i).localPosition.y, 0.25f).SetEase(Ease.InQuad).OnComplete(() =>
                        {
                            moveMBTemp.canvasGroup.alpha = 1f;
                        });
                    }
                }
            }
        }
        else
        {
            if (isMoveUp)
            {
                //点到下珠，当前下标是由上往下(有效下标：index+1)
                _downBeadMoveNumber = index + 1;

                // Lower beads 0 to index move up to be counted. For example, swiping index 2
                // counts 3 beads. Lower tweens last 0.5 s, against 0.25 s for upper beads.
                for (int i = 0; i <= index; i++)
                {
                    tempChild = _Transform_downMoveGroup.GetChild(i);
                    MoveMathsBead moveMBTemp = tempChild.GetComponent<MoveMathsBead>();
                    moveMBTemp.MoveRight();
                    ChangeColorOnMove(false, true, i);
                    //追加的判断：如果是点击的珠子，则移动后再下一个
                    if (i == index)
                    {
                        moveMBTemp.canvasGroup.alpha = 0.8f;
                        tempChild.DOLocalMoveY(_Transform_downTargetGroup.GetChild(i).localPosition.y, 0.5f).SetEase(Ease.InQuad).OnComplete(() =>
                        {
                            moveMBTemp.canvasGroup.alpha = 1f;
                            CheckSuccessOrFial();
                        });
                    }
                    else
                    {
                        moveMBTemp.canvasGroup.alpha = 0.8f;
                        tempChild.DOLocalMoveY(_Transform_downTargetGroup.GetChild(i).localPosition.y, 0.5f)
                         .SetEase(Ease.InQuad)
                         .OnComplete(() =>
                         {
                             moveMBTemp.canvasGroup.alpha = 1f;
                         });
                    }
                }
            }
            else
            {
                //点到下珠，当前下标是由下往上
                _downBeadMoveNumber = index;

                // Beads from index through the last return to rest, so exactly index beads stay
                // counted. For example, swiping index 1 leaves 1.
                for (int i = _canMoveDownCount - 1; i >= index; i--)
                {
                    tempChild = _Transform_downMoveGroup.GetChild(i);
                    MoveMathsBead moveMBTemp = tempChild.GetComponent<MoveMathsBead>();
                    moveMBTemp.MoveError();
                    // isUpBead is false in this branch, so this toggles the lower-bead line image.
                    ChangeColorOnMove(isUpBead, false, i);
                    //追加的判断：如果是点击的珠子，则移动后再下一个
                    if (i == index)
                    {
                        moveMBTemp.canvasGroup.alpha = 0.8f;
                        tempChild.DOLocalMoveY(_Transform_downOldPosGroup.GetChild(i).localPosition.y, 0.5f).SetEase(Ease.InQuad).OnComplete(() =>
                        {
                            moveMBTemp.canvasGroup.alpha = 1f;
                            CheckSuccessOrFial();
                        });
                    }
                    else
                    {
                        moveMBTemp.canvasGroup.alpha = 0.8f;
                        tempChild.DOLocalMoveY(_Transform_downOldPosGroup.GetChild(i).localPosition.y, 0.5f).SetEase(Ease.InQuad).OnComplete(() =>
                        {
                            moveMBTemp.canvasGroup.alpha = 1f;
                        });
                    }
                }
            }
        }
    }
    /// <summary>
    /// 判断答案：在移动的时候判断
    /// </summary>
    public void CheckSuccessOrFial()
    {
        //计算当前数值
        CalculateNowNumbers();

        Debug.Log("当前算珠表示的数值:" + _nowShowNumber);

        if (_text_nowNumber != null)
        {
            string tempStr = _nowShowNumber.ToString();
            // Values of one or two digits are split across the two texts. For example, 7 shows as
            // "7" and "0", and 15 as "5" and "1". Longer values leave the texts unchanged.
            if(tempStr.Length == 1)
            {
                _text_nowNumber.text = tempStr;

                if(_text_Number_2 != null)
                {
                    _text_Number_2.text = "0";
                }
            }else if(tempStr.Length == 2)
            {
                _text_nowNumber.text = tempStr[1].ToString();

                if (_text_Number_2 != null)
                {
                    _text_Number_2.text = tempStr[0].ToString();
                }

            }
            
        }

        // A mismatch raises the failure callback and clears IsComplete, which a previous success
        // may have set.
        if (_nowShowNumber == targetCalculateNumber)
        {
            Debug.Log("算珠移动正确~~~");
            _isComplete = true;
            if (CallBack_SuccessOfTask != null)
                CallBack_SuccessOfTask();
        }
        else
        {
            Debug.Log("算珠移动错误~~~");
            if (CallBack_FailOfTask != null) CallBack_FailOfTask();
            _isComplete = false;
        }

        // The first clip in the game item list plays after every check, whatever the result.
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[0], 1f, 1f);
    }
    /// <summary>
    /// 算珠每次移动，即计数改变的时候，会计算值
    /// </summary>
    void CalculateNowNumbers()
    {
        //数字的计数方式
        int digitNum = 1;
        switch (countingUnit)
        {
            case CountingUnit.Digit_ge:
                digitNum = 1;
                break;
            case CountingUnit.Digit_shi:
                digitNum = 10;
                break;
            case CountingUnit.Digit_bai:
                digitNum = 100;
                break;
            case CountingUnit.Digit_qian:
                digitNum = 1000;
                break;
            default:
                digitNum = 1;
                break;
        }

        // For example, with Digit_shi, 1 upper and 3 lower beads counted give 1*10*5 + 3*10 = 80.
        _nowShowNumber = _upBeadMoveNumber * digitNum * 5 + _downBeadMoveNumber * digitNum;
        CheckNumIsMax(digitNum);
    }
    /// <summary>
    /// 判断总数值是否超过最大值，是则还原为0
    /// </summary>
    void CheckNumIsMax(int digit)
    {
        // The largest allowed value is 9 units. With Digit_ge, 1 upper plus 5 lower beads gives
        // 10, which is over 9, so the rod resets.
        if (_nowShowNumber > 9 * digit)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
            // The reset happens inside CalculateNowNumbers, so CheckSuccessOrFial then displays
            // and compares 0.
            RestMathsBead();
            Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1f, 1f);
            // The UI mask is raised while the rod resets and lowered 0.4 s later, just before
            // CallBack_NumIsMax fires.
            DOVirtual.DelayedCall(0.4f, () =>
              {
                  SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
                  if (CallBack_NumIsMax != null) CallBack_NumIsMax();
              });
        }
    }

    #region 内部函数

    /// <summary>
    /// 每次算珠重置，则重置计数的
    /// </summary>
    public void RestMathsBead()
    {
        Debug.Log("算珠复位" + _nowShowNumber);

        //重置上珠
        if (isUseUpBead)
        {
            for (int i = 0; i < _Transform_upMoveGroup.childCount; i++)
            {
                MoveMathsBead mBTemp = _Transform_upMoveGroup.GetChild(i).GetComponent<MoveMathsBead>();
                // MoveError kills the bead's running tweens, which in DOTween skips their
                // OnComplete, so an in-flight move cannot trigger another check after this snap to
                // rest.
                mBTemp.MoveError();
                _Transform_upMoveGroup.GetChild(i).localPosition = _Transform_upOldPosGroup.GetChild(i).localPosition;
            }
        }

        //重置下珠
        for (int i = 0; i < _Transform_downMoveGroup.childCount; i++)
        {
            MoveMathsBead mBTemp = _Transform_downMoveGroup.GetChild(i).GetComponent<MoveMathsBead>();
            mBTemp.MoveError();
            _Transform_downMoveGroup.GetChild(i).localPosition = _Transform_downOldPosGroup.GetChild(i).localPosition;
        }

        // The position snap is immediate, not tweened, and the counts are cleared to match.
        _nowShowNumber = 0;
        _upBeadMoveNumber = 0;//上珠
        _downBeadMoveNumber = 0;//下珠

        Debug.Log("算珠复位完成：" + _upBeadMoveNumber + "   " + _downBeadMoveNumber);

        //复位线条颜色
        for (int i = 0; i < list_upImage.Count; i++)
        {
            // Hides every guide line; ChangeColorOnMove shows them again as beads are counted.
            list_upImage[i].enabled = false;
        }
        for (int i = 0; i < list_downImage.Count; i++)
        {
            list_downImage[i].enabled = false;
        }

        if(_text_nowNumber != null)
        {
            _text_nowNumber.text = "0";
        }

        if(_text_Number_2 != null)
        {
            _text_Number_2.text = "0";
        }
    }
    /// <summary>
    /// 在算珠移动过程中，即算珠本身移动过程中，则改变相应指引线的颜色，使其能图示化计数的步骤
    /// </summary>
    /// <param name="isUP">是否是上珠</param>
    /// <param name="isShow">是否显示图片</param>
    /// <param name="index">算珠MoveGroup的孩子节点下标</param>
    void ChangeColorOnMove(bool isUP, bool isShow, int index)
    {
        if (!isChangeColor) return;
        if (isUP)
        {
            // index must be within the list, which is filled only when isChangeColor is set during
            // InitInfo.
            list_upImage[index].enabled = isShow;
        }
        else
        {
            list_downImage[index].enabled = isShow;
        }
    }
    #endregion

}
