/*
 * Runs a row-matching puzzle: the player picks one toggle in each row under GameGroup, and a round
 * succeeds once every row has a pick at the same position within its row. Toggle listeners feed
 * OnToggleClick and OnToggleClose, which keep the pick list _toggleNow and the per-row CanvasGroup
 * slots in step. On success a coroutine draws lines between the picks, fades and hides them, then
 * raises the one-round or all-rounds callback. OnGuideClick moves a finger over the first
 * still-active column and can tick it.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToggleClickSelect : MonoBehaviour
{
    /// <summary>
    /// Rows that must each hold a pick; it sizes _CanvasGroups and is the pick count that ends a
    /// round, while rows are stored by their sibling position under GameGroup.
    /// </summary>
    public int rowCount;
    /// <summary>
    /// Rounds needed before CallBack_CompleteAll fires instead of CallBack_CompleteOne.
    /// </summary>
    public int successCount;
    /// <summary>
    /// Rounds finished so far; raised only after the fade delay in LineRendererAnim and never reset
    /// here.
    /// </summary>
    private int nowCompleteCount;

    private Transform _Trans_GameGroup;
    private const string _str_Trans_GameGroup = "GameGroup";

    private LineRenderer _LineRenderer;
    private const string _str_LineRenderer = "GameObjPanel/LineRenderer";
    private LineRenderer _LineRenderer_2;
    private const string _str_LineRenderer_2 = "GameObjPanel/LineRenderer_2";

    /// <summary>
    /// One slot per row holding the CanvasGroup of that row's current pick, or null when the row
    /// has none; the fade and RestInfo read every slot.
    /// </summary>
    private CanvasGroup[] _CanvasGroups;

    /// <summary>
    /// Current picks in click order; the check only compares the last two entries, which is enough
    /// because each kept pick already matched the one before it.
    /// </summary>
    private List<Toggle> _toggleNow = new List<Toggle>();

    public Action CallBack_CompleteAll;
    public Action CallBack_CompleteOne;

    /// <summary>
    /// The lookups in InitInfo must run first, because InitAddListener walks _Trans_GameGroup.
    /// </summary>
    void Awake()
    {
        InitInfo();
        InitAddListener();
    }

    private void InitInfo()
    {
        _CanvasGroups = new CanvasGroup[rowCount];
        _Trans_GameGroup = transform.Find(_str_Trans_GameGroup);
        _LineRenderer = transform.Find(_str_LineRenderer).GetComponent<LineRenderer>();
        _LineRenderer_2 = transform.Find(_str_LineRenderer_2).GetComponent<LineRenderer>();
    }

    private void InitAddListener()
    {
        for (int i = 0; i < _Trans_GameGroup.childCount; i++)
        {
            // Each child of GameGroup is a row and each of its children a toggle; the row index is
            // copied so every listener keeps its own row.
            int index_i = i;
            Transform group_i = _Trans_GameGroup.GetChild(i);
            for (int j = 0; j < group_i.childCount; j++)
            {
                Transform toggle_i = group_i.GetChild(j);
                Toggle _toggle = toggle_i.GetComponent<Toggle>();
                CanvasGroup canvasGroup = toggle_i.GetComponent<CanvasGroup>();
                // Child 2 of a toggle holds the error image flashed by ErrorOneTask; child 3 holds
                // the line anchors used in LineRendererAnim.
                Image errorImage = toggle_i.GetChild(2).GetComponent<Image>();
                _toggle.onValueChanged.AddListener((z) =>
                {
                    // The listener reads isOn rather than the event value; setting isOn from code,
                    // as here on a wrong pick or in OnGuideClick, also runs this path.
                    if (_toggle.isOn == false) OnToggleClose(_toggle, index_i);
                    else OnToggleClick(_toggle, canvasGroup, index_i, errorImage);
                });
            }
        }
    }

    private void OnToggleClose(Toggle toggle, int index)
    {
        // A toggle not in the list, such as one already replaced in its row, changes nothing.
        if (_toggleNow.Contains(toggle))
        {
            _toggleNow.Remove(toggle);
            _CanvasGroups[index] = null;
        }
    }

    private void OnToggleClick(Toggle toggle, CanvasGroup canvasGroup, int index, Image errorImage)
    {
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);

        if (_toggleNow.Contains(toggle) == false)
        {
            _toggleNow.Add(toggle);
            _CanvasGroups[index] = canvasGroup;
        }

        // Only with two or more picks is there anything to compare.
        if (_toggleNow.Count - 1 > 0)
        {
            //当前选中说有项的父级下标
            if (_toggleNow[_toggleNow.Count - 1].transform.parent.GetSiblingIndex() == _toggleNow[_toggleNow.Count - 2].transform.parent.GetSiblingIndex())
            {
                // A new pick in the same row as the previous pick replaces it, so a row never
                // counts twice.
                _toggleNow.Remove(_toggleNow[_toggleNow.Count - 2]);
            }
            // Picks in different rows must share a position; for example row 0 position 2 then row
            // 1 position 4 reports 5 against 3 as wrong.
            if (_toggleNow.Count > 1 && _toggleNow[_toggleNow.Count - 1].transform.GetSiblingIndex() != _toggleNow[_toggleNow.Count - 2].transform.GetSiblingIndex())
            {
                Singleton<LevelManager>.Instance.GetWrong("选择数字" + (_toggleNow[_toggleNow.Count - 1].transform.GetSiblingIndex() + 1),
                    (_toggleNow[_toggleNow.Count - 2].transform.GetSiblingIndex() + 1).ToString());
                ErrorOneTask(errorImage);
                // Turning the toggle off runs its listener, which removes it and clears its row
                // slot, so the wrong pick never counts toward rowCount.
                toggle.isOn = false;
                _toggleNow.Remove(toggle);
            }
        }

        // For example with rowCount 3, picks at position 1 in rows 0, 1 and 2 fill the list and
        // finish the round.
        if (_toggleNow.Count == rowCount)
        {
            SuccessOneTask();
        }
    }

    private void SuccessOneTask()
    {
        // The input mask stays on until the delayed call at the end of LineRendererAnim clears it.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        StartCoroutine(LineRendererAnim());
    }

    private IEnumerator LineRendererAnim()
    {
        Singleton<LevelManager>.Instance.IsPlaying = false;
        // Sorting by row puts the picks in top-to-bottom order whatever order they were clicked
        // in, so lines join neighbouring rows.
        _toggleNow.Sort((x, y) => { return x.transform.parent.GetSiblingIndex().CompareTo(y.transform.parent.GetSiblingIndex()); });

        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1]);

        _LineRenderer.gameObject.SetActive(true);

        for (int i = 0; i < _toggleNow.Count - 1; i++)
        {
            int index = i;
            // Child 3 of each toggle holds anchor points: lines end at its child 0, the first line
            // also starts there, and the later line starts at child 1.
            Transform toggle_i = _toggleNow[index].transform.GetChild(3);
            //上连第一个点位置
            if (index == 0)
            {
                _LineRenderer.positionCount = 2;
                _LineRenderer.SetPosition(0, toggle_i.GetChild(0).position);
                _LineRenderer.SetPosition(1, toggle_i.GetChild(0).position);

                Vector3 linePos = _LineRenderer.GetPosition(1);
                // Both ends start on the first pick and the end slides to the second pick over 0.8
                // s, so the line appears to grow.
                Tween tween = DOTween.To(() => linePos, r => linePos = r, _toggleNow[1].transform.GetChild(3).GetChild(0).position, 0.8f).SetEase(Ease.Linear).OnUpdate(() =>
                {
                    _LineRenderer.SetPosition(index + 1, linePos);
                });
                yield return tween.WaitForCompletion();      //动画补间结束
                continue;
            }
            // 直线两端
            {
                // Later steps use the second renderer, growing toward the pick at list position 2;
                // with three rows that is the only later step, from the second pick to the third.
                _LineRenderer_2.gameObject.SetActive(true);
                _LineRenderer_2.positionCount = 2;
                _LineRenderer_2.SetPosition(0, toggle_i.GetChild(1).position);
                _LineRenderer_2.SetPosition(1, toggle_i.GetChild(1).position);

                Vector3 linePos = _LineRenderer_2.GetPosition(1);
                Tween tween = DOTween.To(() => linePos, r => linePos = r, _toggleNow[2].transform.GetChild(3).GetChild(0).position, 0.8f).SetEase(Ease.Linear).OnUpdate(() =>
                {
                    _LineRenderer_2.SetPosition(1, linePos);
                });
                yield return tween.WaitForCompletion();      //动画补间结束
            }
        }

        // After a 0.7 s pause each row's pick fades over 0.5 s, which needs all rowCount slots
        // filled, as they are once the round completes.
        yield return new WaitForSeconds(0.7f);
        for (int i = 0; i < rowCount; i++)
        {
            _CanvasGroups[i].DOFade(0, 0.5f);
        }
        _LineRenderer.positionCount = 0;
        _LineRenderer_2.positionCount = 0;
        _LineRenderer.gameObject.SetActive(false);
        _LineRenderer_2.gameObject.SetActive(false);

        // The 0.51 s delay lets the 0.5 s fade finish before the picks are hidden and the round is
        // counted.
        DOVirtual.DelayedCall(0.51f, () =>
        {
            nowCompleteCount++;

            // RestInfo deactivates the faded picks, so the next round and OnGuideClick see only
            // the remaining toggles.
            RestInfo();
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            Singleton<LevelManager>.Instance.IsPlaying = true;
            if (nowCompleteCount >= successCount)
            {
                CompleteAll();
            }
            else
            {
                CallBack_CompleteOne?.Invoke();
            }
        });
    }

    private void RestInfo()
    {
        _toggleNow.Clear();
        for (int i = 0; i < rowCount; i++)
        {
            _CanvasGroups[i].gameObject.SetActive(false);
            _CanvasGroups[i] = null;
        }
    }

    private void ErrorOneTask(Image errorImage)
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
        // The parent of the error image is the toggle itself, which shakes for 1 s.
        errorImage.transform.parent.DOShakePosition(1f, new Vector3(10, 10, 0), 10, 90, false);
        // Four yoyo loops of 0.1 s flash the image to opaque white twice and end on its start
        // colour, lifting the mask after 0.4 s while the shake still runs.
        errorImage.DOColor(new Color32(255, 255, 255, 255), 0.1f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
        });
    }

    private void CompleteAll()
    {
        if (CallBack_CompleteAll != null)
        {
            CallBack_CompleteAll();
        }
    }

    /// <summary>
    /// Does nothing once all rounds are done; isFirst is also passed to the mask state.
    /// </summary>
    public void OnGuideClick(Transform transFinger, bool isFirst)
    {
        if (nowCompleteCount < successCount)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(true, null, true);
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, isFirst, false);
            Sequence seq = DOTween.Sequence();

            int index = -1;
            for (int i = 0; i < _Trans_GameGroup.childCount; i++)
            {
                // The column is the first active toggle in row 0, and the finger then visits that
                // same column in every row.
                if (i == 0)
                {
                    for (int j = 0; j < _Trans_GameGroup.GetChild(i).childCount; j++)
                    {
                        if (_Trans_GameGroup.GetChild(i).GetChild(j).gameObject.activeSelf)
                        {
                            index = j;
                            break;
                        }
                    }
                }
                // If row 0 has no active toggle, index stays -1 and no moves are added.
                if (index != -1)
                {
                    int indexI = i;
                    Transform toggle_i = _Trans_GameGroup.GetChild(indexI).GetChild(index);
                    // Appended moves run one after another, 0.8 s per row; with isFirst each
                    // arrival ticks the toggle, which runs the normal selection path.
                    seq.Append(transFinger.DOMove(toggle_i.position, 0.8f).OnComplete(() =>
                    {
                        if (isFirst)
                        {
                            Transform temp_TransToggle = _Trans_GameGroup.GetChild(indexI).GetChild(index);
                            Toggle temp_Toggle = temp_TransToggle.GetComponent<Toggle>();
                            temp_Toggle.isOn = true;
                        }
                    }));
                }
            }

            // Mask and finger are cleared only when the whole sequence has played.
            seq.OnComplete(() =>
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(false, null, true);
            });
        }
    }
}
