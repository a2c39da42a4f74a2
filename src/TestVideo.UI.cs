/*
 * Adds six Inspector-assigned GameObject references: flash1 through flash5 and qiqi.
 */
using UnityEngine;

public partial class TestVideo
{
    [SerializeField] private GameObject flash1;
    [SerializeField] private GameObject flash2;
    [SerializeField] private GameObject flash3;
    [SerializeField] private GameObject flash4;
    [SerializeField] private GameObject flash5;
    [SerializeField] private GameObject qiqi;
}
