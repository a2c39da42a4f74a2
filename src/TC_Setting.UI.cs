/*
 * Adds one Inspector-assigned GameObject reference, obj_feedback, to TC_Setting.
 */
using UnityEngine;

public partial class TC_Setting
{
    [SerializeField] private GameObject obj_feedback;
}
