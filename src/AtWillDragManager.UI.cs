using UnityEngine;

public partial class AtWillDragManager
{
    public partial class DragStyleInfo
    {
        // Template of the pieces of this style (moved itself in balance mode).
        public GameObject instantiateObj;
    }
}
