/*
 * Gives a button press feedback: it shrinks to 85% over 0.1 s on pointer down and springs back to
 * full size on release. It does nothing while the button is missing or not interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 动画管理
/// </summary>
[RequireComponent(typeof(Button))]
public class Anim_OnBtnClick :MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    Vector3 v3Small = new Vector3(0.85f, 0.85f, 0.85f);
    Button _btnTemp;
    public void Awake()
    {
        _btnTemp = transform.GetComponent<Button>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (_btnTemp == null || !_btnTemp.interactable)
        {
            return;
        }
        transform.DOComplete(false);
        transform.DOScale(v3Small, 0.1f).SetEase(Ease.InBack);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (_btnTemp == null || !_btnTemp.interactable)
        {
            return;
        }
        // Finishes any tween still running on this transform, so the release animation starts from
        // the pressed scale.
        transform.DOComplete(false);
        transform.DOScale(v3Small, 0.1f).OnComplete(delegate ()
        {
            transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBack);
        });
    }
}
