/*
 * Adds two unserialized GameObject fields that code must assign.
 */
using UnityEngine;

public partial class Parkour_UIManager
{
    private GameObject _maskImageObj;
    private GameObject _endTenSecondsObj;
}
