/*
 * Groups the TracingPath children under Paths into one shape and splits them into a first and a
 * second stroke by each path's belongTo. It plays a repeating hand hint on the current path, and
 * it unlocks the second stroke's start only after the first stroke is done. CheckIsComplete
 * receives a traced path and returns true when that path ends its stroke, which also moves the
 * hint forward. RestListPath drains one stroke's fills, and RestInfo sets everything up for
 * another attempt.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TracingShape : MonoBehaviour {

	public AudioClip audioClipNumber;
	private bool _isCompleted = false;

	private Transform _trans_paths;
	private const string _str_trans_paths = "Paths";

    #region Lists
	[HideInInspector]
	public List<TracingPath> list_paths = new List<TracingPath>();
	[HideInInspector]
	public List<TracingPath> list_first = new List<TracingPath>();
	[HideInInspector]
	public List<TracingPath> list_second = new List<TracingPath>();
	#endregion
	#region 初始化数量和顺序
	/// <summary>
	/// Index into list_paths of the path the idle hint plays on, moved forward by a stroke's path
	/// count when that stroke completes.
	/// </summary>
	private int pathIndexFingerTween;
	[HideInInspector]
	public bool enablePriorityOrder = true;
    #endregion
    [HideInInspector]
    public int indexOfList;

    /// <summary>
    /// Created in InitInfo; TracingPath.ReleaseCoroutine appends drain tweens to it and
    /// RestListPath kills it first.
    /// </summary>
    public Sequence fillImageSequence;

    #region Properties
    public bool IsCompleted {
        get { return _isCompleted; }
        set { _isCompleted = value; }
    }
    #endregion

    private void Awake() {
        InitInfo();
    }

	private void Start() {
        #region 闲置动画
        // The random period is picked once, between 6.5 and 15 s, and the first hint plays at
        // once.
        float time = UnityEngine .Random.Range(6.5f, 15f);
        InvokeRepeating("EnableTracingHandTween", 0f, time);
        #endregion
        // The lists are filled in Awake and are ready here; list_first must hold at least one
        // path.
        list_first[0].SetNumbersStatus(true);
        if (list_second.Count!=0)
        {
            list_second[0].SetNumbersStatus(false);
        }
    }

	public void RestInfo() {
        _isCompleted = false;
        pathIndexFingerTween = 0;
        // After a reset the hint starts again on the first path after 2 s and repeats every 10 s.
        InvokeRepeating("EnableTracingHandTween", 2f, 10f);
        for (int i = 0; i < list_first.Count; i++) {
			list_first[i].RestOnRepetition();
		}
        if (list_second.Count != 0)
        {
            for (int i = 0; i < list_second.Count; i++)
            {
                list_second[i].RestOnRepetition();
            }
            // The second stroke stays locked until the first is traced again.
            list_second[0].SetNumbersStatus(false);
        }
    }

	private void InitInfo() {
        Debug.Log(name);
        fillImageSequence = DOTween.Sequence();
        indexOfList = transform.GetSiblingIndex();
		pathIndexFingerTween = 0;
		_trans_paths = transform.Find(_str_trans_paths);
        for (int i = 0; i < _trans_paths.childCount; i++)
        {
            // Every child of Paths needs a TracingPath; a path belongs to at most one stroke list.
            var _tracingPath = _trans_paths.GetChild(i).GetComponent<TracingPath>();
            list_paths.Add(_tracingPath);
            if (_tracingPath.belongTo == TracingPath.BelongToStrokes.stroke_1)
            {
                list_first.Add(_tracingPath);
            }
            else if (_tracingPath.belongTo == TracingPath.BelongToStrokes.stroke_2)
            {
                list_second.Add(_tracingPath);
            }
        }
	}

	#region Dotween实现手的运动轨迹
	public void EnableTracingHandTween() {
		// Called by name through InvokeRepeating, so the method name must stay unchanged.
		list_paths[pathIndexFingerTween].DoPlayDoTweenPath();
	}

	public void DisableTracingHandTween(int pathIndex) {
        list_paths[pathIndex].DoStopDoTweenPath();
	}
	#endregion

	public bool IsCurrentPath(TracingPath path) {
		// Only the continuation flag decides this; the path's position in the lists is not
		// checked.
		if (path.isContinueWrite) {
            return true;
        }
        return false;
	}

	public bool CheckIsComplete(TracingPath path) {
        bool isOk = false;
		switch (path.belongTo)
		{
		    case TracingPath.BelongToStrokes.stroke_1:
            {
                // Only the stroke's last path completes it: all its paths are marked complete and
                // locked, and the hint index moves past them, e.g. a first stroke of 3 paths moves
                // it from 0 to 3, the first path of the second stroke.
                if (path == list_first[list_first.Count - 1])
                {
                    for (int i = 0; i < list_first.Count; i++)
                    {
                        pathIndexFingerTween++;
                        list_first[i].IsComplete = true;
                        list_first[i].SetNumbersStatus(false);
                    }

                    if (list_second.Count != 0)
                    {
                        list_second[0].SetNumbersStatus(true);//数字2启用
                    }
                    isOk = true;
                }
                else
                {
                    // Any other path reopens the whole first stroke and locks the second stroke's
                    // start again.
                    for(int i=0;i< list_first.Count;i++)
                    {
                        list_first[i].IsComplete = false;
                        list_first[i].SetNumbersStatus(true);
                    }

                    if (list_second.Count != 0)
                    {
                        list_second[0].SetNumbersStatus(false);
                    }
                }

                break;
            }
        	case TracingPath.BelongToStrokes.stroke_2:
            {
                // The second stroke completes the same way, moving the hint index by its path
                // count.
                if (path == list_second[list_second.Count - 1])
                {
                    for (int i = 0; i < list_second.Count; i++)
                    {
                        pathIndexFingerTween++;
                        list_second[i].IsComplete = true;
                        list_second[i].SetNumbersStatus(false);
                    }
                    isOk = true;
                }
                else
                {
                    for (int i = 0; i < list_second.Count; i++)
                    {
                        list_second[i].IsComplete = false;
                        list_second[i].SetNumbersStatus(true);
                    }
                }
               break; 
            }
            default:break;
        }
        return isOk;
    }

	public void RestListPath(TracingPath tracingPathTemp) {
        fillImageSequence.Kill();
        // Only the touched path's stroke is drained, and each path in it uses the touched path's
        // index to stagger its own delay.
        if (tracingPathTemp.belongTo == TracingPath.BelongToStrokes.stroke_1)
        {
            for (int i = 0; i < list_first.Count; i++)
            {
                list_first[i].ResetPath(tracingPathTemp.IndexOfPath);
            }
        }
        else if (tracingPathTemp.belongTo == TracingPath.BelongToStrokes.stroke_2)
        {
            for (int i = 0; i < list_second.Count; i++)
            {
                list_second[i].ResetPath(tracingPathTemp.IndexOfPath);
            }
        }

        
    }
}
