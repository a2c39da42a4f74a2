using UnityEngine;

public partial class Parkour_SceneManager
{
    // Backing fields of OtherItemObj and PlayerItemObj.
    private GameObject _otherItemObj;
    private GameObject _playerItemObj;
}
