/*
 * Marks one point of a digit's path and checks that the pointer reaches the points in order.
 * WriteNumberCtrl calls InitInfo with the point's place in the sequence and whether a stroke may
 * start or end on it. Entering or pressing on the point while drawing passes it only if the
 * previous point has passed. Skipping a point, or entering one that has already passed, deletes
 * the lines through DrawLine. Passing the last point calls WriteSuccess on the controller.
 */
using GameFramework;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;
using GameFramework.GameObjects;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class IsNum : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{
    /// <summary>
    /// Position of this point in WriteNumberCtrl.list_Number, which equals its child index under
    /// the digit.
    /// </summary>
    private int _indexOfSequence;

    private bool _isPass;
    public bool IsPass
    {
        get
        {
            return _isPass;
        }
        set
        {
            _isPass = value;
        }
    }

    private bool _isPointerUp;
    public bool IsPointerUp
    {
        get
        {
            return _isPointerUp;
        }
        set
        {
            _isPointerUp = value;
        }
    }

    private bool _isCanBegin;

    public bool IsCanBegin
    {
        get
        {
            return _isCanBegin;
        }
        set
        {
            _isCanBegin = value;
        }
    }

    private WriteNumberCtrl writeNum_drawLine;


    /// <summary>
    /// Clears the pass flag, so calling this again resets the point.
    /// </summary>
    public void InitInfo(int _index, bool isPointerUp, bool iscanBegin, WriteNumberCtrl drawLine)
    {
        _indexOfSequence = _index;
        IsPass = false;
        _isPointerUp = isPointerUp;
        _isCanBegin = iscanBegin;
        writeNum_drawLine = drawLine;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Entering a point that has already passed counts as going back over the path and removes
        // the drawing.
        if (_isPass)
        {
            DrawLine.Instance.DeleteLineOnError();
        }
        else
        {
            ThroughThePrefabs();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving a passed point where lifting is allowed, while the button is still held and
        // drawing is on, also removes the drawing.
        if (IsPass && Input.GetMouseButton(0) && DrawLine.Instance.isCanDrawLine && IsPointerUp)
        {
            DrawLine.Instance.DeleteLineOnError();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Only a press on an unpassed start point turns drawing on. A press elsewhere leaves
        // isCanDrawLine unchanged, so ThroughThePrefabs returns early if drawing was off.
        if (_isCanBegin && !_isPass)
        {
            DrawLine.Instance.isCanDrawLine = true;
        }
        ThroughThePrefabs();
    }

    private void ThroughThePrefabs()
    {
        if (IsPass || !Input.GetMouseButton(0) || !DrawLine.Instance.isCanDrawLine)
        {
            return;
        }
        // For example, point 3 passes only if list_Number[2] has passed. Point 0 passes whenever
        // drawing is active.
        if (_indexOfSequence > 0)
        {
            if (writeNum_drawLine.list_Number[_indexOfSequence - 1]._isPass)
            {
                IsPass = true;
            }
            else
            {
                Debug.Log("跳过了判定图 ");
                DrawLine.Instance.DeleteLineOnError();
                return;
            }
        }
        else
        {
            IsPass = true;
        }
        if (_isPass)
        {
            // Lets the controller reveal the next section when this index is just before or at its
            // split.
            writeNum_drawLine.RestImageActive(_indexOfSequence);
            DrawLine.Instance.listPassNum.Add(this);
        }
        SuccessOrFail();
    }

    private void SuccessOrFail()
    {
        // Passing the last point in list_Number completes the digit.
        if (IsPass && _indexOfSequence == writeNum_drawLine.list_Number.Count - 1)
        {
            writeNum_drawLine.WriteSuccess();
        }
    }
}
