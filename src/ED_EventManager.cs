/*
 * Dispatches events by code to scene components. On Awake, every active MonoBehaviour implementing
 * ED_IEventTrigger is grouped into a list under the code it reports. TriggerEvent then passes the
 * data to each listener of that code in the order they were found.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

#region 事件注册，事件触发，事件回调接口；
//事件回调
public interface ED_IEventTrigger
{
    ED_EventCode ed_EventCodeEnum { get; set; }
    void ResponseEvent(params object[] data); //用于派生类回调
}

#endregion
public class ED_EventManager : SingleFramework<ED_EventManager>
{
    private Dictionary<ED_EventCode, List<ED_IEventTrigger>> dicC_MonoBehaviours = new Dictionary<ED_EventCode, List<ED_IEventTrigger>>();

    protected override void Awake()
    {
        List<MonoBehaviour> lstMonoBehaviours = SingleFramework<C_FindObjectsEX>.Instance.FindMonoBehavioursWithT<ED_IEventTrigger>();

        for (int i = 0; i < lstMonoBehaviours.Count; i++)
        {
            // Registers the ED_IEventTrigger component that was found.
            var eventTrigger = lstMonoBehaviours[i] as ED_IEventTrigger;
            // The code is read only once here, so changing ed_EventCodeEnum later does not move a
            // listener to another list.
            if (dicC_MonoBehaviours.ContainsKey(eventTrigger.ed_EventCodeEnum))
            {
                dicC_MonoBehaviours[eventTrigger.ed_EventCodeEnum].Add(eventTrigger);
            }
            else
            {
                List<ED_IEventTrigger> lst = new List<ED_IEventTrigger>();
                lst.Add(eventTrigger);
                dicC_MonoBehaviours.Add(eventTrigger.ed_EventCodeEnum, lst);
            }
        }
    }
    public void TriggerEvent(ED_EventCode code, params object[] data)
    {
        // A code with no listeners is ignored without error.
        if (dicC_MonoBehaviours.ContainsKey(code))
        {
            List<ED_IEventTrigger> lst = dicC_MonoBehaviours[code];
            for (int i = 0; i < lst.Count; i++)
                lst[i].ResponseEvent(data);
        }
    }
}
