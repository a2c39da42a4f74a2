/*
 * Adds one public GameObject field, which Unity serializes without SerializeField.
 */
using UnityEngine;

public partial class _Prefab
{
    public GameObject prefab_GameObject;
}
