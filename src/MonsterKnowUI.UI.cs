/*
 * Adds eight Inspector-assigned GameObject references to MonsterKnowUI: three named with Ysx,
 * three with 1A or 1a, and Btn_Shop1 and Btn_Shop2.
 */
using UnityEngine;

public partial class MonsterKnowUI
{
    [SerializeField] private GameObject Obj_ysx;
    [SerializeField] private GameObject Obj_Sign_Top_Ysx;
    [SerializeField] private GameObject Obj_Sign_BG_Ysx;
    [SerializeField] private GameObject Obj_1a;
    [SerializeField] private GameObject Obj_Sign_Top_1A;
    [SerializeField] private GameObject Obj_Sign_BG_1A;
    [SerializeField] private GameObject Btn_Shop1;
    [SerializeField] private GameObject Btn_Shop2;
}
