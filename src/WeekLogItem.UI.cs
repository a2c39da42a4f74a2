/*
 * Adds four Inspector-assigned GameObject references named with L1, L2 and L3 prefixes.
 */
using UnityEngine;

public partial class WeekLogItem
{
    [SerializeField] private GameObject L1_gold;
    [SerializeField] private GameObject L1_enegy;
    [SerializeField] private GameObject L2_enegy;
    [SerializeField] private GameObject L3_enegy;
}
