/*
 * Adds one private GameObject field, image_s, that Unity does not serialize.
 */
using UnityEngine;

public partial class TC_GradeItem
{
    private GameObject image_s;
}
