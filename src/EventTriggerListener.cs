using UnityEngine;
using UnityEngine.EventSystems;

public partial class EventTriggerListener : EventTrigger // By Inheriting from UnityEngine.EventSystems.EventTrigger class, you allow yourself access to the method
{
    // Use this instead of .AddComponent() on the game object during onStart();

    //instance function , we need to get the component first -> you will not be adding the script to an OBJ, the script itself will go thru the object and do something with it --> EventTriggerListener.Get(object);
    public static EventTriggerListener Get(GameObject go) //static keyword is used for other scripts ---> static keyword belong to the class
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

    /// <summary>
    /// Each override forwards the event with this game object; a null delegate means the event is
    /// ignored.
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject); 
    }
    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }
    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null) onEnter(gameObject);
    }
    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null) onExit(gameObject);
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);   
    }
    public override void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null) onSelect(gameObject);
    }
    public override void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null) onUpdateSelect(gameObject);
    }
}
