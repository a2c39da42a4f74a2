/*
 * Adds three Inspector-assigned GameObject references to FlipBookTime.
 */
using UnityEngine;

public partial class FlipBookTime
{
    [SerializeField] private GameObject hideObj;
    [SerializeField] private GameObject timeLine;
    [SerializeField] private GameObject FtimeLine;
}
