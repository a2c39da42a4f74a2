/*
 * Adds two unserialized GameObject fields, null until code assigns them.
 */
using UnityEngine;

public partial class TC_CourseItem
{
    private GameObject textCardName1;
    private GameObject img1;
}
