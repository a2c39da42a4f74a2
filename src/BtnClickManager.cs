/*
 * Checks whether the player pressed a group of buttons in the expected order and reports the
 * result through callbacks. Awake parses the expected sequence from strNeedIndex and sets up every
 * child of BtnGroup as a BtnClickForPath linked back to this manager. Pressed buttons gather in
 * list_pressBtn. CheckComplete compares them with the expected sequence and fires
 * CallBack_Complete or CallBack_Wrong with the failing position. RestInfo then trims the pressed
 * list back to that position. The component also plays an optional hint sequence at start and a
 * finger animation when the shared menu's help callback fires.
 */
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GameFramework;
using DG.Tweening;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;

public class BtnClickManager : MonoBehaviour
{
    //按钮顺序的下标定义形式        0      1.    2.      3.     4
    //用于判断按照按钮的顺序是否亲对  不同种类体积变化  发酵相关  烘焙相关  调料相关  成品相关
    [Tooltip("需要的按钮的下标")]
    public string strNeedIndex;

    [Tooltip("展示前面3个")]
    public bool isShowHint = false;

    private int[] intIndex;

    Transform _trans_BtnGroup;
    const string _str_trans_BtnGroup = "BtnGroup";


    Transform _trans_Finger;
    const string _str_trans_Finger = "FingerTar";


    /// <summary>
    /// Every child of BtnGroup, in child order, so a child's position here is the number used by
    /// FirstGuide.
    /// </summary>
    List<BtnClickForPath> list_allBtn = new List<BtnClickForPath>();

    /// <summary>
    /// The buttons pressed so far, in press order. CheckComplete compares entry i with intIndex[i],
    /// and RestInfo removes entries from the failing position onward.
    /// </summary>
    List<BtnClickForPath> list_pressBtn = new List<BtnClickForPath>();

    public List<BtnClickForPath> List_pressBtn
    {
        get
        {
            return list_pressBtn;
        }
        set
        {
            list_pressBtn = value;
        }
    }

    BtnClickForPath _nowBtn;

    public BtnClickForPath NowBtn
    {
        get
        {
            return _nowBtn;
        }

        set
        {
            _nowBtn = value;
        }
    }

    #region CallBack

    public System.Action CallBack_Complete;

    public System.Action<int> CallBack_Wrong;

    public System.Action CallBack_FirstGuideComplete;

    #endregion

    private void Awake()
    {
        InitInfo();
    }
    void Start()
    {
        FirstGuide();

        // This subscription is undone in OnDestroy, so the shared menu does not keep calling
        // OnGuideClick on a destroyed object.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;

    }

    private void OnDestroy()
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;
    }

    void Update()
    {
        // Once at least one button has been pressed, this checks the menu's IsCanSubmitGuide flag
        // every frame and asks it to play its submit-button guide.
        if (list_pressBtn.Count != 0)
        {
            if (SingleFrameworkWithPrefab<UIMenuControl>.Instance.IsCanSubmitGuide)
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
            }
        }
    }

    void InitInfo()
    {
        _trans_BtnGroup = transform.Find(_str_trans_BtnGroup);
        _trans_Finger = transform.Find(_str_trans_Finger);


        if (strNeedIndex != null)
        {
            string[] strs = strNeedIndex.Split('_');
            intIndex = new int[strs.Length];
            for (int i = 0; i < strs.Length; i++)
            {
                // int.Parse throws on any entry that is not a whole number, including an empty
                // entry from a doubled or trailing underscore.
                intIndex[i] = int.Parse(strs[i]);
            }
        }

        for (int i = 0; i < _trans_BtnGroup.childCount; i++)
        {
            var btnComponent = _trans_BtnGroup.GetChild(i).GetComponent<BtnClickForPath>();
            // Children that lack the component get one added, so every child of BtnGroup takes
            // part.
            if (btnComponent == null) btnComponent = _trans_BtnGroup.GetChild(i).gameObject.AddComponent<BtnClickForPath>();
            btnComponent.InitInfo(this);
            list_allBtn.Add(btnComponent);
        }
    }

    public void CheckComplete()
    {
        int indexWrong = -1;
        int _count;
        // Only the shorter of the two sequences is compared. When fewer buttons were pressed than
        // needed, the last pressed position is the default failing index.
        if (intIndex.Length <= list_pressBtn.Count)
        {
            _count = intIndex.Length;
        }
        else
        {
            _count = list_pressBtn.Count;
            indexWrong = _count - 1;
        }
        int num = 0;
        for (int i = 0; i < _count; i++)
        {
            int a = i;

            if (intIndex[a] == list_pressBtn[a].Index)
            {
                num++;
            }
            else
            {
                indexWrong = a;
                break;
            }
        }


        // Example with expected {0,2,1}. Pressing {0,2,1} gives SelectRight. Pressing {0,2,1,3}
        // matches all three but has an extra press, so the result is SelectWrong(3). Pressing
        // {0,1} stops at position 1, so the result is SelectWrong(1).
        if (num == intIndex.Length)
        {
            if (intIndex.Length == list_pressBtn.Count)
            {
                Debug.Log(intIndex.Length + "   xx xx     ");
                SelectRight();
            }
            else
            {
                Debug.Log("Wrong_Index::" + intIndex.Length);
                SelectWrong(intIndex.Length);
                return;
            }
        }
        else
        {
            // The pressed prefix is correct but incomplete. For example, {0,2} against {0,2,1}
            // gives SelectWrong(2). With nothing pressed this branch is skipped, and indexWrong
            // stays -1.
            if ((num == list_pressBtn.Count) && (list_pressBtn.Count != 0))
            {
                SelectWrong(list_pressBtn.Count);
                return;
            }
            Debug.Log("Wrong_Index::" + indexWrong + "           zzz");
            SelectWrong(indexWrong);
            return;
        }


    }

    void SelectRight()
    {
        Debug.Log("正确");
        if (CallBack_Complete != null)
        {
            CallBack_Complete();
        }

    }

    void SelectWrong(int indexwrong)
    {
        Debug.Log("Wrong..." + indexwrong);
        if (CallBack_Wrong != null)
        {
            CallBack_Wrong(indexwrong);
        }

    }

    public void RestInfo(int indexWrong)
    {
        Debug.Log(indexWrong);
        if (indexWrong == -2)                //下一步判定的时候正确显示Path移动到这里
        {
            return;
        }

        // Walks backwards so that RemoveAt does not shift entries not yet visited. Example: with
        // four presses and indexWrong 2, entries 3 and 2 are reset and removed, and entries 0 and
        // 1 remain.
        for (int i = list_pressBtn.Count - 1; i >= indexWrong; i--)
        {
            int b = i;
            list_pressBtn[i].RestInfo();
            list_pressBtn.RemoveAt(b);
        }


        // Each remaining correct press has SetBtnInterToFalse called on it.
        for (int i = 0; i < indexWrong; i++)
        {
            list_pressBtn[i].SetBtnInterToFalse();
        }

        // NowBtn becomes the last correct press, or null when the list is empty.
        if (list_pressBtn.Count > 0)
        {
            _nowBtn = list_pressBtn[list_pressBtn.Count - 1];
        }
        else
        {
            _nowBtn = null;
        }
    }

    public void FirstGuide()
    {

        if (isShowHint)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, true, false);

            string[] strs = strNeedIndex.Split('_');

            Sequence seq = DOTween.Sequence();

            // Replays the first three expected buttons half a second apart with the UI masked, so
            // strNeedIndex needs at least three entries.
            for (int i = 0; i < 3; i++)
            {
                int index = i;
                seq.AppendCallback(() => { list_allBtn[int.Parse(strs[index])].ClickBtn(false); });
                seq.AppendInterval(0.5f);
            }

            seq.OnComplete(() =>
            {

                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);

                if (CallBack_FirstGuideComplete != null)
                {
                    CallBack_FirstGuideComplete();
                }
            });
        }
    }
    void OnGuideClick(Transform finger, bool isGuide)
    {
        if (isGuide)
        {
            return;
        }


        // With nothing pressed yet, the finger is moved to FingerTar's first child. It then moves
        // back and forth to FingerTar itself for four half-second yoyo loops before it is hidden
        // and the mask is lifted. After any press, the menu's submit guide plays instead.
        if (list_pressBtn.Count == 0)
        {

            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);


            SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(true, null, true);


            Sequence seq = DOTween.Sequence();

            seq.Append(finger.DOMove(_trans_Finger.GetChild(0).position, 0.7f));
            seq.Append(finger.DOMove(_trans_Finger.position, 0.5f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo));

            seq.OnComplete(() =>
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(false, null, true);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            });
        }
        else
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
        }
    }
}
