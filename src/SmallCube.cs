/*
 * Marks an obstacle cell. While the left button is held and a line is being drawn, the pointer
 * entering or leaving the cell calls the manager's DrawWrong, which fails the drawing.
 */
using DG.Tweening;
using GameFramework;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CallBackFunc = System.Action;

public class SmallCube : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
	#region 变量
	//DrawLine管理
	private Part7_DrawLineManager _drawLineManager;
	#endregion
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○

	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
	#region 方法
	private void Awake()
	{
		InitInfo();
	}

	private void Start()
	{

	}

	/// <summary>
	/// 初始化map信息
	/// </summary>
	private void InitInfo()
	{
		// Searches this object and its ancestors. Without a manager above it, the pointer handlers
		// would throw.
		_drawLineManager = transform.GetComponentInParent<Part7_DrawLineManager>();
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		//途径线时
		if (!(Input.GetMouseButton(0) && _drawLineManager.IsDraging)) return;

		//绘制错误
		_drawLineManager.DrawWrong();
	}

	/// <summary>
	/// DrawWrong sets IsDraging false, so the exit that follows an enter returns early instead of
	/// failing the drawing twice.
	/// </summary>
	public void OnPointerExit(PointerEventData eventData)
	{
		//途径线时
		if (!(Input.GetMouseButton(0) && _drawLineManager.IsDraging)) return;

		//绘制错误
		_drawLineManager.DrawWrong();
	}
	#endregion
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
}
