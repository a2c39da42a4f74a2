/*
 * A draggable bridge piece in a Canvas_Part6_3 scene. Dragging lifts it onto the canvas and it
 * follows the mouse. Dropping it on an object tagged Grid hands it to OnBridgeClick, and dropping
 * it anywhere else returns it to its original parent. Awake requires an enclosing Canvas that
 * carries a Canvas_Part6_3 component and a child named Camera. The colour methods tint the image
 * as feedback, and RestPos tints it back to white.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components;

public class BridgeInfo : MonoBehaviour, IBeginDragHandler,IEndDragHandler,IDragHandler, ICanvasRaycastFilter
{
    public int BridgeLength;
    public bool isUp;
    public int indexTarget;

    private Transform trans_Parent;
    private Image _image;

    Color32 greenC = new Color32(0, 255, 0, 255);
    Color32 yellowC = new Color32(255, 255, 0, 255);
    Color32 normalC = new Color32(255, 255, 255, 255);

    private Transform _canvasTra;
    private Camera _canvasCamera;

    private Canvas_Part6_3 canvasPart6_3;
    private bool _isRaycastLocation = true;
    private bool _isInGrid;

    public Image ImageBridge
    {
        get { return _image; }
        set { _image = value; }
    }

    private void Awake()
    {
        // The home parent is captured once here. RestPos always returns the piece to it.
        trans_Parent = transform.parent;
        _image = transform.GetComponent<Image>();
        _canvasTra = transform.GetComponentInParent<Canvas>().transform;
        canvasPart6_3 = _canvasTra.GetComponent<Canvas_Part6_3>();
        _canvasCamera = _canvasTra.Find("Camera").GetComponent<Camera>();

    }

    /// <summary>
    /// DOComplete first finishes any colour tween still running on the image, so the fade back to
    /// white is not overridden by a green or yellow tween in progress.
    /// </summary>
    public void RestPos(float animTime = 0.7f)
    {
        transform.SetParent(trans_Parent);
        transform.DOLocalMove(Vector3.zero, animTime);
        _image.DOComplete();
        _image.DOColor(normalC, 0.2f);
    }

    public void DoColorGreenC()
    {
        _image.DOColor(greenC, 0.2f);
    }

    public void DoColorYellowC()
    {
        _image.DOColor(yellowC, 0.2f);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        transform.SetParent(_canvasTra);
        transform.SetAsLastSibling();
        // While dragging, raycasts pass through the piece, so OnEndDrag sees what lies beneath it.
        _isRaycastLocation = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Follows the mouse through the canvas camera. z is zeroed to keep the piece on the canvas
        // plane.
        mousePosTemp = _canvasCamera.ScreenToWorldPoint(Input.mousePosition);
        mousePosTemp.z = 0;
        transform.position = mousePosTemp;
    }
    Vector3 mousePosTemp;

    public void OnEndDrag(PointerEventData eventData)
    {
        RaycastResult result = eventData.pointerCurrentRaycast;
        GameObject gameobject = result.gameObject;
        Debug.Log(_isRaycastLocation + "`fdf");
        if (gameobject != null)
        {
            Debug.Log(gameobject.name);
            if (gameobject.CompareTag("Grid"))
            {
                // Canvas_Part6_3 decides what happens to a bridge dropped on a grid. This piece
                // does not reposition itself there.
                canvasPart6_3.OnBridgeClick(this);
            }
            else
            {
                RestPos();
            }
        }
        else
        {
            Debug.Log("没有物体");
            RestPos();
        }
        // Taking raycasts again lets the bridge be picked up for another drag.
        _isRaycastLocation = true;
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return _isRaycastLocation;
    }
}
