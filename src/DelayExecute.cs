/*
 * Runs actions after delays on the framework singleton, using coroutines. A DelayItem pairs an
 * action with a wait time and a key from a shared counter. DelayTodoOnce runs one item and tracks
 * its coroutine by that key, the DelayQueues path runs enqueued items one after another, and
 * DelayUntil waits on a predicate over a ReferenceParameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using Random = UnityEngine.Random;

/// <summary>
/// Mutable holder handed to a DelayUntil predicate, so the caller can change its fields while the
/// wait runs; each constructor sets just one field and leaves the others at their defaults.
/// </summary>
public class ReferenceParameter
{
    public int ME_INT = 0;
    public long ME_LONG = 0;
    public float ME_FLOAT = 0.0f;
    public bool ME_BOOL = false;
    public char ME_CHAR = '\0';
    public object ME_OBJECT = null;
    public ReferenceParameter()
    {

    }
    public ReferenceParameter(int para)
    {
        this.ME_INT = para;
    }
    public ReferenceParameter(long para)
    {
        this.ME_LONG = para;
    }
    public ReferenceParameter(float para)
    {
        this.ME_FLOAT = para;
    }
    public ReferenceParameter(bool para)
    {
        this.ME_BOOL = para;
    }
    public ReferenceParameter(char para)
    {
        this.ME_CHAR = para;
    }
  
    public ReferenceParameter(object para)
    {
        this.ME_OBJECT = para;
    }
   
}
public class DelayItem
{
    public static int IncrementKey = 0;
    public Action DelayAction;
    public float DelayTime;
    public int CoroutineKey;
    public DelayItem(Action action, float time)
    {
        DelayAction = action;
        DelayTime = time;
        // Post-increment, so the first item gets key 0, the next gets 1, and so on across all
        // items.
        CoroutineKey = IncrementKey++;
    }
}
public class DelayExecute : SingleFramework<DelayExecute>
{
    public Dictionary<int, Coroutine> dicCoroutines = new Dictionary<int, Coroutine>();
    //延迟执行队列
    public Queue<DelayItem> DelayQueues = new System.Collections.Generic.Queue<DelayItem>();
    //~~~~~~DelayQueues~~~~~~~~
    public void EnQueue(DelayItem item) { DelayQueues.Enqueue(item); }
    //~~~~~~~~DelayToDoOnce~~~~~~~~~
    public void DelayTodoOnce(DelayItem delayItem)
    {

        Coroutine coroutine = StartCoroutine(DelayToDo(delayItem));
        // Add throws if the key is already present, so the same DelayItem cannot be scheduled
        // again while it is pending. WaitForSeconds always suspends first, so this entry exists by
        // the time DelayToDo looks it up.
        dicCoroutines.Add(delayItem.CoroutineKey, coroutine);
    }
    IEnumerator DelayToDo(DelayItem delayItem)
    {
        yield return new WaitForSeconds(delayItem.DelayTime);
        delayItem.DelayAction();
        StopCoroutine(dicCoroutines[delayItem.CoroutineKey]);
        dicCoroutines.Remove(delayItem.CoroutineKey);
    }
    //~~~~~StartDelayQueues~~~~~
    private Coroutine queueCoroutine;
    public void StartDelayQueues()
    {
        queueCoroutine = StartCoroutine(DelayToDoQueues());
    }

    public void StopDelayQueues()
    {
        // Items still queued stay in DelayQueues; the item being waited on was already dequeued
        // and is dropped.
        if (queueCoroutine != null) StopCoroutine(queueCoroutine);
        queueCoroutine = null;
    }
    /// <summary>
    /// Waits add up: items of 1 and 2 seconds fire at 1 and 3 seconds. The loop ends once the queue
    /// is empty, so items enqueued after that need another StartDelayQueues call.
    /// </summary>
    IEnumerator DelayToDoQueues()
    {
        while (DelayQueues.Count != 0)
        {
            var item = DelayQueues.Dequeue();
            yield return new WaitForSeconds(item.DelayTime);
            item.DelayAction();
        }
    }
    //~~~~~~~~~~DelayUntil~~~~~~~~~
    public void DelayUntil(Func<ReferenceParameter, bool> func, ReferenceParameter parameter, Action actionWaitOver)
    {
        StartCoroutine(Delay_Until(func, parameter, actionWaitOver));
    }

    IEnumerator Delay_Until(Func<ReferenceParameter, bool> func, ReferenceParameter parameter, Action actionWaitOver)
    {
        yield return new WaitUntil(() =>
        {
            if (func(parameter))
            {
                return true;
            }
            else
            {
                return false;
            }
        });

        if ((actionWaitOver != null)) actionWaitOver();
    }
}
