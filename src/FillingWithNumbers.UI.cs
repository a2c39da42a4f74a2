using UnityEngine;

public partial class FillingWithNumbers
{
    private GameObject _Obj_keke;
    private GameObject _Obj_monster;
    // The input box being filled and the one selected before it.
    private GameObject _currentObj;
    private GameObject _lastObj;
}
