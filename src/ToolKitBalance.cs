/*
 * Shows the numbers placed on a balance as an equation, such as "2 + 3 = 5", in a row of tip
 * slots. Init finds the child objects and groups the slots into columns. Start subscribes
 * ChangeValueOnBalance to the BalanceManager's value-change callback, and OnDestroy removes it. On
 * each change, ShowInputText writes the numbers and the comparison sign. It rejects a placement
 * when the two sides would need more than four numbers: it resets the dragged piece, plays a sound
 * and flashes a wrong-tip image while a mask image is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameFramework.GameStructure;

/// <summary>
/// 工具箱平衡仪
/// </summary>
public class ToolKitBalance : MonoBehaviour
{
    /// <summary>
    /// Each path constant is relative to this object's transform and is resolved once in Init; if a
    /// path is missing, Find returns null and the GetComponent call throws.
    /// </summary>
    AtWillDragManager _atwillDragMgr;
    const string _str_atwillDragManager = "DragPanel/AtWillDragPanel";

    Transform _trans_DragPrefabGroup;
    const string _str_trans_DragPrefabGroup = "DragPanel/AtWillDragPanel/DragPrefabGgroup";

    BalanceManager _balanceMgr;
    const string _str_balanceManager = "DragPanel";

    Transform _trans_BalanceImage;
    const string _str_BalanceImage = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance";

    Transform _trans_FirstTips;
    const string _str_FirstTips = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/FirstTips";

    Transform _tipLayoutGroup;
    const string _str_tipLayoutGroup = "NumPanelGroup/InputNumber/TipsGroup/TipLayoutGroup";

    Image _leftwrongTip;
    const string _str_leftwrongTip = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/WrongTips/Image_left";

    Image _rightwrongTip;
    const string _str_rightwrongTip = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/WrongTips/Image_right";

    Image _imageMask;
    const string _str_imageMask = "ImageMask";

    Camera _camera;
    const string _str_camera = "CameraTemp";

    /// <summary>
    /// The grid has four columns. Column 0 holds a single number slot. Columns 1 to 3 each hold [0]
    /// an operator or sign slot and [1] a number slot.
    /// </summary>
    List<List<GameObject>> list_tipsObj = new List<List<GameObject>>();
    List<List<Text>> list_tipText = new List<List<Text>>();   // 这里面的第一级为列（从左向右），第二级为行（从下向上）


    #region override unity
    /// <summary>
    /// Init runs here so that _balanceMgr is already set when Start subscribes to its callback.
    /// </summary>
    private void Awake()
    {
        Init();
    }

    private void Start()
    {
        _balanceMgr.CallBack_ChangeValue += ChangeValueOnBalance;
    }

    /// <summary>
    /// The handler is removed so the manager does not keep calling into a destroyed object.
    /// </summary>
    private void OnDestroy()
    {
        _balanceMgr.CallBack_ChangeValue -= ChangeValueOnBalance;
    }
    #endregion

    #region private function
    void Init()
    {
        _camera = transform.Find(_str_camera).GetComponent<Camera>();

        _atwillDragMgr = transform.Find(_str_atwillDragManager).GetComponent<AtWillDragManager>();
        _balanceMgr = transform.Find(_str_balanceManager).GetComponent<BalanceManager>();

        _leftwrongTip = transform.Find(_str_leftwrongTip).GetComponent<Image>();
        _rightwrongTip = transform.Find(_str_rightwrongTip).GetComponent<Image>();
        _imageMask = transform.Find(_str_imageMask).GetComponent<Image>();

        _trans_DragPrefabGroup = transform.Find(_str_trans_DragPrefabGroup);
        _trans_BalanceImage = transform.Find(_str_BalanceImage);
        _trans_FirstTips = transform.Find(_str_FirstTips);
        _tipLayoutGroup = transform.Find(_str_tipLayoutGroup);

        // Column 0 uses only child 0, and its Text is three levels down.
        List<GameObject> list_1 = new List<GameObject>();
        list_1.Add(_tipLayoutGroup.GetChild(0).gameObject);
        list_tipsObj.Add(list_1);

        List<Text> list_text1 = new List<Text>();
        list_text1.Add(_tipLayoutGroup.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>());
        list_tipText.Add(list_text1);

        // Only odd i (1, 3, 5) enter the branch, so each pair of children (1,2), (3,4), (5,6)
        // becomes one column. The layout group needs at least seven children.
        for (int i = 1; i < 6; i++)
        {
            if (i % 2 != 0)
            {
                List<GameObject> numList = new List<GameObject>();
                numList.Add(_tipLayoutGroup.GetChild(i).gameObject);
                numList.Add(_tipLayoutGroup.GetChild(i + 1).gameObject);
                list_tipsObj.Add(numList);

                List<Text> textList = new List<Text>();
                textList.Add(_tipLayoutGroup.GetChild(i).GetChild(0).GetComponent<Text>());
                // In each pair, the Text is one level down in the operator child and two levels
                // down in the number child.
                textList.Add(_tipLayoutGroup.GetChild(i + 1).GetChild(0).GetChild(0).GetComponent<Text>());
                list_tipText.Add(textList);
            }
        }
    }

    /// <summary>
    /// RestBalanceImage returns the comparison state, and the view is rebuilt from the full value
    /// lists every time.
    /// </summary>
    void ChangeValueOnBalance(List<int> leftValue,List<int> rightValue,AtWillDragPrefab dragPrefab)
    {
        int bs = _balanceMgr.RestBalanceImage();
        ShowInputText(leftValue, rightValue, bs, dragPrefab);
    }

    void ShowInputText(List<int> leftValue, List<int> rightValue,int balnceState, AtWillDragPrefab dragPrefab)
    {
        // All operators are reset to "+" first, so only the one chosen below shows the comparison
        // sign.
        list_tipText[1][0].text = "+";
        list_tipText[2][0].text = "+";
        list_tipText[3][0].text = "+";

        // The sign sits between the two sides. With three numbers on the left it moves to column
        // 3. With three on the right it moves to column 1. Otherwise it stays in column 2.
        Text centerText = list_tipText[2][0];
        if (leftValue.Count >= 3)
        {
            centerText = list_tipText[3][0];
        }
        else if(rightValue.Count >= 3)
        {
            centerText = list_tipText[1][0];
        }

        // A state of 1 shows "<" and -1 shows ">". Any other value leaves the "+" in place.
        switch (balnceState)
        {
            case 0:
                centerText.text = "=";
                break;
            case 1:
                centerText.text = "<";
                break;
            case -1:
                centerText.text = ">";
                break;
            default:
                break;
        }

        // The left side fills columns from 0 rightward. Zero to three numbers are shown, and a
        // fourth is rejected.
        if (leftValue.Count == 0)
        {
            list_tipsObj[0][0].SetActive(false);
            for (int i = 0; i < list_tipsObj[1].Count; i++)
            {
                list_tipsObj[1][i].SetActive(false);
            }
        }
        else
        {
            list_tipsObj[0][0].SetActive(true);
            list_tipText[0][0].text = leftValue[0].ToString();
            if (leftValue.Count == 1)
            {
                for (int i = 0; i < list_tipsObj[1].Count; i++)
                {
                    list_tipsObj[1][i].SetActive(false);
                }
            }
            else if (leftValue.Count == 2)
            {
                list_tipText[1][0].text = "+";
                list_tipText[1][1].text = leftValue[1].ToString();
                for (int i = 0; i < list_tipsObj[1].Count; i++)
                {
                    list_tipsObj[1][i].SetActive(true);
                }
            }
            else if (leftValue.Count == 3)
            {
                list_tipText[1][0].text = "+";
                list_tipText[1][1].text = leftValue[1].ToString();
                list_tipText[2][0].text = "+";
                list_tipText[2][1].text = leftValue[2].ToString();
                list_tipsObj[2][0].SetActive(true);
                list_tipsObj[2][1].SetActive(true);
            }
            else if (leftValue.Count >= 4)
            {
                // This is the rejection path: the mask is enabled, the dragged piece is sent back,
                // and the method returns before the right side is drawn.
                MaskState(true);
                dragPrefab.RestPosByLuaCall();
                GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1f, 1f);
                // Four yoyo loops of 0.25 s fade the tip in and out twice, about 1 s in total,
                // before the mask is disabled again.
                _rightwrongTip.DOFade(1, .25f).SetLoops(4, LoopType.Yoyo).OnComplete(() => { MaskState(false); });
                return;
            }
        }

        // With an empty right side, column 2 stays visible when the left side has three numbers,
        // because it then holds left[2].
        if (rightValue.Count == 0)
        {
            if (leftValue.Count == 3)
            {
                list_tipsObj[3][0].SetActive(false);
                list_tipsObj[3][1].SetActive(false);
            }
            else
            {
                for (int i = 0; i < 2; i++)
                {
                    list_tipsObj[2][i].SetActive(false);
                    list_tipsObj[3][i].SetActive(false);
                }
            }
        }
        else if(leftValue.Count < 3)
        {
            // Column 2's sign is shown only when a left operand exists. For left [4] and right [1,
            // 3] the result is "4 < 1 + 3" when the state is 1.
            if (leftValue.Count != 0)
            {
                list_tipsObj[2][0].SetActive(true);
            }
            else
            {
                list_tipsObj[2][0].SetActive(false);
            }
            list_tipsObj[2][1].SetActive(true);
            list_tipText[2][1].text = rightValue[0].ToString();
            if (rightValue.Count == 1)
            {
                list_tipsObj[3][0].SetActive(false);
                list_tipsObj[3][1].SetActive(false);
            }
            else if(rightValue.Count == 2)
            {
                list_tipsObj[3][0].SetActive(true);
                list_tipsObj[3][1].SetActive(true);
                list_tipText[3][1].text = rightValue[1].ToString();
            }
            else if(rightValue.Count == 3 && leftValue.Count < 2)
            {
                // With three right numbers, the sign moves to column 1 and the right values fill
                // columns 1 to 3. For left [9] and right [2, 3, 4] with state 0, the row reads "9
                // = 2 + 3 + 4".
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
                list_tipText[1][1].text = rightValue[0].ToString();
                list_tipText[2][1].text = rightValue[1].ToString();
                list_tipText[3][1].text = rightValue[2].ToString();
            }
            else if(rightValue.Count >= 3)
            {
                // This path is reached when the left side has two numbers and the right side
                // three, or when the right side has four or more.
                MaskState(true);
                dragPrefab.RestPosByLuaCall();
                GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1f, 1f);
                _leftwrongTip.DOFade(1, .25f).SetLoops(4, LoopType.Yoyo).OnComplete(() => { MaskState(false); });
                return;
            }
        }
        else if(leftValue.Count == 3 && rightValue.Count == 1)
        {
            // With left [2, 3, 4] and right [9], column 3 carries the sign and right[0], giving "2
            // + 3 + 4 = 9".
            list_tipsObj[3][0].SetActive(true);
            list_tipsObj[3][1].SetActive(true);
            list_tipText[3][1].text = rightValue[0].ToString();
        }
        else if(leftValue.Count == 3)
        {
            // The left side already uses three columns, so a second right-side number does not fit
            // and the placement is rejected.
            MaskState(true);
            dragPrefab.RestPosByLuaCall();
            GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1f, 1f);
            _leftwrongTip.DOFade(1, .25f).SetLoops(4, LoopType.Yoyo).OnComplete(() => { MaskState(false); });
            return;
        }
    }

    /// <summary>
    /// Sends every drag piece known to the AtWillDragManager back to its reset position while the
    /// mask is enabled.
    /// </summary>
    public void RestPos()
    {
        MaskState(true);
        for (int i = 0; i < _atwillDragMgr.List_atWillDragPrefab.Count; i++)
        {
            _atwillDragMgr.List_atWillDragPrefab[i].RestPosByLuaCall();
        }
        // The mask is disabled after 0.5 s, and the delay ignores Time.timeScale because of the
        // true argument.
        DOVirtual.DelayedCall(.5f, () => { MaskState(false); }, true);
    }

    /// <summary>
    /// The mask is enabled around resets and wrong-tip animations and disabled when they end.
    /// </summary>
    void MaskState(bool isShow)
    {
        _imageMask.enabled = isShow;
    }

    #region 动态绑定到lua脚本中
    /// <summary>
    /// Both methods in this region only disable the mask.
    /// </summary>
    private void dxm()
    {
        MaskState(false);
    }

    private void dxn()
    {
        MaskState(false);
    }
    #endregion
    #endregion
}
