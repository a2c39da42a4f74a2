/*
 * Connects a ToggleClickSelect child to the level flow. Awake finds it, Start routes its
 * completion callbacks here, and each help request from UIMenuControl is passed on to its guide
 * handling. Finishing one item reports OnSendRight(false, true). Finishing all reports
 * OnSendRight(true, true) and then ends the level through LevelManager.
 */
using GameFramework;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;
using GameFramework.GameObjects;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Canvas_Part3_1 : BasePart<Canvas_Part3_1>
{
    private ToggleClickSelect _toggleSelect;
    private const string _str_ToggleSelect = "ToggleSelect";
    private LineRenderer _LineRenderer;
    private Transform trans;

    protected override void Awake()
    {
        base.Awake();
        // Runs in Awake so _toggleSelect is already set when Start assigns its callbacks.
        InitInfo();
    }

    protected override void Start()
    {
        trans = SingleFrameworkWithPrefab<UIMenuControl>.Instance.Trans_GuideFinger;
        _toggleSelect.CallBack_CompleteAll = CompleteAll;
        _toggleSelect.CallBack_CompleteOne = CompleteOne;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Subscribing in OnEnable and removing the handler in OnDisable means a disabled part gets
        // no help requests, and re-enabling it does not add a second handler.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnClickGuide;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnClickGuide;
    }

    private void InitInfo()
    {
        _toggleSelect = transform.Find(_str_ToggleSelect).GetComponent<ToggleClickSelect>();
    }

    private void CompleteAll()
    {
        OnSendRight(true, true);
        LevelManager.Instance.GameOver(true, 0f);
    }

    private void CompleteOne()
    {
        OnSendRight(false, true);
    }

    /// <summary>
    /// The help target and first-time flag are passed on unchanged.
    /// </summary>
    private void OnClickGuide(Transform trans, bool isFirst)
    {
        _toggleSelect.OnGuideClick(trans, isFirst);
    }
}
