/*
 * Adds five Inspector-set GameObject references and one unserialized field, Update_Result, which
 * only code can assign.
 */
using UnityEngine;

public partial class LoadingPage
{
    [SerializeField] private GameObject FirstLoadPage;
    [SerializeField] private GameObject startAni;
    [SerializeField] private GameObject progressObj;
    [SerializeField] private GameObject huawei;
    [SerializeField] private GameObject huawei1;
    // The update dialog ("UpdateTip").
    private GameObject Update_Result;
}
