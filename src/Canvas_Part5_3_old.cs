/*
 * Runs a number-writing exercise through a WriteNumberCtrl whose children are the numbers. Each
 * finished number is made unclickable and dimmed, and then the next child, or the first after the
 * last, is shown at full alpha. Each finished pass over all numbers counts one repetition. On the
 * fifth, the level ends as a win; before that, the list is reset and the number panel briefly
 * slides across while the writing group is hidden.
 */
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using DG.Tweening;

public class Canvas_Part5_3_old : BasePart<Canvas_Part5_3_old>
{
    //书写数字管理器
    private WriteNumberCtrl _writeNumberCtrl;
    private const string _str_writeNumberCtrl = "DrawLineGroup/Number/ParentObj";

    //数字选择面板
    private Transform _Trans_NumberPanel;
    private const string _str_Trans_NumberPanel = "UIpanel/NumberPanel";

    //重复次数
    private int _timesOfRepetition;
    protected override void Awake()
    {
        base.Awake();
        _writeNumberCtrl = transform.Find(_str_writeNumberCtrl).GetComponent<WriteNumberCtrl>();
        _Trans_NumberPanel = transform.Find(_str_Trans_NumberPanel);
    }


    private void Start()
    {
        // Plain assignment replaces any handler already stored in these callbacks rather than
        // adding to it.
        _writeNumberCtrl.CallBack_CompleteOneNum = CompleteOneNumber;
        _writeNumberCtrl.CallBack_CompleteWriteNums = CompleteAllNumbers;
    }

    /// <summary>
    /// 完成一个数字
    /// </summary>
    /// <param name="index"></param>
    private void CompleteOneNumber(int index)
    {
        _writeNumberCtrl.transform.GetChild(index).GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        _writeNumberCtrl.transform.GetChild(index).GetComponent<CanvasGroup>().DOFade(0.3f, 0.5f).OnComplete(() =>
        {
            if (index + 1 < _writeNumberCtrl.transform.childCount)
            {
                // A fade with duration 0 sets the next number's alpha to 1 right away.
                _writeNumberCtrl.transform.GetChild(index + 1).GetComponent<CanvasGroup>().DOFade(1, 0f);
            }
            else
            {
                _writeNumberCtrl.transform.GetChild(0).GetComponent<CanvasGroup>().DOFade(1, 0.5f);
            }
        });
    }

    /// <summary>
    /// 完成所有数字
    /// </summary>
    private void CompleteAllNumbers()
    {
        _timesOfRepetition++;
        // Trace: calls 1 to 4 reset and replay the list, and the fifth call ends the level.
        if (_timesOfRepetition >= 5)
        {
            LevelManager.Instance.GameOver(true, 0);
        }
        else
        {

            _writeNumberCtrl.RestListNumber(0);
            _writeNumberCtrl.gameObject.SetActive(false);
            _Trans_NumberPanel.gameObject.SetActive(true);
            // The panel slides to local x = -0.5 * Screen.width over 0.75s, and only after that is
            // the writing group shown again.
            _Trans_NumberPanel.DOLocalMoveX(-0.5f * Screen.width, 0.75f).SetEase(Ease.Linear).OnComplete(() =>
            {
                _writeNumberCtrl.gameObject.SetActive(true);
                _Trans_NumberPanel.gameObject.SetActive(false);
                // The zero-length tween puts the panel straight back at local x = +0.5 *
                // Screen.width, ready for the next slide.
                _Trans_NumberPanel.DOLocalMoveX(0.5f * Screen.width, 0f);
            });

        }

    }
}
