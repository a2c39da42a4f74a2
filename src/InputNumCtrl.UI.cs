using UnityEngine;

public partial class InputNumCtrl
{
    // The input box selected last.
    public GameObject _lastObj;
}
