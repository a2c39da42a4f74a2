/*
 * Runs a two-step tutorial overlay. PlayerGuide pauses time, shows the guide canvas, the keke
 * spine and the finger, then runs one step. Step 1 lifts the player, the current question's cubes
 * and the answer's keyboard keys above other rendering. Step 2 moves a given button onto the guide
 * panel. CloseGuidePanel undoes the same step: it hides the overlay, puts moved transforms back at
 * their saved local positions, removes sorting groups, kills the voice-line tween and resumes
 * time. The step state kept in fields is read by the matching stop method, so both calls need the
 * same step number.
 */
using DG.Tweening;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using UnityEngine.Rendering;

[Hotfix]
public class NewPlayerGuide : MonoBehaviour
{
    public AudioClip[] guideClips;

    /// <summary>
    /// Guards Init so the child lookups and the Instance assignment run only once, even if Init is
    /// reached again.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// True from PlayerGuide until CloseGuidePanel or CompleteGuide clears it.
    /// </summary>
    public bool IsGuideing { get; private set; }

    private Transform _transGuideUI;
    private Transform _transGuidePanel;
    private SkeletonGraphic _SpineKeKe;
    private Transform _transFinger;
    private Transform _transTip_1;
    private Transform _transTip_2;

    /// <summary>
    /// Paths are resolved with transform.Find relative to this object in Init, so the hierarchy
    /// must contain each of them.
    /// </summary>
    private const string str_transGuideUI = "Canvas_GuideUI";
    private const string str_transGuidePanel = "Canvas_GuideUI/GuidePanel";
    private const string str_spineKeKe = "Canvas_GuideUI/KeKePanel/keke";
    private const string str_transFinger = "Canvas_GuideUI/finger";
    private const string str_transTip_1 = "Canvas_GuideUI/KeKePanel/Tip_1";
    private const string str_transTip_2 = "Canvas_GuideUI/KeKePanel/Tip_2";

    /// <summary>
    /// Delayed call that switches keke to idle when the voice clip ends; CloseGuidePanel kills it
    /// so it cannot fire after the guide closes.
    /// </summary>
    private Tween tweenr;

    /// <summary>
    /// Step1_listKeyCode and Step1_listKeyLocalPos are filled together, so index i in both refers
    /// to the same key; StopGuideStep_1 relies on this to put each key back.
    /// </summary>
    private List<Transform> Step1_listKeyCode;
    private List<Parkour_cubeItem> Step1_listLightItems;
    private List<Vector3> Step1_listKeyLocalPos;

    /// <summary>
    /// Local position of the step-2 button under its former parent, saved before reparenting and
    /// restored by StopGuideStep_2.
    /// </summary>
    private Vector3 skillBtnLocalPos;
    /// <summary>
    /// Set in Init; PlayerCtrl reaches the guide through it.
    /// </summary>
    public static NewPlayerGuide Instance { get; private set; }

    #region "---Function---"
    private void Awake()
    {
        if (!isInit) Init();
    }


    private void Init()
    {
        if (isInit)
            return;
        IsGuideing = false;

        _transGuideUI = transform.Find(str_transGuideUI);
        _transGuidePanel = transform.Find(str_transGuidePanel);
        _SpineKeKe = transform.Find(str_spineKeKe).GetComponent<SkeletonGraphic>();
        _transFinger = transform.Find(str_transFinger);
        _transTip_1 = transform.Find(str_transTip_1);
        _transTip_2 = transform.Find(str_transTip_2);



        Instance = this;

        isInit = true;
        // The overlay starts hidden and is shown only by PlayerGuide.
        _transGuideUI.gameObject.SetActive(false);
    }


    /// <summary>
    /// A _step other than 1 or 2 still pauses the game and shows the overlay, but runs no step.
    /// _transShow is used only by step 2 and must be the button to highlight.
    /// </summary>
    public void PlayerGuide(int _step, Transform _transShow = null)
    {
        Time.timeScale = 0;//让游戏暂停

        IsGuideing = true;
        SingleFramework<Parkour_UIManager>.Instance.OnBtnBackClick2();
        _SpineKeKe.gameObject.SetActive(true);
        _transFinger.gameObject.SetActive(true);

        _transGuideUI.gameObject.SetActive(true);

        switch (_step)
        {
            case 1:
                GuideStep_1();
                break;
            case 2:
                GuideStep_2(_transShow);
                break;

            default:
                break;
        }

    }


    private void GuideStep_1()
    {
        _transTip_1.gameObject.SetActive(true);
        _SpineKeKe.transform.position = _transTip_1.Find("kekePos").position;
        if (_SpineKeKe == null)
            _SpineKeKe = transform.Find(str_spineKeKe).GetComponent<SkeletonGraphic>();

        // Track 0 loops "talk2" while the clip plays. After the clip's length, the delayed call
        // switches to "1idle" only if keke is still active, then stops UI audio.
        _SpineKeKe.AnimationState.SetAnimation(0, "talk2", true);

        SingleFramework<AudioManager>.Instance.PlayAudio(guideClips[0], AudioUIType.basics, 1);

        tweenr = DOVirtual.DelayedCall(guideClips[0].length, delegate ()
        {
            if (_SpineKeKe.gameObject.activeSelf)
            {
                _SpineKeKe.AnimationState.SetAnimation(0, "1idle", true);
            }
            SingleFramework<AudioManager>.Instance.StopUIAudio();
        });



        //指引玩家头顶数字
        SortingGroup roleSortingGroup = ParkourGlobalData.nowPlayerCtrl.transform.GetComponent<SortingGroup>();
        // The player gets order 105 on the FX layer, above the cubes' 101, so it draws over them.
        if (roleSortingGroup == null)
            roleSortingGroup = ParkourGlobalData.nowPlayerCtrl.gameObject.AddComponent<SortingGroup>();
        roleSortingGroup.sortingLayerName = "FX";
        roleSortingGroup.sortingOrder = 105;
        roleSortingGroup.enabled = true;

        //指引上方的cube
        Step1_listLightItems = new List<Parkour_cubeItem>();
        var _minIndex = 0;
        var _maxIndex = 0;
        // The range is inclusive: with min 3 and max 5, cubes 3, 4 and 5 are highlighted.
        ParkourGlobalData.nowPlayerCtrl.GetNowQuestionBeginIndex(out _minIndex, out _maxIndex);
        for (var i = _minIndex; i <= _maxIndex; i++)
        {
            Step1_listLightItems.Add(ParkourGlobalData.nowPlayerCtrl.List_cubeItem[i]);
        }
        for (var i = 0; i < Step1_listLightItems.Count; i++)
        {
            SortingGroup cubeSortingGroup = Step1_listLightItems[i].transform.GetComponent<SortingGroup>();
            if (cubeSortingGroup == null)
                cubeSortingGroup = Step1_listLightItems[i].gameObject.AddComponent<SortingGroup>();
            cubeSortingGroup.sortingLayerName = "FX";
            cubeSortingGroup.sortingOrder = 101;
            cubeSortingGroup.enabled = true;
        }

        //指引键盘按键
        Step1_listKeyCode = new List<Transform>();
        Step1_listKeyLocalPos = new List<Vector3>();
        // Each answer string is looked up as a child name of the number keyboard. A missing key is
        // skipped, so both lists stay aligned but may be shorter than the answer.
        for (var i = 0; i < ParkourGlobalData.nowPlayerCtrl.NowQuestionInfo.list_strAns.Count; i++)
        {
            var _key = ParkourGlobalData.nowPlayerCtrl.NowQuestionInfo.list_strAns[i];
            var _trans = SingleFramework<Parkour_UIManager>.Instance.NumKeyBoardTrans.Find(_key);
            if (_trans == null)
                continue;
            // The local position is saved first because SetParent keeps the world position and
            // changes the local one.
            Step1_listKeyLocalPos.Add(_trans.localPosition);
            _trans.SetParent(_transGuidePanel);
            Step1_listKeyCode.Add(_trans);
        }

        // The finger points at the first key that was found.
        _transFinger.transform.position = Step1_listKeyCode[0].position;
    }

    private void GuideStep_2(Transform _trans)
    {
        _transTip_2.gameObject.SetActive(true);
        _SpineKeKe.transform.position = _transTip_2.Find("kekePos").position;

        if (_SpineKeKe == null)
            _SpineKeKe = transform.Find(str_spineKeKe).GetComponent<SkeletonGraphic>();

        _SpineKeKe.AnimationState.SetAnimation(0, "talk2", true);

        SingleFramework<AudioManager>.Instance.PlayAudio(guideClips[1], AudioUIType.basics, 1);

        tweenr = DOVirtual.DelayedCall(guideClips[1].length, delegate ()
        {
            if (_SpineKeKe.gameObject.activeSelf)
            {
                _SpineKeKe.AnimationState.SetAnimation(0, "1idle", true);
            }
            SingleFramework<AudioManager>.Instance.StopUIAudio();
        });



        skillBtnLocalPos = new Vector3();
        // Read before SetParent below, since reparenting changes the local position.
        skillBtnLocalPos = _trans.localPosition;


        _transFinger.transform.position = _trans.position;
        _trans.SetParent(_transGuidePanel);
    }


    /// <summary>
    /// Step 2 needs the same button that was passed to PlayerGuide so it can be put back.
    /// </summary>
    public void CloseGuidePanel(int _step, Transform _trans = null)
    {
        IsGuideing = false;

        _transFinger.gameObject.SetActive(false);
        _SpineKeKe.gameObject.SetActive(false);
        _transGuideUI.gameObject.SetActive(false);
        _transTip_1.gameObject.SetActive(false);
        _transTip_2.gameObject.SetActive(false);

        switch (_step)
        {
            case 1:
                StopGuideStep_1();
                break;
            case 2:
                StopGuideStep_2(_trans);
                break;

            default:
                break;
        }

        // Killing the tween stops a pending idle switch and audio stop from running after the
        // guide has closed.
        if (tweenr != null)
        {
            tweenr.Kill();
        }
        SingleFramework<AudioManager>.Instance.StopUIAudio();
        Time.timeScale = 1;
    }

    private void StopGuideStep_1()
    {
        // Removes whatever SortingGroup the player and the cubes now carry, whether step 1 added
        // it or it was already there.
        Destroy(ParkourGlobalData.nowPlayerCtrl.transform.GetComponent<SortingGroup>());
        for (var i = 0; i < Step1_listLightItems.Count; i++)
        {
            Destroy(Step1_listLightItems[i].transform.GetComponent<SortingGroup>());
        }

        var index = 0;
        for (var i = 0; i < Step1_listKeyCode.Count; i++)
        {
            Step1_listKeyCode[i].SetParent(SingleFramework<Parkour_UIManager>.Instance.NumKeyBoardTrans);
            // Each key is restored from the parallel list and its scale is reset to one.
            Step1_listKeyCode[i].localPosition = Step1_listKeyLocalPos[i];
            Step1_listKeyCode[i].localScale = Vector3.one;

            // The key's name is parsed as its sibling index to restore keyboard order. For
            // example, key "7" returns to index 7 if the keyboard has more than 7 children. A
            // non-numeric name makes TryParse yield 0.
            int.TryParse(Step1_listKeyCode[i].name, out index);
            if (index < SingleFramework<Parkour_UIManager>.Instance.NumKeyBoardTrans.childCount)
                Step1_listKeyCode[i].SetSiblingIndex(index);

        }

        // Guide progress is recorded as 2 after step 1, except in test mode.
        if (!SingleFramework<Parkour_SceneManager>.Instance.isTest)
            LC_PersistentData.Instance.Guide = 2;
    }


    private void StopGuideStep_2(Transform _trans)
    {
        if (!SingleFramework<Parkour_SceneManager>.Instance.isTest)
            LC_PersistentData.Instance.Guide = 10;
        // The button goes to Canvas_UI/SkillBtns under the UI manager, then gets its saved local
        // position back.
        Transform tranSkillBtns = SingleFramework<Parkour_UIManager>.Instance.transform.Find("Canvas_UI/SkillBtns");

        _trans.SetParent(tranSkillBtns);
        _trans.localPosition = skillBtnLocalPos;
        _trans.localScale = Vector3.one;
        // CompleteGuide also clears isNeedGuide and makes sure time runs again.
        CompleteGuide();
    }

    /// <summary>
    /// Public, so the guide can be ended without touching the overlay. Clearing isNeedGuide makes
    /// the scene stop asking for the guide.
    /// </summary>
    public void CompleteGuide()
    {
        IsGuideing = false;
        if (!SingleFramework<Parkour_SceneManager>.Instance.isTest)
            LC_PersistentData.Instance.Guide = 10;
        Time.timeScale = 1;
        SingleFramework<Parkour_SceneManager>.Instance.isNeedGuide = false;
    }

    #endregion
}
