/*
 * Runs a line-drawing puzzle. In Awake it sets up each DrawLineGroup child as a Part7_DrawLine
 * node tied to this manager, gives each smallCube child a SmallCube, and finds the shared
 * LineRenderer and the error marker. Nodes and cubes read and write IsDraging and IsFirstDrag and
 * add themselves to List_drawLine as the pointer passes over them. CheckComplete compares the
 * visited node values with strRightPath and calls DrawRight or DrawWrong. DrawWrong flashes the
 * line red and shakes the marker, then clears everything; DrawRight turns the line green and
 * raises CallBack_CompleteAll.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GameFramework;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using DG.Tweening;
using System;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using CallBackFunc = System.Action;

/// <summary>
/// 画线管理
/// </summary>
public class Part7_DrawLineManager : MonoBehaviour
{
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
	#region 变量
	//正确路径
	public string strRightPath;

	//画线节点的管理
	private Transform _trans_DrawLineGroup;
	private const string _str_trans_DrawLineManager = "DrawLineGroup";

	//小正方形的管理
	private Transform _trans_smallCubeGroup;
	private const string _str_trans_smallCubeGroup = "smallCube";

	//绘制的线
	private LineRenderer _currentLine;
	/// <summary>
	/// Handed to every node through CurrentLine, so all nodes write into this one line.
	/// </summary>
	private const string _str_currentLine = "GameObjPanel/LineRenderer";

	//错误的图片
	private Transform _transWrong;
	private const string _str_transWrong = "GameObjPanel/WrongObj";

	//是否正绘制
	private bool _isDraging;

	//是否孕初次拖拽
	private bool _isFirstDrag = true;

	//所有绘画
	private List<Part7_DrawLine> _list_AllDrawLine = new List<Part7_DrawLine>();

	//保存绘画
	private List<Part7_DrawLine> _list_drawLine = new List<Part7_DrawLine>();

	//完成后操作
	public CallBackFunc CallBack_CompleteAll;
	#endregion
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○

	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
	#region 方法
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
	/// <summary>
	/// awake
	/// </summary>
	void Awake()
	{
		InitInfo();
	}

	/// <summary>
	/// 初始化信息
	/// </summary>
	private void InitInfo()
	{
		_trans_DrawLineGroup = transform.Find(_str_trans_DrawLineManager);
		_trans_smallCubeGroup = transform.Find(_str_trans_smallCubeGroup);
		_currentLine = transform.Find(_str_currentLine).GetComponent<LineRenderer>();
		_transWrong = transform.Find(_str_transWrong);

		//管理画线节点
		for (int i = 0; i < _trans_DrawLineGroup.childCount; i++)
		{
			// The component is added when missing. InitInfo(this) parses the node's child text as
			// an int, so text that is not a number throws here.
			Part7_DrawLine thisDrawLine = _trans_DrawLineGroup.GetChild(i).GetComponent<Part7_DrawLine>();
			if (thisDrawLine == null)
				thisDrawLine = _trans_DrawLineGroup.GetChild(i).gameObject.AddComponent<Part7_DrawLine>();
			thisDrawLine.InitInfo(this);

			_list_AllDrawLine.Add(thisDrawLine);
		}

		//管理小正方形
		for (int i = 0; i < _trans_smallCubeGroup.childCount; i++)
		{
			// The cube finds this manager by itself, through GetComponentInParent in its own
			// Awake, so nothing else is set up here.
			SmallCube thisObj = _trans_smallCubeGroup.GetChild(i).GetComponent<SmallCube>();
			if (thisObj == null)
				thisObj = _trans_smallCubeGroup.GetChild(i).gameObject.AddComponent<SmallCube>();
		}

		//初始化当前线颜色
		_currentLine.startColor = new Color32(255, 255, 255, 255);
		// White is the neutral colour; DrawWrong uses red and DrawRight uses green.
		_currentLine.endColor = new Color32(255, 255, 255, 255);

		//初始化比对信息
		_isFirstDrag = true;
	}

	/// <summary>
	/// 绘制错误
	/// </summary>
	public void DrawWrong()
	{
		//播放错误音效
		Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);

		// Input stays masked until the shake finishes in the callback below.
		UIMenuControl.Instance.UiMaskImageState(true, false, false);

		_isDraging = false;

		// With IsDraging false and IsFirstDrag true, the next node OnBeginDrag is allowed to start
		// a new line.
		_isFirstDrag = true;

		_list_drawLine.Clear();

		_currentLine.startColor = new Color32(255, 0, 0, 255);
		_currentLine.endColor = new Color32(255, 0, 0, 255);

		//初始化线
		for (int i = 0; i < _list_AllDrawLine.Count; i++)
		{
			// Clears each node's used and begin flags, so revisiting a node no longer counts as a
			// repeat.
			_list_AllDrawLine[i].ResetInfo();
		}

		//错误提示
		_transWrong.gameObject.SetActive(true);
		// The last point is the one following the pointer, so the marker appears where the mistake
		// happened.
		_transWrong.position = _currentLine.GetPosition(_currentLine.positionCount - 1);
		_transWrong.DOShakeScale(1.2f).OnComplete(() =>
		{
			// Shrinking to one point keeps only the start slot, which the next OnBeginDrag
			// overwrites before adding the moving point.
			_currentLine.positionCount = 1;
			_currentLine.startColor = new Color32(255, 255, 255, 255);
			_currentLine.endColor = new Color32(255, 255, 255, 255);
            _transWrong.gameObject.SetActive(false);
			UIMenuControl.Instance.UiMaskImageState(false, false, false);
		});
	}

	/// <summary>
	/// 绘制正确
	/// </summary>
	public void DrawRight()
	{
		Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1]);

		UIMenuControl.Instance.UiMaskImageState(true, false, false);

		_isDraging = false;

		_isFirstDrag = true;

		// Unlike DrawWrong, the line is not cleared, so the finished green path stays on screen.
		_currentLine.startColor = new Color32(0, 255, 0, 255);
		_currentLine.endColor = new Color32(0, 255, 0, 255);

		//对完后回调
		if(CallBack_CompleteAll!=null)
			CallBack_CompleteAll();
	}

	/// <summary>
	/// 对比
	/// </summary>
	public void CheckComplete()
	{
		// For example, "3_1_4" becomes three entries. Split always returns at least one entry, so
		// an empty drawn list never matches and goes to DrawWrong. A non-numeric entry makes
		// int.Parse throw.
		string[] strPath = strRightPath.Split('_');

		//累计对数
		int rightValue = 0;

		//节点数量
		int pointAmount = _list_drawLine.Count;

		//如果长度一致
		if (strPath.Length == pointAmount)
		{
			// Trace with path "3_1_4" and visited values 3, 1, 4: each match raises rightValue,
			// and at the third match it reaches 3, which calls DrawRight. Visited values 3, 2, 4
			// stop at the second node with DrawWrong.
			for (int i = 0; i < pointAmount; i++)
			{
				//比对节点值不一致时
				if (int.Parse(strPath[i]) != _list_drawLine[i].Value)
				{
					DrawWrong();
					return;
				}

				//比对节点值一致时
				rightValue++;
				if (rightValue >= pointAmount)
				{
					DrawRight();
				}
			}
		}
		//绘制错误
		else
		{
			DrawWrong();
		}
	}
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
	#endregion
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○

	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
	#region 属性
	public bool IsDraging
	{
		get
		{
			return _isDraging;
		}

		set
		{
			_isDraging = value;
		}
	}

	/// <summary>
	/// Nodes add to whatever list this holds. Replacing it also changes what CheckComplete
	/// compares.
	/// </summary>
	public List<Part7_DrawLine> List_drawLine
	{
		get
		{
			return _list_drawLine;
		}

		set
		{
			_list_drawLine = value;
		}
	}

	public LineRenderer CurrentLine
	{
		get
		{
			return _currentLine;
		}

		set
		{
			_currentLine = value;
		}
	}

	/// <summary>
	/// True means no line has been started since the last reset. A node sets it false when a drag
	/// begins from it.
	/// </summary>
	public bool IsFirstDrag
	{
		get
		{
			return _isFirstDrag;
		}

		set
		{
			_isFirstDrag = value;
		}
	}
	#endregion
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
}
