/*
 * Waits for the menu's submit callback and asks the abacus bead manager whether the answer is
 * complete. On a correct submit it turns each child image under the tips node green, one after
 * another, by chaining tweens. It then slides the door to the window's local position and ends the
 * level as a win. On a wrong submit it flashes the window outline red and then snaps it to
 * half-transparent white. The submit handler relies on the references cached in Init.
 */
using DG.Tweening;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_Part5_2_old : BasePart<Canvas_Part5_2_old>
{
    //提示板列表
    private Transform _Trans_ImageTips;
    private const string _str_Trans_ImageTips = "UI_ThisScene/LightTips";

    //门Trans
    private RectTransform _RectTrans_ImageDoor;
    private const string _str_RectTrans_ImageDoor = "UI_ThisScene/ImageDoor";

    //窗户Trans
    private Transform _Trans_ImageWindow;
    private const string _str_Image_ImageWindow = "UI_ThisScene/ImageWindow";

    //算盘拨珠管理
    private MathsBeadManager _mathsBeadManager;
    private const string _str_mathsBeadManager = "SuanPanGroup/SuanPanManager";

    //窗户描边框
    private Outline _outLine_Window;

    //判断是否已经完成
    private bool _isComplete;

    public override void Init() {
        _Trans_ImageTips = transform.Find(_str_Trans_ImageTips);

        _RectTrans_ImageDoor = transform.Find(_str_RectTrans_ImageDoor) as RectTransform;

        _Trans_ImageWindow = transform.Find(_str_Image_ImageWindow);

        _mathsBeadManager = transform.Find(_str_mathsBeadManager).GetComponent<MathsBeadManager>();

        _outLine_Window = _Trans_ImageWindow.GetComponent<Outline>();
    }

    protected override void Start() {
        // The handler is removed again in OnDestroy, so a destroyed canvas is not left on the
        // menu's submit event.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += CheckIsComplete;
    }



    private void OnDestroy() {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= CheckIsComplete;
    }



    /// <summary>
    /// 检查是否完成
    /// </summary>
    private void CheckIsComplete() {
        // Once a correct submit has started the tip chain, later submits are ignored so GameOver runs only once.
        if (_isComplete)
            return;
        // The bead manager's IsComplete flag decides between the green tip chain and the red
        // outline flash.
        if (_mathsBeadManager.IsComplete) {
            Debug.Log("完成当前");
            _isComplete = true;
            SuccessOneTask(0);
        }
        else {
            FailOnTask();
        }
    }


    /// <summary>
    /// Recursive step of the tip chain, where index is the next tip child to colour. For example,
    /// with 3 tips, calls 0, 1 and 2 each colour one tip and call 3 moves the door. With no tips at
    /// all, the door moves on the first call.
    /// </summary>
    private void SuccessOneTask(int index) {
        if (index >= _Trans_ImageTips.childCount) {
            // _isComplete is already set when the tip chain starts, so a submit during the chain
            // starts no second chain.
            _RectTrans_ImageDoor.DOLocalMove(_Trans_ImageWindow.localPosition, 0.5f).OnComplete(() => {
                Debug.Log("完成所有关卡~~~part_5_2");
                _isComplete = true;
                LevelManager.Instance.GameOver(true, 0);
            });
        }
        else {
            // Each tip fades to opaque green over 0.35s, and only its completion callback advances
            // to the next index, so tips light strictly in order.
            _Trans_ImageTips.GetChild(index).GetComponent<Image>().DOColor(new Color32(0, 255, 0, 255), 0.35f).OnComplete(() => {
                SuccessOneTask(index + 1);
            });
        }
    }

    private void FailOnTask() {
        // The outline goes red over 0.25s and then jumps to white at alpha 128 instead of tweening
        // back.
        _outLine_Window.DOColor(new Color32(255, 0, 0, 255), 0.25f).OnComplete(() => {
            _outLine_Window.effectColor = new Color32(255, 255, 255, 128);
        });
    }
}
