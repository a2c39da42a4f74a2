/*
 * Adds four Inspector-assigned GameObject references: three state_icon objects and is_special.
 */
using UnityEngine;

public partial class TC_ClassItem
{
    [SerializeField] private GameObject state_icon_ready;
    [SerializeField] private GameObject state_icon_start;
    [SerializeField] private GameObject state_icon_over;
    [SerializeField] private GameObject is_special;
}
