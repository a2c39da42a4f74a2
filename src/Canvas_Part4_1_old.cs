/*
 * Drives a two-pass number-writing stage through a WriteNumberCtrl found at a fixed child path.
 * Each finished number has raycastTarget switched on, and the next number has it switched off. On
 * the first pass a finished number fades to 0.3 alpha and stays visible. On the second pass it
 * fades out and is deactivated while the next one fades in. When all numbers are done the pass
 * counter rises: after the first pass the controller is reset and the first number restored, and
 * after the second the level ends as won.
 */
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using DG.Tweening;
using XLua;

// 数字类型
[Hotfix]
public class Canvas_Part4_1_old : BasePart<Canvas_Part4_1_old>
{
    private WriteNumberCtrl _writeNumberCtrl;
    private const string _str_writeNumberCtrl = "DrawLineGroup/Zero/ParentObj";
    /// <summary>
    /// Completed passes: 0 while the first pass is written, 1 during the second.
    /// </summary>
    private int _timesOfRepetition;

    protected override void Awake()
    {
        base.Awake();
        _writeNumberCtrl = transform.Find(_str_writeNumberCtrl).GetComponent<WriteNumberCtrl>();
    }

    void Start()
    {
        _writeNumberCtrl.CallBack_CompleteOneNum = CompleteOneNumber;
        _writeNumberCtrl.CallBack_CompleteWriteNums = CompleteAllNumbers;
    }

    /// <summary>
    /// 完成每个数字回调
    /// </summary>
    private void CompleteOneNumber(int index)
    {
        _writeNumberCtrl.transform.GetChild(index).GetComponent<UnityEngine.UI.Image>().raycastTarget = true;

        // Second pass: the number vanishes, and the next one fades in only once the fade-out is
        // done.
        if (_timesOfRepetition >= 1)// 绘制次数超过一次，变为普通图片
        {
            _writeNumberCtrl.transform.GetChild(index).GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(() =>
            {
                _writeNumberCtrl.transform.GetChild(index).gameObject.SetActive(false);
                if (index + 1 < _writeNumberCtrl.transform.childCount)
                {
                    _writeNumberCtrl.transform.GetChild(index + 1).GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
                    _writeNumberCtrl.transform.GetChild(index + 1).GetComponent<CanvasGroup>().DOFade(1, 0.5f);
                }
            });
        }
        else
        {
            // First pass: the number is only dimmed. After the last child, for example index 2 of
            // 3 children, child 0 fades back to full alpha to open the second pass.
            _writeNumberCtrl.transform.GetChild(index).GetComponent<CanvasGroup>().DOFade(0.3f, 0.5f).OnComplete(() =>
            {
                if (index + 1 < _writeNumberCtrl.transform.childCount)
                {
                    _writeNumberCtrl.transform.GetChild(index + 1).GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
                }
                else
                {
                    _writeNumberCtrl.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
                    _writeNumberCtrl.transform.GetChild(0).GetComponent<CanvasGroup>().DOFade(1, 0.5f);
                }
            });
        }

    }

    /// <summary>
    /// 完成所有数字回调
    /// </summary>
    private void CompleteAllNumbers()
    {
        _timesOfRepetition++;

        // The first call raises the counter to 1 and restarts; the second raises it to 2 and ends
        // the level.
        if (_timesOfRepetition >= 2)
        {
            LevelManager.Instance.GameOver(true, 0f);
        }
        else
        {
            // The controller is told index 0, and the first child is made visible at full alpha
            // again.
            _writeNumberCtrl.RestListNumber(0);
            for (int i = 0; i < _writeNumberCtrl.transform.childCount; i++)
            {
                _writeNumberCtrl.transform.GetChild(0).gameObject.SetActive(true);
                _writeNumberCtrl.transform.GetChild(0).GetComponent<CanvasGroup>().alpha = 1;
                _writeNumberCtrl.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
            }
        }
    }

}
