using GameFramework;
using GameFramework.Core;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure.Levels.Behaviours;
using GameFramework.GameStructure.Levels.Actions;
using GameFramework.Localization;
using GameFramework.Activities;
using GameFramework.GameStructure;
using GameFramework.Activities.UnityUI;
using GameFramework.ActivityStructure;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Characters;
using GameFramework.GameObjects.Characters.Behaviours;
using GameFramework.GameObjects.Objects.Behaviours;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// An area that must not be crossed; entering or leaving it mid-stroke resets the digit.
/// </summary>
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
