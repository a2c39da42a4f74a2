/*
 * Adds five GameObject references to LC_ProgressListView, all serialized, so their values come
 * from the scene or prefab.
 */
using UnityEngine;

public partial class LC_ProgressListView
{
    [SerializeField] private GameObject obj_slide;
    [SerializeField] private GameObject obj_progress;
    [SerializeField] private GameObject mask;
    // Stage effects handed to LC_ProgressListItem.PlayE1/PlayE2.
    [SerializeField] private GameObject E1;
    [SerializeField] private GameObject E2;
}
