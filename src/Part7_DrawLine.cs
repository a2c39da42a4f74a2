using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GameFramework;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using DG.Tweening;
using CallBackFunc = System.Action;

/// <summary>
/// 画线交互
/// </summary>
public class Part7_DrawLine : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerEnterHandler, IPointerExitHandler
{
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
	#region 变量
	//DrawLine管理
	private Part7_DrawLineManager _drawLineManager;

	//初始位置
	private Vector3 _originalPos;

	//绘制线
	private LineRenderer _currentLine;

	//节点值
	private int _value;

	//是否使用
	private bool _isUsed;

	//是否起始
	private bool _isBegin;

	//临时值
	private string strTempValue;
	#endregion
	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○

	//▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
	#region 方法
	public void InitInfo(Part7_DrawLineManager drawLineManager)
	{
		// The child text must parse as an int; a blank or non-numeric label throws here and the
		// node never registers with the manager.
		strTempValue = transform.GetChild(0).GetComponent<Text>().text;
		_value = int.Parse(strTempValue);

		_drawLineManager = drawLineManager;

		_currentLine = _drawLineManager.CurrentLine;

		_originalPos = transform.position;
		// z is fixed at -5 so the line's first point sits in front of the nodes, while OnDrag
		// writes z = 0 for the trailing point.
		_originalPos.z = -5;

		Debug.Log(_originalPos);
	}

	/// <summary>
	/// An IBeginDragHandler interface implemented method that executes when dragging starts.
	/// </summary>
	/// <param name="eventData"></param>
	public void OnBeginDrag(PointerEventData eventData)
	{
		Debug.Log(_drawLineManager.IsDraging + "      " + _drawLineManager.IsFirstDrag);
		//非首次
		if (_drawLineManager.IsDraging || !_drawLineManager.IsFirstDrag) return;

		_drawLineManager.IsDraging = true;

		//标志为非首次
		_drawLineManager.IsFirstDrag = false;

		//标志为起始
		_isBegin = true;

		// Point 0 is pinned to this node, and the extra point added next becomes the moving tip
		// that follows the pointer.
		_currentLine.SetPosition(0, _originalPos);
		_currentLine.positionCount++;
		Debug.Log("BeginDrag......");
	}

	/// <summary>
	/// Method belonging to interface IDragHandler which is activetated when the cursor moves while the pointer is still trapped on the game object.
	/// </summary>
	/// <param name="eventData"></param>
	public void OnDrag(PointerEventData eventData)
	{
		if (!_drawLineManager.IsDraging) return;

		//其它移动
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pos.z = 0;
		int posCount = _currentLine.positionCount;
		// Only the last point moves; earlier points were fixed when nodes were passed through.
		_currentLine.SetPosition(posCount - 1, pos);
	}

	/// <summary>
	/// An IEndDragHandler that executes when dragging comes to an end.
	/// </summary>
	/// <param name="eventData"></param>
	public void OnEndDrag(PointerEventData eventData)
	{
		if (!_drawLineManager.IsDraging) return;

		//非首次
		_drawLineManager.IsDraging = false;
		// Dropping the trailing tip leaves only the points placed on nodes.
		_currentLine.positionCount--;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		ThroughThis();
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		// Leaving the start node records it as the first node of the path, since entering it
		// happened before the drag began.
		if(_isBegin)
		{
			ThroughThis();
		}
	}

	public void ResetInfo()
	{
		_isUsed = false;
		_isBegin = false;
	}

	private void ThroughThis()
	{
		// Ignored unless the button is held during an active drag, so hovering never adds nodes.
		if (!(Input.GetMouseButton(0) && _drawLineManager.IsDraging)) return;

		Debug.Log("PointerEnter......");
		//未使用
		if (!_isUsed)
		{
			_isUsed = true;

			_drawLineManager.List_drawLine.Add(this);

			// The tip is snapped onto this node and a new tip is added, so each node passed
			// becomes a fixed corner of the line.
			_currentLine.SetPosition(_currentLine.positionCount - 1, transform.position);
			_currentLine.positionCount++;

			Debug.Log("enter ...");
		}
		//已经使用
		else
		{
			Debug.Log("已经使用！");
			// Passing a node twice fails the whole attempt.
			_drawLineManager.DrawWrong();
		}
	}

	public int Value
	{
		get
		{
			return _value;
		}
	}
	#endregion
}
