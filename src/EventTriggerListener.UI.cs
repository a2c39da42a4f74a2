/*
 * Declares a callback type that receives a GameObject, and seven public fields of that type, each
 * null until something subscribes.
 */
using UnityEngine;

public partial class EventTriggerListener
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    public VoidDelegate onUp;
    public VoidDelegate onSelect;
    public VoidDelegate onUpdateSelect;
}
