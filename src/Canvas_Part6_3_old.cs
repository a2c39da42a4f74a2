/*
 * Reacts to a DragManager: each time one grid is filled, it reveals the matching mask and marker
 * objects for that grid index, and once every grid is filled it shows the final mask and ends the
 * level.
 */
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using UnityEngine;

public class Canvas_Part6_3_old : BasePart<Canvas_Part6_3_old>
{
    private DragManager _dragManager;
    private const string _str_dragManager = "Part_Drag";
    private Transform _trans_GridMask;
    private const string _str_trans_GridMask = "GridMask";

    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }

    private void Start()
    {
        // Subscribed in Start, which runs after Awake has found the DragManager.
        _dragManager.CallBack_DragOneGrid += DragOneComplete;
        _dragManager.CallBack_DragComplete += DragAllComplete;
    }

    private void InitInfo()
    {
        _dragManager = transform.Find(_str_dragManager).GetComponent<DragManager>();
        _trans_GridMask = transform.Find(_str_trans_GridMask);
    }

    private void DragOneComplete(int index)
    {
        _trans_GridMask.GetChild(index).gameObject.SetActive(true);

        // For grid index i, this reveals child 1 of every item in the first group and child 0 of
        // every item in the second group.
        Transform trans_Group = _dragManager.image_Grid.GetChild(index).GetChild(0);

        for (int i = 0; i < trans_Group.GetChild(0).childCount; i++)
        {
            trans_Group.GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(true);
        }
        for (int i = 0; i < trans_Group.GetChild(1).childCount; i++)
        {
            trans_Group.GetChild(1).GetChild(i).GetChild(0).gameObject.SetActive(true);
        }
    }

    private void DragAllComplete()
    {
        Debug.Log("完成所有任务！");

        // The mask's fourth child is shown only on full completion.
        _trans_GridMask.GetChild(3).gameObject.SetActive(true);

        LevelManager.Instance.GameOver(true, 0);
    }
}
