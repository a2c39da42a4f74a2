/*
 * Drop target matched to DragItem by ItemId, recording whether it is occupied.
 */
using UnityEngine;

public class PutDownItem : MonoBehaviour
{
    public PutDownItem()
    {
        isPutOnly = true;
    }

    public int ItemId;
    public bool isPutOnly;
    [HideInInspector]
    public bool isPutDown;
}
