/*
 * Turns the number-writing controller's progress into visible steps: as each number is finished,
 * its child under the controller fades out and the next sibling fades in. Finishing every number
 * calls OnSendRight(true, true) and then ends the level as a win through LevelManager.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Canvas_Part2_2 : BasePart<Canvas_Part2_2>
{
    WriteNumberCtrl _writeNumberCtrl;

    const string _str_writeNumberCtrl = "DrawLineGroup/WriteArea/ParentObj";

    protected override void Awake()
    {
        base.Awake();

        // The path is relative to this object. If the child or its WriteNumberCtrl is missing, the
        // Start wiring fails with a null reference.
        _writeNumberCtrl = transform.Find(_str_writeNumberCtrl).GetComponent<WriteNumberCtrl>();
    }


    void Start()
    {
        // This is assigned in Start rather than Awake, so the controller reference found in Awake
        // already exists.
        _writeNumberCtrl.CallBack_CompleteWriteNums = CompleteAllNumbers;
        _writeNumberCtrl.CallBack_CompleteOneNum = CompleteOneNumber;
    }


    void CompleteAllNumbers()
    {
        OnSendRight(true, true);
        LevelManager.Instance.GameOver(true);
    }

    void CompleteOneNumber(int index)
    {
        // The fade-out takes 0.5 s. Hiding the child and revealing the next one both wait for
        // OnComplete, so the two numbers never show at the same time.
        _writeNumberCtrl.transform.GetChild(index).GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(() =>
        {
            _writeNumberCtrl.transform.GetChild(index).gameObject.SetActive(false);
            // For example, with three children, finishing index 2 gives 3 < 3, which is false, so
            // nothing further is shown.
            if (index+1 < _writeNumberCtrl.transform.childCount)
            {
                _writeNumberCtrl.transform.GetChild(index + 1).gameObject.SetActive(true);
                _writeNumberCtrl.transform.GetChild(index + 1).GetComponent<CanvasGroup>().DOFade(1, 0.5f);
            }
        });
    }
}
