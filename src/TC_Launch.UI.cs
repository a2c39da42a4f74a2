using UnityEngine;

public partial class TC_Launch
{
    // The update dialog ("UpdateTip").
    private GameObject Update_Result;
}
