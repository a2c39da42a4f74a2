/*
 * Adds three Inspector-assigned GameObject references, the same three fields FlipBookTime
 * declares.
 */
using UnityEngine;

public partial class UIBtnControl
{
    [SerializeField] private GameObject hideObj;
    [SerializeField] private GameObject timeLine;
    [SerializeField] private GameObject FtimeLine;
}
