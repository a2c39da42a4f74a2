/*
 * Shows a permission prompt whose visible text is a child of authorization picked by the requested
 * type, and stores an optional callback for the apply button. Apply runs that callback and then
 * closes; cancel and close only close, which plays a sound and hides the panel and the chosen
 * text. Open must run before any close path, because Close hides the object that Open picked. The
 * Camera_2 type also swaps the tip content for a gif, and Close swaps them back.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RequestUserAuthorization : SingleFrameworkWithPrefab<RequestUserAuthorization>
{
    public Transform authorization;
    /// <summary>
    /// Replaced on every Open, and may be null; Request runs it only when the apply button is
    /// pressed.
    /// </summary>
    private System.Action OnOpenAction;
    [SerializeField] private GameObject btn_cancel, btn_Close, btn_Apply;
    /// <summary>
    /// Set by Open from the requested type and hidden again by Close, so it holds the text of the
    /// most recent Open.
    /// </summary>
    private GameObject openTxt;

    private void Start()
    {
        // All three buttons react on pointer down, not on a full click.
        C_EventTrigger.Add_PointEvent(btn_cancel, C_TriggerType_Point.PointerDown, Close);
        C_EventTrigger.Add_PointEvent(btn_Close, C_TriggerType_Point.PointerDown, Close);
        C_EventTrigger.Add_PointEvent(btn_Apply, C_TriggerType_Point.PointerDown, Request);
    }

    public void Open(AuthorizationType type, System.Action openAction = null )
    {
        OnOpenAction = openAction;
        gameObject.SetActive( true );
        // Restores unit scale each time the panel opens.
        transform.localScale = Vector3.one;
        Debug.Log( type + "+++++++Open+++++++++" + gameObject.activeSelf );

        switch ( type )
        {
                case AuthorizationType.Camera:
                openTxt = authorization.Find( "camera" ).gameObject;
                break;

                case AuthorizationType.PhotoLibrary:
                openTxt = authorization.Find("photoLibrary").gameObject;
                break;
            
                case AuthorizationType.Camera_2:
                openTxt = authorization.Find( "camera_2" ).gameObject;
                // Only Camera_2 hides TipContent and shows the gif; Close undoes this by checking
                // whether the gif is active.
                transform.Find( "Panel_Result/TipContent" ).gameObject.SetActive( false );
                transform.Find("Panel_Result/gif").gameObject.SetActive( true );
                break;


                default:
                break;
        }
        
        Debug.Log( "+++++++Open++++end+++++" );
        openTxt.SetActive( true );
        // Moving to last sibling draws the prompt above the other UI under the same parent.
        transform.SetAsLastSibling();
    }

    private void Request( UnityEngine.EventSystems.PointerEventData p)
    {
        if (OnOpenAction != null)
        {
            // The callback runs before Close, so the panel is still active while it executes.
            OnOpenAction();
        }
        Close();
    }

    /// <summary>
    /// The optional event argument lets the same method serve as a pointer handler and be called
    /// directly from Request.
    /// </summary>
    void Close( UnityEngine.EventSystems.PointerEventData p = null)
    {
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect( ListAudioControl.Instance.list_EffectsAudio[2] );
        gameObject.SetActive( false );
        openTxt.SetActive( false );

        var gif =  transform.Find( "Panel_Result/gif" ).gameObject;

        // The gif is active only after a Camera_2 open, so TipContent is restored only in that
        // case.
        if ( gif.activeSelf )
        {
            gif.SetActive( false );
            transform.Find( "Panel_Result/TipContent" ).gameObject.SetActive( true );
        }
    }


}
