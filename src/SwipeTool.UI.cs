using UnityEngine;

public partial class SwipeTool
{
    // Template of one page dot.
    [SerializeField] private GameObject itemPoint;
}
