/*
 * Adds five private GameObject fields that Unity does not serialize, so code assigns them.
 */
using UnityEngine;

public partial class LC_ChangeName
{
    private GameObject _obj_getPhoto;
    private GameObject m_btn_head;
    private GameObject m_btn_boy;
    private GameObject m_btn_girl;
    private GameObject m_btn_save;
}
