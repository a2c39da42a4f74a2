using UnityEngine;

public partial class InputNumbers
{
    // The input box selected last; UIMenuControl reads it to type into or delete from.
    [System.NonSerialized] public GameObject _lastObj;
}
