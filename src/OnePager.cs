/*
 * Builds a pager that looks up its child widgets by fixed paths under its own transform and wires
 * up their input. Two buttons get click handlers, and dragging the image moves it to follow the
 * pointer. InitComponent must run before BindingEvent, because the listeners are attached to the
 * components it stores.
 */
using GameFramework;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static AudioManager;
using Image = UnityEngine.UI.Image;

public class OnePager : BasePager<OnePager> 
{
	public override int pagerID => 1;

	#region GameObject Cell5

    private GameObject _GameObject_Cell5;

	private const string _str_GameObject_Cell5 = "OnePage/Cell5";
    #endregion


    #region Button BtnTop

    private Button _Button_BtnTop;

    
    private const string _str_Button_BtnTop = "OnePage/Cell5/BtnTop";
    #endregion


    #region Button BtnBottom

    private Button _Button_BtnBottom;

    
    private const string _str_Button_BtnBottom = "OnePage/Cell5/BtnBottom";
    #endregion


    #region Image Img

    private Image _Image_Img;

    
    private const string _str_Image_Img = "OnePage/Cell5/Img";
    #endregion




    public override void InitComponent()
    {
    // Transform.Find returns null when a path is missing, so a renamed child makes these lines
    // throw.
    _GameObject_Cell5 = transform.Find(_str_GameObject_Cell5).gameObject;
    _Button_BtnTop = transform.Find(_str_Button_BtnTop).GetComponent<Button>();
    _Button_BtnBottom = transform.Find(_str_Button_BtnBottom).GetComponent<Button>();
    _Image_Img = transform.Find(_str_Image_Img).GetComponent<Image>();
    }

    public override void BindingEvent()
    {
        _Button_BtnTop.onClick.AddListener(Button_BtnTop_onClick);
        _Button_BtnBottom.onClick.AddListener(Button_BtnBottom_onClick);
        C_EventTrigger.Add_PointEvent(_Image_Img.gameObject, C_TriggerType_Point.BeginDrag, delegate (PointerEventData data)
        {
            
        });
        C_EventTrigger.Add_PointEvent(_Image_Img.gameObject, C_TriggerType_Point.EndDrag, delegate (PointerEventData data)
        {
            
        });
        C_EventTrigger.Add_PointEvent(_Image_Img.gameObject, C_TriggerType_Point.Drag, delegate (PointerEventData data)
        {
            Vector3 m;
            // Converts the pointer's screen position, through UICamera, to a world point on the
            // pager's rectangle plane, so the image stays under the pointer while dragged.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(PagerRectTransform, data.position, UICamera, out m);
            _Image_Img.transform.position = m;
        });
    }

    private void Button_BtnTop_onClick()
    {

    }
    private void Button_BtnBottom_onClick()
    {

    }
}
