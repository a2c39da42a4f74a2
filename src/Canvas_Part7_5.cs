/*
 * Ends a single-choice question panel: when its SelectManager reports a correct choice, it either
 * hands over to the next panel or ends the level, and it shows the help guide on request.
 * Callbacks are hooked only while the panel is enabled, and Awake fills _nowSelectManager before
 * OnEnable subscribes to it.
 */
using DG.Tweening;
using GameFramework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Canvas_Part7_5 : BasePart<Canvas_Part7_5>
{
    private Transform _trans_SelectGroup;
    private const string _str_SelectGroup = "SelectGroup";

    private Transform _trans_GuidePanel;
    private const string _str_GuidePanel = "SelectGroup/GuidePanel";

    private SelectManager _nowSelectManager;

    public Canvas_Part7_5 nextGamePanel;

//=============================================

    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        _nowSelectManager.CallBack_SelectRight += SelectRight;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += GuideClick;
    }

    private void InitInfo()
    {
        _trans_SelectGroup = transform.Find(_str_SelectGroup);
        _trans_GuidePanel = transform.Find(_str_GuidePanel);
        // The SelectManager is always taken from the first child of SelectGroup.
        _nowSelectManager = _trans_SelectGroup.GetChild(0).GetComponent<SelectManager>();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        _nowSelectManager.CallBack_SelectRight -= SelectRight;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= GuideClick;
    }

    private void SelectRight()
    {
        // With a next panel set, the result is sent with false as its first flag and the swap to
        // the next panel waits for the menu's GameOver callback; without one, the result is sent
        // with true and the level ends.
        if (nextGamePanel != null)
        {
            OnSendRight(false, true);
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.GameOver(() =>
            {
                nextGamePanel.gameObject.SetActive(true);
                gameObject.SetActive(false);
            });
            return;
        }

        OnSendRight(true, true);
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>.Instance
            .GameOver(true);
    }

    private void GuideClick(Transform finger, bool isFirst)
    {
        // Moves the guide between the guide panel's first two children, passing 2 as the last
        // argument.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(_trans_GuidePanel.GetChild(0),
            _trans_GuidePanel.GetChild(1), isFirst, 2);
    }
}
