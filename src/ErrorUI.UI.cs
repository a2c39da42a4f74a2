/*
 * Adds two Inspector-assigned GameObject references to ErrorUI.
 */
using UnityEngine;

public partial class ErrorUI
{
    [SerializeField] private GameObject Obj_Tip;
    [SerializeField] private GameObject Obj_WeChat;
}
