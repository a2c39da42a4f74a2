/*
 * Adds four private GameObject fields that Unity does not serialize.
 */
using UnityEngine;

public partial class ReportPager
{
    private GameObject _obj_VoiceFile;
    private GameObject _btn_shareGroup;
    private GameObject _btn_shareFriend;
    private GameObject _btn_playVoiceFile;
}
