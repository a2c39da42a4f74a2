/*
 * Holds a single public boolean flag, isRight, set per GameObject.
 */
#region Using Directives

using UnityEngine;

#endregion

public class BtnBridgeInfo : MonoBehaviour
{
    #region Field Declarations

    public bool isRight;

    #endregion Field Declarations
}
