/*
 * Adds eight Inspector-assigned GameObject references to XYZUI: four Image_sex objects plus
 * Text_Name, Text_age, Text_Uid and Text_stage.
 */
using UnityEngine;

public partial class XYZUI
{
    [SerializeField] private GameObject Image_sex0;
    [SerializeField] private GameObject Image_sex1;
    [SerializeField] private GameObject Image_sex00;
    [SerializeField] private GameObject Image_sex11;
    [SerializeField] private GameObject Text_Name;
    [SerializeField] private GameObject Text_age;
    [SerializeField] private GameObject Text_Uid;
    [SerializeField] private GameObject Text_stage;
}
