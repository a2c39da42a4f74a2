/*
 * Adds two private GameObject fields that Unity does not serialize.
 */
using UnityEngine;

public partial class OnePartsPager
{
    private GameObject _btn_teacher;
    private GameObject _obj_energy1_tip;
}
