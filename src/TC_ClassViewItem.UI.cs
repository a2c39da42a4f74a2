/*
 * Adds three Inspector-assigned GameObject references to TC_ClassViewItem.
 */
using UnityEngine;

public partial class TC_ClassViewItem
{
    [SerializeField] private GameObject txt_student;
    [SerializeField] private GameObject NullMask;
    [SerializeField] private GameObject studentNull;
}
