using System.Collections.Generic;
using UnityEngine;

public partial class UIMenuControl
{
    // Backing field of CurrentInputObj.
    private GameObject _currentInputObj;
    private GameObject _scoreGroupObj;
    // Template of one task light, and the lamps of the lights made from it.
    private GameObject _obj_TaskLight;
    private List<GameObject> _list_TaskLight = new List<GameObject>();
    private GameObject objPauseBtn;
}
