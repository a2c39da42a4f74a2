/*
 * Adds four Inspector-assigned GameObject references: m_obj_select, m_obj_lock, m_obj_finish and
 * m_obj_current.
 */
using UnityEngine;

public partial class LC_ProgressListItem
{
    [SerializeField] private GameObject m_obj_select;
    [SerializeField] private GameObject m_obj_lock;
    [SerializeField] private GameObject m_obj_finish;
    [SerializeField] private GameObject m_obj_current;
}
