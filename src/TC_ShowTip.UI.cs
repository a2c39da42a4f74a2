using UnityEngine;

public partial class TC_ShowTip
{
    // Background blocks and panels of the message and result dialogs, as in ShowTip.
    private GameObject MaskBlock_Text;
    private GameObject Panel_Text;
    private GameObject MaskBlock_Result;
    private GameObject Panel_Result;
}
