using UnityEngine;

public partial class TC_CourseView
{
    // Template of one chapter item, cloned under ZjItem_Content.
    [SerializeField] private GameObject ZjItem;
}
