/*
 * Record for one coroutine in the AsyncLoadManager batch. Constructing it registers the record,
 * and setting its state to Over reports completion.
 */
using UnityEngine;

public class CoroutineInfo
{
    private CoroutineState _coroutineState;
    public CoroutineState coroutineState
    {
        get { return _coroutineState; }
        set
        {
            _coroutineState = value;
            // Each assignment of Over calls SingleOverThenCheck, so setting Over twice counts
            // twice toward completion.
            if( value == CoroutineState.Over ) {
                SingleFramework<AsyncLoadManager>.Instance.SingleOverThenCheck();
            }
        }
    }
    public Coroutine coroutine;
    public int coroutineID;

    public CoroutineInfo( int _coroutineID )
    {
        coroutineState = CoroutineState.None;
        coroutineID = _coroutineID;
        // Registration happens inside the constructor, so a record with an already-registered ID
        // replaces the earlier one.
        SingleFramework<AsyncLoadManager>.Instance.Add2PipeLine( this );
    }
}
