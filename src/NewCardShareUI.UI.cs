/*
 * Adds four Inspector-assigned GameObject references, Image_Leve0 to Image_Leve3, to
 * NewCardShareUI.
 */
using UnityEngine;

public partial class NewCardShareUI
{
    [SerializeField] private GameObject Image_Leve0;
    [SerializeField] private GameObject Image_Leve1;
    [SerializeField] private GameObject Image_Leve2;
    [SerializeField] private GameObject Image_Leve3;
}
