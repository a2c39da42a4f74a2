/*
 * Adds one unserialized GameObject field, null until code assigns it.
 */
using UnityEngine;

public partial class MonsterDoorItem
{
    private GameObject aniOpen;
}
