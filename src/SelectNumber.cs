/*
 * Pairs each WaitingRoom button with a Target_Number child and shows those targets one at a time,
 * starting with child 0. A click on a button whose target is shown flies the button into the
 * target's slot. It then hides that target, shows the next one and raises
 * CallBack_CompleteMoveNumber, and the level ends after the last target. A click on a button whose
 * target is hidden flashes its outline red instead.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.UI;

#endregion

/// <summary>
/// Per-button record built in SelectNumber.Start that links a WaitingRoom button to its target
/// slot; isComplete is set once the button has landed there.
/// </summary>
public class OnNumBtnInfo
{
    #region Field Declarations

    public Button _btn_This;

    public Outline _self_Outline;

    public int _indexOfTarget;

    public int _indexOfSelf;

    public RectTransform _target_RectTrans;

    public RectTransform _selfParent_RectTrans;

    public RectTransform _self_RectTrans;

    public bool isComplete;

    #endregion Field Declarations

    #region Methods

    #endregion Methods
}

public class SelectNumber : MonoBehaviour
{
    #region Properties

    #endregion Properties

    #region Field Declarations

    private Transform _Trans_WaitingRoom;

    private const string _str_Trans_WaitingRoom = "WaitingRoom";

    private Transform _Trans_TargetNumber;

    private const string _str_Trans_TargetNumber = "Target_Number";

    public List<SelectNumberInfo> list_SelectNumber;

    [HideInInspector]
    public List<OnNumBtnInfo> list_onNumBtnInfo = new List<OnNumBtnInfo>();

    #region Nested Types

    [Serializable]
    public class SelectNumberInfo
    {
        #region Field Declarations

        [Tooltip("对应Target_Number下哪个子物体")]
        public int indexOfTargetNumber; // 对应Target_Number下哪个子物体
        #endregion Field Declarations

        #region Methods

        #endregion Methods
    }

    #endregion Nested Types

    /// <summary>
    /// Invoked after each button lands and AnimAfterComplete has run; it is skipped when nothing is
    /// subscribed.
    /// </summary>
    public Action CallBack_CompleteMoveNumber;

    #endregion Field Declarations

    #region Methods

    private void Awake()
    {
        _Trans_TargetNumber = transform.Find(_str_Trans_TargetNumber);

        _Trans_WaitingRoom = transform.Find(_str_Trans_WaitingRoom);
    }

    private void Start()
    {
        // WaitingRoom needs at least as many children as list_SelectNumber has entries. Only the
        // first list.Count children of Target_Number are toggled, and child 0 is left active.
        for (var i = 0; i < list_SelectNumber.Count; i++)
        {
            if (i == 0)
            {
                _Trans_TargetNumber.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                _Trans_TargetNumber.GetChild(i).gameObject.SetActive(false);
            }

            var indexSelf = i;

            // A new record is created on each pass, so each button's listener captures its own
            // record.
            var onNumberBtnInfo = new OnNumBtnInfo();

            var btn = _Trans_WaitingRoom.GetChild(i).GetChild(0).GetComponent<Button>();

            onNumberBtnInfo._btn_This = btn;

            onNumberBtnInfo._self_Outline = _Trans_WaitingRoom.GetChild(i).GetChild(0).GetComponent<Outline>();

            var indexTargetNumber = list_SelectNumber[i].indexOfTargetNumber;

            onNumberBtnInfo._indexOfTarget = indexTargetNumber;

            onNumberBtnInfo._indexOfSelf = indexSelf;

            onNumberBtnInfo._target_RectTrans = _Trans_TargetNumber.GetChild(indexTargetNumber).GetChild(1) as RectTransform;

            onNumberBtnInfo._selfParent_RectTrans = _Trans_WaitingRoom.GetChild(i) as RectTransform;

            onNumberBtnInfo._self_RectTrans = _Trans_WaitingRoom.GetChild(i).GetChild(0) as RectTransform;

            list_onNumBtnInfo.Add(onNumberBtnInfo);

            btn.onClick.AddListener(() =>
            {
                OnBtnClick(onNumberBtnInfo);
            });
        }
    }

    private void OnBtnClick(OnNumBtnInfo onNumBtnInfo)
    {
        // The check is on the Target_Number child that holds the target rect, so only the
        // currently shown number accepts its button.
        if (onNumBtnInfo._target_RectTrans.parent.gameObject.activeSelf)
        {
            // Finishing any running tween first and then disabling the button keeps a repeat click
            // from starting a second move.
            onNumBtnInfo._self_RectTrans.DOComplete();

            onNumBtnInfo._btn_This.interactable = false;

            // The button takes the target's size before flying, then is reparented into the target
            // and zeroed so it stays aligned there.
            onNumBtnInfo._self_RectTrans.sizeDelta = new Vector2(onNumBtnInfo._target_RectTrans.rect.width, onNumBtnInfo._target_RectTrans.rect.height);

            onNumBtnInfo._self_RectTrans.DOMove(onNumBtnInfo._target_RectTrans.position, .5f)
                .OnComplete(() =>
                {
                    onNumBtnInfo._self_RectTrans.SetParent(onNumBtnInfo._target_RectTrans);

                    onNumBtnInfo._self_RectTrans.localPosition = Vector3.zero;

                    onNumBtnInfo._self_RectTrans.localScale = Vector3.one;

                    onNumBtnInfo.isComplete = true;

                    AnimAfterComplete(onNumBtnInfo._indexOfTarget);

                    if (CallBack_CompleteMoveNumber != null)
                    {
                        CallBack_CompleteMoveNumber();
                    }
                });
        }
        else
        {
            // DOComplete ends a previous flash so a quick repeat click starts from the normal
            // colour; two yoyo loops turn the outline red and back over 0.5s.
            onNumBtnInfo._self_Outline.DOComplete();

            onNumBtnInfo._self_Outline.DOColor(new Color32(255, 0, 0, 255), .25f).SetLoops(2, LoopType.Yoyo);
        }
    }

    /// <summary>
    /// Advances by Target_Number index, not list order. With three children, finishing 1 hides it
    /// and shows 2, and finishing 2 calls GameOver.
    /// </summary>
    private void AnimAfterComplete(int index)
    {
        _Trans_TargetNumber.GetChild(index).gameObject.SetActive(false);

        if (index < _Trans_TargetNumber.childCount - 1)
        {
            _Trans_TargetNumber.GetChild(index + 1).gameObject.SetActive(true);
        }
        else
        {
            Debug.Log("点完所有的数字");

            Singleton<LevelManager>.Instance.GameOver();
        }
    }

    #endregion Methods
}
