/*
 * Adds four Inspector-assigned GameObject references and one unserialized field, _obj_get_photo,
 * that code must assign.
 */
using UnityEngine;

public partial class XYZChangeUI
{
    private GameObject _obj_get_photo;
    [SerializeField] private GameObject Text_Name;
    [SerializeField] private GameObject Text_age;
    [SerializeField] private GameObject Text_aphorism;
    // Holds the SpinAgePicker.
    [SerializeField] private GameObject AgeManager;
}
