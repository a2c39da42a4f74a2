using System.Collections.Generic;
using UnityEngine;

public partial class MMBalance
{
    private GameObject _Obj_FingerPointer;
    // The tip boxes by group: entry 0 the leading operand, entries 1-3 an operator and its operand.
    private List<List<GameObject>> list_tipsObj = new List<List<GameObject>>();
}
