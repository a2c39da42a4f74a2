/*
 * Runs a balance-and-weights UI exercise. Init runs from Awake and finds every child component
 * through fixed hierarchy paths. Start then subscribes ChangeValueOnBalance to the BalanceManager
 * change callback, and OnDestroy removes it. An intro chain, FirstLoadStep1 → FirstLoadStep2 →
 * FirstLoadStep3 → SecondLoad, is linked through DOTween completion callbacks that tilt the
 * balance image and fade hint images, with the mask image enabled while each stage plays. After
 * each balance change the tip slots are rewritten as an equation such as "3 + 5 = 8"; if a side
 * has more values than the slots can hold, the dropped weight is sent back and a wrong-side hint
 * blinks.
 */
using DG.Tweening;
using GameDevWare.Dynamic.Expressions;
using GameFramework.GameStructure;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 天平与砝码
/// v1.1.0
/// 左右两侧并未均匀分布，根据预设的数值精确排列砝码
/// 支持不重叠放置，放置不在范围内拖放回起始位置
/// 根据两侧砝码相加后的结果显示天平的倾斜位置
/// 砝码间不互相碰撞
/// 提取公共部分，分出动态功能（params type）
/// v1.1.1
/// 提示修改
/// 组件引用路径写在脚本里，针对性修改，其他公用
/// v1.1.1_0
/// 组件引用路径注入
/// </summary>

public class MMBalance_1Temp : MonoBehaviour
{
    //动效期间放置的音效
    public AudioClip[] kekeAudioTips;




    // 拖动功能的组件
    private AtWillDragManager _atwillDragMgr;
    /// <summary>
    /// Each path below is relative to this object's transform and is resolved once in Init with
    /// transform.Find, which returns null for a missing path, so GetComponent on it would throw.
    /// </summary>
    private const string _str_atwillDragManager = "DragPanel/AtWillDragPanel";
    // 放置砝码的组
    private Transform _trans_DragPrefabGroup;
    private const string _str_trans_DragPrefabGroup = "DragPanel/AtWillDragPanel/DragPrefabGroup";
    // 天平功能的组件
    private BalanceManager _balanceMgr;
    /// <summary>
    /// The BalanceManager sits on the DragPanel root itself, the parent of the drag panel.
    /// </summary>
    private const string _str_balanceManager = "DragPanel";
    // 天平的Image组件
    private Transform _trans_BalanceImage;
    private const string _str_BalanceImage = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance";
    // 两个动效提示
    private Transform _trans_FirstTips;
    private const string _str_FirstTips = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/FirstTips";

    // 显示提示的面板
    private Transform _tipLayoutGroup;
    private const string _str_tipLayoutGroup = "NumPanelGroup/InputNumber/TipsGroup/TipLayoutGroup";
    // 天平的报错提示
    private Image _leftwrongTip;
    /// <summary>
    /// The two wrong tips are swapped relative to the overflowing side: ShowInputText blinks
    /// _rightwrongTip when the left side overflows and _leftwrongTip when the right side overflows.
    /// </summary>
    private const string _str_leftwrongTip = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/WrongTips/Image_left";
    private Image _rightwrongTip;
    private const string _str_rightwrongTip = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/WrongTips/Image_right";
    // 遮罩
    private Image _imageMask;
    private const string _str_imageMask = "ImageMask";


    // 提示物体
    private List<List<GameObject>> list_tipsObj = new List<List<GameObject>>();
    // 提示文本
    private List<List<Text>> list_tipText = new List<List<Text>>();
    // 倾斜的位置和角度
    private Vector3 v3Left = new Vector3(0, 0, 6);
    private Vector3 veRight = new Vector3(0, 0, -6);

    // 前两次加载动效
    // 第一次
    private List<Image> tipImage = new List<Image>();
    // 第二次
    private List<Image> tipImage_2 = new List<Image>();

    // Use this for initialization
    private void Awake()
    {
        // References are resolved in Awake so they already exist when Start, which runs after
        // every Awake, subscribes to _balanceMgr.
        Init();
    }

    private void Start()
    {
        // 加载天平计算后报错提示的方法
        _balanceMgr.CallBack_ChangeValue += ChangeValueOnBalance;
    }

    private void OnDestroy()
    {
        // Removes the handler so BalanceManager does not keep calling into this destroyed
        // component.
        _balanceMgr.CallBack_ChangeValue -= ChangeValueOnBalance;
    }

    // Update is called once per frame
    private void Update()
    {

    }

    // 初始化组件和参数
    private void Init()
    {
        // 拖动功能
        _atwillDragMgr = this.transform.Find(_str_atwillDragManager).GetComponent<AtWillDragManager>();

        // 天平功能
        _balanceMgr = this.transform.Find(_str_balanceManager).GetComponent<BalanceManager>();
        // 天平的报错提示
        _leftwrongTip = this.transform.Find(_str_leftwrongTip).GetComponent<Image>();
        _rightwrongTip = this.transform.Find(_str_rightwrongTip).GetComponent<Image>();

        // 遮罩
        _imageMask = this.transform.Find(_str_imageMask).GetComponent<Image>();



        // 调整游戏物体状态
        _trans_DragPrefabGroup = this.transform.Find(_str_trans_DragPrefabGroup);

        _trans_BalanceImage = this.transform.Find(_str_BalanceImage);

        _trans_FirstTips = this.transform.Find(_str_FirstTips);

        _tipLayoutGroup = this.transform.Find(_str_tipLayoutGroup);

        // Slot 0 holds a single object, the first left number, with its Text three levels below
        // the child.
        List<GameObject> _listObj = new List<GameObject>();
        _listObj.Add(_tipLayoutGroup.GetChild(0).gameObject);
        list_tipsObj.Add(_listObj);
        List<Text> _textList = new List<Text>();
        _textList.Add(_tipLayoutGroup.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>());
        list_tipText.Add(_textList);

        // Odd i gives 1, 3 and 5, which builds slots 1 to 3 as pairs of child i (operator) and
        // child i + 1 (number), so TipLayoutGroup needs at least seven children. For example, slot
        // 2 is children 3 and 4, with operator text at child(3).child(0) and number text at
        // child(4).child(0).child(0).
        for (int i = 1; i < 6; i++)
        {
            if (i % 2 != 0)
            {
                List<GameObject> _listObj1 = new List<GameObject>();
                _listObj1.Add(_tipLayoutGroup.GetChild(i).gameObject);
                _listObj1.Add(_tipLayoutGroup.GetChild(i + 1).gameObject);
                list_tipsObj.Add(_listObj1);
                List<Text> _textList1 = new List<Text>();
                _textList1.Add(_tipLayoutGroup.GetChild(i).GetChild(0).GetComponent<Text>());
                _textList1.Add(_tipLayoutGroup.GetChild(i + 1).GetChild(0).GetChild(0).GetComponent<Text>());
                list_tipText.Add(_textList1);
            }
        }
    }


    // 加载动效
    public void FirstLoadStep1()
    {
        // The mask stays on for the whole first tilt and is turned off in the completion callback.
        MaskState(true);
        _trans_DragPrefabGroup.gameObject.SetActive(false);
        _trans_FirstTips.gameObject.SetActive(true);
        // Tilts the balance image to +6 degrees about Z over 2 seconds, then starts
        // FirstLoadStep2.
        _trans_BalanceImage.DORotate(v3Left, 2f).OnComplete(() =>
       {

           MaskState(false);
           FirstLoadStep2();
       });
    }

    // 闪烁结束后，开始偏移然后再次归位
    public void FirstLoadStep2()
    {
        // 播放音效一，落地声音
        GameManager.Instance.PlayEffect(kekeAudioTips[0]);

        MaskState(true);
        Debug.Log("zzzzxxxxxxxxxxxxxxxxz");
        //间隔2X次闪烁
        for (int i = 0; i < 3; i++)
        {
            // Appends to tipImage, so the indices 0 to 2 used below always refer to the first
            // three images added.
            tipImage.Add(_trans_FirstTips.GetChild(0).GetChild(i).GetComponent<Image>());
        }
        Debug.Log("zzzzz");
        // Delays are measured from this call. At 3.5 s and 6.5 s an image fades out and back (two
        // yoyo loops of 0.5 s). At 11 s the third image fades in over 1 s, then the balance
        // returns to level over 2.5 s, so FirstLoadStep3 starts at about 14.5 s.
        DOVirtual.DelayedCall(3.5f,()=> {
            tipImage[0].DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        });
        DOVirtual.DelayedCall(6.5f, () => {
            tipImage[1].DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        });
        DOVirtual.DelayedCall(11f, () => {
            tipImage[2].DOFade(1, 1f).SetEase(Ease.Linear).OnComplete(() => {
                _trans_BalanceImage.DORotate(Vector3.zero, 2.5f).OnComplete(() =>
                {

                    MaskState(false);
                    FirstLoadStep3();
                });
            });
        });
    }

    public void FirstLoadStep3()
    {
        // 播放音效二
        GameManager.Instance.PlayEffect(kekeAudioTips[1]);

        MaskState(true);

        // 拍照提示关闭
        for (int i = 0; i < tipImage.Count; i++)
        {
            int index = i;
            // The loop variable is copied because a C# for variable is shared by every closure, so
            // without the copy each callback would read the final value of i.
            tipImage[index].DOFade(0, 0.5f).OnComplete(() =>
            {
                tipImage[index].enabled = false;
            });
        }


        // 拍照提示第二步
        for (int i = 0; i < 4; i++)
        {
            // The second hint group has four images under FirstTips' second child.
            tipImage_2.Add(_trans_FirstTips.GetChild(1).GetChild(i).GetComponent<Image>());
        }


        // At 0.8 s the first three second-stage images fade in; the fourth stays as it is until 21
        // s.
        DOVirtual.DelayedCall(0.8f, () =>
        {
            for (int i = 0; i < 3; i++)
            {
                int index = i;
                tipImage_2[index].DOFade(1, 0.5f);
            }
        });
        DOVirtual.DelayedCall(1.4f, () =>
        {
            _trans_BalanceImage.DORotate(v3Left, 1.5f, RotateMode.Fast);
        });
        DOVirtual.DelayedCall(4.8f, () =>
        {
            tipImage_2[0].DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        });
        DOVirtual.DelayedCall(7.8f, () =>
        {
            tipImage_2[1].DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        });
        DOVirtual.DelayedCall(13.5f, () =>
        {
            tipImage_2[2].DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        });
        // At 21 s the last image fades in over 1 s, then the balance levels over 2.5 s, so
        // SecondLoad runs at about 24.5 s after FirstLoadStep3 began.
        DOVirtual.DelayedCall(21f, () =>
        {
            tipImage_2[3].DOFade(1, 1f).SetEase(Ease.Linear).OnComplete(()=> {
                _trans_BalanceImage.DORotate(Vector3.zero, 2.5f).OnComplete(() =>
                {

                    MaskState(false);
                    SecondLoad();
                });
            });
        });
    }

    // 第二次加载游戏
    public void SecondLoad()
    {
        // Shows the weights again and hides the intro hints before every weight is sent back to
        // its start.
        _trans_DragPrefabGroup.gameObject.SetActive(true);
        _trans_FirstTips.gameObject.SetActive(false);

        RestPos();
    }


    // 运算加载提示
    private void ChangeValueOnBalance(List<int> leftValue, List<int> rightValue, AtWillDragPrefab dragPrefab)
    {
        // RestBalanceImage returns the balance state that ShowInputText maps to a comparison sign:
        // 0 gives "=", 1 gives "<" and -1 gives ">".
        int balnceState = _balanceMgr.RestBalanceImage();
        ShowInputText(leftValue, rightValue, balnceState, dragPrefab);
    }

    // 运算结果
    private void ShowInputText(List<int> leftValue, List<int> rightValue, int balnceState, AtWillDragPrefab dragPrefab)
    {
        // 默认状态显示加号
        list_tipText[1][0].text = "+";
        list_tipText[2][0].text = "+";
        list_tipText[3][0].text = "+";

        // Chooses which operator slot gets the comparison sign. By default it is slot 2, as in "3
        // + 5 = 8". Three left values move it to slot 3 ("a + b + c ? d"), and three right values
        // move it to slot 1 ("a ? b + c + d"). The left check runs first, so it wins when both
        // sides have three.
        Text _testText = list_tipText[2][0];

        if (leftValue.Count >= 3)
        {
            _testText = list_tipText[3][0];
        }
        else if (rightValue.Count >= 3)
        {
            _testText = list_tipText[1][0];
        }

        // Any other state leaves the chosen slot showing "+".
        switch (balnceState)
        {
            case 0:
                _testText.text = "=";
                break;
            case 1:
                _testText.text = "<";
                break;
            case -1:
                _testText.text = ">";
                break;
            default:
                break;
        }

        // 左侧逻辑
        if (leftValue.Count == 0)
        {
            // 说明天平左侧没有数字
            list_tipsObj[0][0].SetActive(false);
            for (int i = 0; i < list_tipsObj[1].Count; i++)
            {
                list_tipsObj[1][i].SetActive(false);
            }
        }
        else
        {
            // 左侧有说明左侧有数字
            list_tipsObj[0][0].SetActive(true);
            // The first left value always goes in slot 0.
            list_tipText[0][0].text = leftValue[0].ToString();

            if (leftValue.Count == 1)
            {
                // 说明有一个数字
                for (int i = 0; i < list_tipsObj[1].Count; i++)
                {
                    list_tipsObj[1][i].SetActive(false);
                }
            }
            else if (leftValue.Count == 2)
            {
                // 说明有两个数字
                list_tipText[1][0].text = "+";
                list_tipText[1][1].text = leftValue[1].ToString();
                for (int i = 0; i < list_tipsObj[1].Count; i++)
                {
                    list_tipsObj[1][i].SetActive(true);
                }
            }
            else if (leftValue.Count == 3)
            {
                // 说明有三个数字
                list_tipText[2][0].text = "+";
                list_tipText[2][1].text = leftValue[2].ToString();
                list_tipText[1][1].text = leftValue[1].ToString();
                list_tipsObj[1][0].SetActive(true);
                list_tipsObj[1][1].SetActive(true);
                list_tipsObj[2][0].SetActive(true);
                list_tipsObj[2][1].SetActive(true);
            }
            else if (leftValue.Count >= 4)
            {
                // 左边长度超过限制
                MaskState(true);
                // With four or more left values the dropped weight is sent back and the wrong tip
                // blinks for 1 s (four yoyo loops of 0.25 s) behind the mask. The return skips all
                // right-side updates.
                dragPrefab.RestPosByLuaCall();
                // 天平彻底卡住时的音效
                GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
                _rightwrongTip.DOFade(1, 0.25f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
                {
                    MaskState(false);
                });
                return;
            }
        }

        // 右侧逻辑
        if (rightValue.Count == 0)
        {
            // 右侧无数字
            if(leftValue.Count == 3)
            {
                list_tipsObj[3][0].SetActive(false);
                list_tipsObj[3][1].SetActive(false);
            }
            else
            {
                // With fewer than three left values, slots 2 and 3 belong to the right side and
                // both are hidden.
                for (int i = 0; i < 2; i++)
                {
                    list_tipsObj[2][i].SetActive(false);
                    list_tipsObj[3][i].SetActive(false);
                }

            }
        }
        else
        {
            // 右侧有数字
            if (leftValue.Count < 3)
            {
                // Slot 2's operator appears only when a left value sits before it; with an empty
                // left side the equation starts at the right number.
                if(leftValue.Count != 0)
                {
                    list_tipsObj[2][0].SetActive(true);
                }
                else
                {
                    list_tipsObj[2][0].SetActive(false);
                }
                list_tipsObj[2][1].SetActive(true);
                // With fewer than three left values, the first right number goes in slot 2, for
                // example left [3, 5] and right [8] gives "3 + 5 ? 8".
                list_tipText[2][1].text = rightValue[0].ToString();
                if (rightValue.Count == 1)
                {
                    list_tipsObj[3][0].SetActive(false);
                    list_tipsObj[3][1].SetActive(false);
                }
                else if (rightValue.Count == 2)
                {
                    list_tipsObj[3][0].SetActive(true);
                    list_tipsObj[3][1].SetActive(true);
                    list_tipText[3][1].text = rightValue[1].ToString();
                }
                else if (rightValue.Count == 3 && leftValue.Count < 2)
                {
                    if (leftValue.Count != 0)
                    {
                        list_tipsObj[1][0].SetActive(true);
                    }
                    else
                    {
                        list_tipsObj[1][0].SetActive(false);
                    }
                    list_tipsObj[2][0].SetActive(true);
                    list_tipsObj[1][1].SetActive(true);
                    // With three right numbers, slots 1 to 3 hold the right values, so the left
                    // side has at most one number, in slot 0.
                    list_tipText[1][1].text = rightValue[0].ToString();
                    list_tipText[2][1].text = rightValue[1].ToString();
                    list_tipText[3][1].text = rightValue[2].ToString();
                }
                else if (rightValue.Count >= 3)
                {
                    // 右边长度超过限制
                    MaskState(true);
                    dragPrefab.RestPosByLuaCall();
                    // 天平彻底卡住时的音效
                    GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
                    _leftwrongTip.DOFade(1, 0.25f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
                    {
                        MaskState(false);
                    });
                }
            }
            else if (leftValue.Count == 3)
            {
                // Three left values fill slots 0 to 2, so only slot 3 is left for the right side,
                // and a second right value counts as overflow.
                list_tipsObj[3][0].SetActive(true);
                list_tipsObj[3][1].SetActive(true);
                list_tipText[3][1].text = rightValue[0].ToString();
                if (rightValue.Count > 1)
                {
                    // 右边长度超过限制
                    MaskState(true);
                    dragPrefab.RestPosByLuaCall();
                    // 天平彻底卡住时的音效
                    GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
                    _leftwrongTip.DOFade(1, 0.25f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
                    {
                        MaskState(false);
                    });
                }
            }
        }
    }
    /// <summary>
    /// Sends every weight back and keeps the mask on for 0.5 s.
    /// </summary>
    public void RestPos()
    {
        // 放置后复位
        MaskState(true);
        for (int i = 0; i < _atwillDragMgr.List_atWillDragPrefab.Count; i++)
        {
            _atwillDragMgr.List_atWillDragPrefab[i].RestPosByLuaCall();
        }
        DOVirtual.DelayedCall(0.5f, () =>
        {
            MaskState(false);
        });
    }


    private void MaskState(bool isShow)
    {
        // Only the Image component is toggled; the mask's GameObject stays active.
        _imageMask.enabled = isShow;
    }

}
