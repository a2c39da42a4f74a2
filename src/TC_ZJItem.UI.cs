/*
 * Adds one unserialized GameObject field, Image_S, left for code to assign.
 */
using UnityEngine;

public partial class TC_ZJItem
{
    private GameObject Image_S;
}
