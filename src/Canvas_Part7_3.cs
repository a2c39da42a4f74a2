/*
 * Runs a tap-then-draw puzzle: a BtnClickManager records the buttons pressed in order, and a
 * LineRenderDrawLine draws a line through their positions. Submit calls the manager's
 * CheckComplete. A correct order draws the whole path, and a wrong one records a mistake and draws
 * up to the bad index. When the line has been drawn, either the next panel takes over or the level
 * ends, and a wrong drawing hands the index back to the manager to reset from there. A following
 * panel means this is the second puzzle, with three pre-linked points.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 点击5个地球，箭头会指到地球中心的方向，点完5个，出现一个想要的月亮，月亮对准地球，进行连线
/// </summary>
public class Canvas_Part7_3 : BasePart<Canvas_Part7_3>
{
	private BtnClickManager _btnClickManager;
	private const string _str_BtnManager = "BtnManager";

	/// <summary>
	/// Line绘制
	/// </summary>
	public LineRenderDrawLine _lineRenderDrawLine;

	/// <summary>
	/// 下一个题目
	/// </summary>
	public Canvas_Part7_3 nextGamePanel;

	/// <summary>
	/// 第二题 UI control
	/// </summary>
	private UIBtnControl _uiBtnCtrl;

	/// <summary>
	/// Only the puzzle number shown in the wrong-answer message. It is 1 by default and 2 when a
	/// next panel exists.
	/// </summary>
	private int _nowState = 1;

	/// <summary>
	/// Line绘制开始节点数量
	/// </summary>
	[HideInInspector]
	public int _lineBegeinCount = 1;

	protected override void Awake()
	{
		base.Awake();

		// Awake runs before OnEnable in Unity, so the button manager is found here before OnEnable
		// subscribes to it.
		InitInfo();
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += _btnClickManager.CheckComplete;
		_btnClickManager.CallBack_Complete += CompleteClickBtn;
		_btnClickManager.CallBack_Wrong += CompleteWrongClick;
		_btnClickManager.CallBack_FirstGuideComplete += CompleteFirstGuide;
		_lineRenderDrawLine.CallBack_CompleteDrawLine += CompleteDrawLine;
		_lineRenderDrawLine.CallBack_WrongComplete += WrongDrawLine;
	}

	protected override void OnDisable()
	{
		base.OnDisable();

		SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= _btnClickManager.CheckComplete;
		_btnClickManager.CallBack_Complete -= CompleteClickBtn;
		_btnClickManager.CallBack_Wrong -= CompleteWrongClick;
		_btnClickManager.CallBack_FirstGuideComplete -= CompleteFirstGuide;
		_lineRenderDrawLine.CallBack_CompleteDrawLine -= CompleteDrawLine;
		_lineRenderDrawLine.CallBack_WrongComplete -= WrongDrawLine;
	}

	protected override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// 初始化相关信息
	/// </summary>
	private void InitInfo()
	{
		_btnClickManager = transform.Find(_str_BtnManager).GetComponent<BtnClickManager>();
        if (nextGamePanel != null)
        {
			_nowState = 2;
			_lineBegeinCount = 3;
			// The UI control is fetched only in this case, and CompleteDrawLine uses it only in
			// the same next-panel branch.
			_uiBtnCtrl = transform.GetComponent<UIBtnControl>();
		}

		// Tells the line drawer how many leading vertices are already fixed, so its animation
		// starts after them.
		_lineRenderDrawLine.lineBegeinCount = _lineBegeinCount;
	}

	/// <summary>
	/// 完成第一次引导
	/// </summary>
	private void CompleteFirstGuide()
	{
		_lineRenderDrawLine.SetFirstLineRenderPos(_btnClickManager.List_pressBtn);
	}

	/// <summary>
	/// 点击完所有Btn
	/// </summary>
	private void CompleteClickBtn()
	{
		List<Vector3> listV3 = new List<Vector3>();
		foreach (BtnClickForPath each in _btnClickManager.List_pressBtn)
		{
			listV3.Add(each.transform.position);
		}
		// Passing -1 as the wrong index marks this as a correct, complete path.
		_lineRenderDrawLine.SetLineRendererPos(listV3, -1);
	}

	/// <summary>
	/// 完成点击错误的信息
	/// </summary>
	/// <param name="indexWrong"></param>
	private void CompleteWrongClick(int indexWrong)
	{
		List<Vector3> listV3 = new List<Vector3>();
		foreach (BtnClickForPath each in _btnClickManager.List_pressBtn)
		{
			listV3.Add(each.transform.position);
		}
		Debug.Log("错误...并记录次数");
		// Records the mistake before the drawing starts, so it is logged even though the player
		// only sees it after the animation.
		LevelManager.Instance.GetWrong("12宫格第" + _nowState + "题选择路径错误", "");
		_lineRenderDrawLine.SetLineRendererPos(listV3, indexWrong);
	}

	/// <summary>
	/// 完成绘制
	/// </summary>
	private void CompleteDrawLine()
	{
        if (nextGamePanel != null)
        {
			OnSendRight(false, true);
			SingleFrameworkWithPrefab<UIMenuControl>.Instance.GameOver(()=> 
			{
				// Resets the shared line drawer before this panel is hidden and the next one is
				// shown. The next panel then starts with its own tip voice.
				_lineRenderDrawLine.RestInfo(1, true);
				gameObject.SetActive(false);
				nextGamePanel.gameObject.SetActive(true);
				_uiBtnCtrl.audioTipsIndexOfGameTips = 1;
				SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayAudioTipsVoice(1, _uiBtnCtrl.GameTipsTalk, false);
			}, true);
			return;
        }
		OnSendRight(true, true);
		LevelManager.Instance.GameOver(true);
	}

	/// <summary>
	/// 会做错误
	/// </summary>
	/// <param name="indexWrong"></param>
	private void WrongDrawLine(int indexWrong)
    {
		Debug.Log("zzzzzddd");
		// The button manager is rewound to the wrong index so the player can continue from the
		// last correct press.
		_btnClickManager.RestInfo(indexWrong);
    }
}
