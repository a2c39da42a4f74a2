/*
 * Tracks a batch of coroutine records, counting how many were added and how many reported
 * completion. CoroutineInfo adds itself through Add2PipeLine when constructed and calls
 * SingleOverThenCheck when its state becomes Over. When the two counts match, the batch's
 * coroutines are stopped, the list and counters are reset, and the callback set by
 * OnAllOverCallBack runs. All three steps share precessLock.
 */
using System;
using System.Collections.Generic;
using XLua;
using UnityEngine;

public class AsyncLoadManager : SingleFramework<AsyncLoadManager>
{
    private object precessLock;
    public int pipeLineAllCounter;
    public int pipeLineOverCounter;
    private List<CoroutineInfo> lstCoroutinePipeLine;
    private Action AllOverCallBack;

    public AsyncLoadManager()
    {
        this.precessLock = new object();
        lstCoroutinePipeLine = new List<CoroutineInfo>();
    }

    public void OnAllOverCallBack( Action allOverCallBack )
    {
        this.AllOverCallBack = allOverCallBack;
    }

    public bool Add2PipeLine( CoroutineInfo coroutineInfo )
    {
       // The lock keeps the duplicate check, the list append and the counter increment together as
       // one step.
       lock( precessLock )
        {
            for( int i = 0; i < SingleFramework<AsyncLoadManager>.Instance.lstCoroutinePipeLine.Count; i++ ) {
                // A repeated ID replaces the stored record and returns false without bumping
                // pipeLineAllCounter, so the ID is still counted once.
                if( lstCoroutinePipeLine[i].coroutineID == coroutineInfo.coroutineID ) {
                    lstCoroutinePipeLine[i] = coroutineInfo;
                    return false;
                }
            }
            lstCoroutinePipeLine.Add( coroutineInfo );
            pipeLineAllCounter++;
            return true;
        }
    }

    public bool SingleOverThenCheck()
    {
        lock(precessLock)
        {
            pipeLineOverCounter++;
            // Example: three records added, so the third completion makes 3 == 3 and the batch
            // finishes.
            if(pipeLineOverCounter != pipeLineAllCounter)
            {
                return false;
            }
            // Clearing runs before the callback, so a callback that starts a new batch begins from
            // zeroed counters and an empty list.
            ClearPipeLine();
            if(AllOverCallBack != null)
            {
                AllOverCallBack();
            }
            return true;
        }
    }

    private void ClearPipeLine()
    {
        for( int i = 0; i < lstCoroutinePipeLine.Count; i++ ) {
            StopCoroutine( lstCoroutinePipeLine[i].coroutine );
        }
        pipeLineAllCounter = 0;
        pipeLineOverCounter = 0;
        lstCoroutinePipeLine.Clear();
    }

}
