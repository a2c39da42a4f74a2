/*
 * Adds two Inspector-assigned GameObject references to MMMagicBookPager.
 */
using UnityEngine;

public partial class MMMagicBookPager
{
    [SerializeField] private GameObject Obj_1A;
    [SerializeField] private GameObject Obj_1B;
}
