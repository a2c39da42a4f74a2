/*
 * Adds two unserialized GameObject fields, Image_Tip0 and Image_Tip1.
 */
using UnityEngine;

public partial class OldNationalInform
{
    private GameObject Image_Tip0;
    private GameObject Image_Tip1;
}
