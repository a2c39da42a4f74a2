/*
 * Adds five Inspector-assigned GameObject references: three with a BG suffix, plus ExChange_Tip
 * and ExChange_Tip1.
 */
using UnityEngine;

public partial class NewOverAwarkUI
{
    [SerializeField] private GameObject Obj_starBG;
    [SerializeField] private GameObject Obj_lightingBG;
    [SerializeField] private GameObject Obj_tapeBG;
    [SerializeField] private GameObject ExChange_Tip;
    [SerializeField] private GameObject ExChange_Tip1;
}
