/*
 * Acts as a forbidden zone: entering or leaving it with the left button held while drawing is on
 * deletes all strokes and resets the current digit through DrawLine.DeleteLineOnError.
 */
using GameFramework;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;
using GameFramework.GameObjects;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ObstacleObj : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (Input.GetMouseButton(0) && DrawLine.Instance.isCanDrawLine)
        {
            Debug.Log("ENTER+++++");
            DrawLine.Instance.DeleteLineOnError();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (Input.GetMouseButton(0) && DrawLine.Instance.isCanDrawLine)
        {
            Debug.Log("Delete~~~*****~~~");
            DrawLine.Instance.DeleteLineOnError();
        }
    }
}
