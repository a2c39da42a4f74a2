/*
 * Forwards its flag, with true, to the inherited OnSendRight.
 */
using UnityEngine;

public class Canvas_Part7_1_1 : BasePart<Canvas_Part7_1_1>
{
    public void AddItemListener(bool isOver)
    {
        OnSendRight(isOver, true);
    }
}
