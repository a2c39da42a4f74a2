/*
 * Adds nine private GameObject fields that are not serialized, so each stays null until code
 * assigns it.
 */
using UnityEngine;

public partial class LC_RankRoom
{
    private GameObject btn_goto;
    private GameObject btn_goto_2;
    private GameObject btn_goto_3;
    private GameObject btn_share;
    private GameObject btn_share_2;
    private GameObject btn_login;
    private GameObject m_obj_liHua;
    private GameObject obj_levelUp;
    private GameObject obj_levelUp2;
}
