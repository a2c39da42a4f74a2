using System.Collections.Generic;
using UnityEngine;

public partial class DrawLine
{
    // Every stroke drawn for the current digit.
    private List<GameObject> linesDrawn = new List<GameObject>();
}
