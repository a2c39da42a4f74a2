/*
 * Adds nine private GameObject fields to LearnBookPager; none has SerializeField, so Unity leaves
 * them null for code to assign.
 */
using UnityEngine;

public partial class LearnBookPager
{
    private GameObject _obj_get_photo;
    private GameObject _btn_begin;
    private GameObject _btn_repeat;
    private GameObject _btn_repeat2;
    private GameObject _btn_over;
    private GameObject _btn_continue;
    private GameObject _btn_teacher;
    private GameObject _btn_counselor;
    private GameObject _obj_share;
}
