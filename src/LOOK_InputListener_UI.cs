/*
 * Checks each frame whether a press began, from the first touch or any of the three mouse buttons,
 * and whether it landed over a UI element.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LOOK_InputListener_UI : MonoBehaviour
{
    private void Update()
    {
        if (Input.touchCount > 0&& Input.GetTouch(0).phase == TouchPhase.Began || (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2)))
        {
            // Mouse presses use id -1, the mouse pointer's id for IsPointerOverGameObject.
            int pointerId = Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1;
            if (!EventSystem.current.IsPointerOverGameObject(pointerId))
            {
            }
        }
    }
}
