/*
 * One stroke segment of a tracing shape. It finds its fill image, its start or continue collider,
 * the shared hand marker and its path points among nearby transforms, and it reports to the parent
 * TracingShape. A hint tween moves the hand along the PathPosGroup points over 5 seconds; it is
 * rewound as soon as it is built and waits for DoPlayDoTweenPath. Resets drain the fill through
 * the shape's shared fillImageSequence, staggered by sibling index. A path is complete only when
 * the next sibling path does not continue the same stroke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using PathCreation;
using UnityEngine;
using UnityEngine.UI;

public class TracingPath : MonoBehaviour {

	private TracingShape _tracingShape;
	private Image _imageFill;
	private Transform _start;
	private Transform _continue;
	private Transform _handPos;
	private Transform _pathPosGroup;
	private Collider2D _startOrContinueCollider;
	private Tween _tweenPath;
	private bool _isComplete = false;

	public FillMethod fillMethod;
	public ShapeType type = ShapeType.Vertical;
	public enum FillMethod
	{
		Radial,
		Linear,
		Point,
	}

	public enum ShapeType
	{
		Horizontal,
		Vertical,
	}

	public float offset = 90f;
	public float radialAngleOffset;
	[Range(0, 1)] public float _completeOffset;

	public bool flip;
	public bool isContinueWrite;
	public BelongToStrokes belongTo;

	public enum BelongToStrokes {
		stroke_1,
		stroke_2,
	}

	public enum CenterReference {
		PATH_GAMEOBJECT,
		FILL_GAMEOBJECT,
	}
	private bool _quarterRestriction = true;
	private int _indexOfPath;

	#region Properties
	public bool IsComplete {
		get { return _isComplete; }
		set { _isComplete = value; }
	}

	public Image ImageFill {
		get { return _imageFill; }
	}

	public TracingShape TracingShape {
		get { return _tracingShape; }
	}

	public float CompleteOffset {
		get { return _completeOffset; }
	}

	public bool quarterRestriction
	{
		get { return _quarterRestriction; }
	}

	public int IndexOfPath
	{
		get { return _indexOfPath; }
	}

	#endregion

	private void Awake() {
		InitInfo();
	}

	private void Start() {
	}

	private void Update() {
	}

	private void InitInfo() {
		// Sibling index matches this path's slot in TracingShape.list_paths when the path sits
		// directly under Paths, because that list is filled in child order.
		_indexOfPath = transform.GetSiblingIndex();
		_tracingShape = transform.parent.GetComponentInParent<TracingShape>();
		_imageFill = transform.Find("ImageFill").GetComponent<Image>();
		_start = transform.Find("Start");
		_continue = transform.Find("Continue");
		_handPos = transform.parent.parent.Find("Image_HandPos");
		_pathPosGroup = transform.Find("PathPosGroup");
		// A path without a Start child needs a Continue child that has a Collider2D.
		if (_start != null) {
			_startOrContinueCollider = _start.GetComponent<Collider2D>();
		} else {
			_startOrContinueCollider = _continue.GetComponent<Collider2D>();
		}
		#region Dotween实现手的运动轨迹
		CreatTweenPath();
		#endregion
	}

	#region Dotween实现手的运动轨迹
	private void CreatTweenPath() {
		if (_pathPosGroup == null) {
			return;
		}
		Vector3[] posArray;
		posArray = new Vector3[_pathPosGroup.childCount];
		for (int i = 0; i < posArray.Length; i++) {
			posArray[i] = _pathPosGroup.GetChild(i).transform.localPosition;
		}
		// The hand starts on the first point, so PathPosGroup needs at least one child.
		_handPos.localPosition = posArray[0];
		_tweenPath = _handPos.DOLocalPath(posArray, 5f, PathType.CatmullRom).SetEase(Ease.InSine).OnComplete(() => {
			DoStopDoTweenPath();
		});
		// Rewinding right after creation pauses the tween at its start and hides the hand until a
		// hint is requested.
		DoStopDoTweenPath();
	}
	#endregion

	#region
	public void SetNumbersStatus(bool status) {
		if (status) {
			_startOrContinueCollider.enabled = true;
		} else {
			_startOrContinueCollider.enabled = false;
		}
	}

	public void ResetPath(int index) {
		_isComplete = false;
		if (!_tracingShape.enablePriorityOrder) {
			SetNumbersStatus(true);
		}
		float t = 0f;
		if (index >= _indexOfPath) {
			// Paths before the touched one wait longer: with index 3, path 1 waits (3-1)*0.17 =
			// 0.34 s, path 3 waits 0, and paths after index 3 also start at once.
			t = (index - _indexOfPath) * 0.17f;
		}
		// ReleaseCoroutine is called by name here, so renaming it breaks this call.
		Invoke("ReleaseCoroutine", t);
	}

	public void RestOnRepetition() {
		_isComplete = false;
		SetNumbersStatus(true);
		_imageFill.fillAmount = 0f;
	}
	#endregion

	#region Dotween实现手的运动轨迹
	public void DoPlayDoTweenPath() {
		if (_tweenPath == null) {
			return;
		}
		// Point markers are scheduled only when the hand is hidden, so a call while the hint is
		// already showing adds no second sequence.
		if (!_handPos.gameObject.activeSelf) {
			Sequence mySequence = DOTween.Sequence();
			// The interval divides the 5 second hand tween by every point, including points that
			// have no marker; 10 points give 0.5 s.
			float Interval = 5f / _pathPosGroup.childCount;
			for (int i = 0; i < _pathPosGroup.childCount; i++) {
				if (_pathPosGroup.GetChild(i).childCount > 0) {
					var index = i;
					Debug.Log("xxxx   " + i);
					mySequence.AppendCallback(() => {
						_pathPosGroup.GetChild(index).GetChild(0).gameObject.SetActive(true);
					});
					mySequence.AppendInterval(Interval);
					// Each append replaces OnUpdate, and the last one kills the marker sequence as
					// soon as the hand is hidden.
					mySequence.OnUpdate(() => {
						if (!_handPos.gameObject.activeSelf) {
							mySequence.Kill();
						}
					});
				}			
			}	
		}	
		_handPos.gameObject.SetActive(true);
		_tweenPath.Play();
	}

	public void DoStopDoTweenPath() {
		if (_tweenPath == null) {
			return;
		}
		_handPos.gameObject.SetActive(false);
		_tweenPath.Rewind();
		for (int i = 0; i < _pathPosGroup.childCount; i++) {
			Transform trans= _pathPosGroup.GetChild(i);
			if (trans.childCount>0)
			{
				trans.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
	#endregion

	public void ReleaseCoroutine() {
		// Tweens already running on the fill are stopped before a 0.18 s drain to zero is appended
		// to the shape's shared sequence.
		_imageFill.DOKill();
		if (_imageFill.fillAmount > 0) {
			_tracingShape.fillImageSequence.Append(_imageFill.DOFillAmount(0f, 0.18f));
		}
	}

	#region
	public void AutoFill() {
		StartCoroutine("AutoFillCoroutine");
	}

	IEnumerator AutoFillCoroutine() {
		// Each step adds 0.02, so about 50 steps; each wait lasts at least one frame, so filling
		// takes about 50 frames.
		while (_imageFill.fillAmount < 1) {
			_imageFill.fillAmount += 0.02f;
			yield return new WaitForSeconds(0.001f);
		}
		yield break;
	}
	#endregion

	public void CheckIsComplete() {
		int _iListPathCount = transform.parent.childCount;
		// The last sibling always completes; an earlier path completes only if the next entry in
		// list_paths is not a continuation.
		if (_indexOfPath == _iListPathCount - 1) {
			_isComplete = true;
		} else {
			if (!_tracingShape.list_paths[_indexOfPath + 1].isContinueWrite) {
				_isComplete = true;
			} else {
				_isComplete = false;
			}
		}
	}
}
