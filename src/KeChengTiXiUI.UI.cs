/*
 * Adds four Inspector-assigned GameObject references, Image_Tip1 through Image_Tip4, to
 * KeChengTiXiUI.
 */
using UnityEngine;

public partial class KeChengTiXiUI
{
    [SerializeField] private GameObject Image_Tip1;
    [SerializeField] private GameObject Image_Tip2;
    [SerializeField] private GameObject Image_Tip3;
    [SerializeField] private GameObject Image_Tip4;
}
