/*
 * Adds eight private GameObject fields without SerializeField, so Unity never fills them and code
 * must assign each.
 */
using UnityEngine;

public partial class ImTeacherPager
{
    private GameObject _btn_begin;
    private GameObject _btn_end;
    private GameObject _btn_repeat;
    private GameObject _btn_over;
    private GameObject _btn_teacher;
    private GameObject _obj_VoiceFile;
    private GameObject _btn_playVoiceFile;
    private GameObject _obj_share;
}
