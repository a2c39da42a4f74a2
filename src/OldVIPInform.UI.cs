/*
 * Adds one unserialized GameObject field, Image_Tip1, assigned only by code.
 */
using UnityEngine;

public partial class OldVIPInform
{
    private GameObject Image_Tip1;
}
