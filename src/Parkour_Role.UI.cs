/*
 * Adds one private GameObject field, _corwnObj, not serialized by Unity.
 */
using UnityEngine;

public partial class Parkour_Role
{
    private GameObject _corwnObj;
}
