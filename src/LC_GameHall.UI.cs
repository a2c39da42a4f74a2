using UnityEngine;

public partial class LC_GameHall
{
    private GameObject btn_BackWorlds;
    private GameObject btn_invite;
    [SerializeField] private GameObject TestPanel;

    /// <summary>
    /// Shows the panel T beside the hall (under the same parent), creating it from its prefab on
    /// first use, and draws it above the hall and the other panels.
    /// </summary>
    void ShowUI2Top<T>() where T : SingleFrameworkWithPrefab<T>
    {
        SingleFrameworkWithPrefab<T>.simpleShow(transform.parent);
        SingleFrameworkWithPrefab<T>.Inst.transform.SetAsLastSibling();
    }
}
