using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using UnityEngine;

/// <summary>
/// 连线题
/// </summary>
public class Canvas_Part7_3_old : BasePart<Canvas_Part7_3_old>
{
	private Part7_DrawLineManager _drawLineManager;
	private const string _str_DrawLineManager = "DrawLineManager";

	protected override void Awake()
	{
		base.Awake();

		InitInfo();
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		// Subscribing in OnEnable and unsubscribing in OnDisable keeps these handlers attached
		// whenever the panel is active.
		SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += _drawLineManager.CheckComplete;
		_drawLineManager.CallBack_CompleteAll += CompleteAll;
	}

	protected override void OnDisable()
	{
		base.OnDisable();

		SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= _drawLineManager.CheckComplete;
		_drawLineManager.CallBack_CompleteAll -= CompleteAll;
	}

	/// <summary>
	/// 初始化相关信息
	/// </summary>
	private void InitInfo()
	{
		_drawLineManager = transform.Find(_str_DrawLineManager).GetComponent<Part7_DrawLineManager>();
	}

	/// <summary>
	/// 全部完成
	/// </summary>
	private void CompleteAll()
	{
		// This screen always ends the level when the path is complete; it never moves to a
		// following puzzle.
		LevelManager.Instance.GameOver(true);
	}
}
