/*
 * Adds five unserialized GameObject fields, all null until code assigns them.
 */
using UnityEngine;

public partial class DialogFrame
{
    private GameObject YesNoGmObj;
    private GameObject panelLeft;
    private GameObject panelRight;
    private GameObject panelMenu;
    private GameObject TeachHand;
}
