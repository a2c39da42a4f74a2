/*
 * Shows a pop-up panel for a player, filled with that player's name, head icon and level. The
 * first entry sends a one-time analytics event. The panel is moved to the front and its first
 * child scales up from nothing. Only after that tween ends does a tap on the panel start the game
 * hall guide, hide the panel and destroy it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LC_InviePanel : SingleFrameworkWithPrefab<LC_InviePanel>
{
    public void Init(LC_PlayerInfo _info)
    {
        // The flag is cleared before the event is sent, so "pk_invie" is reported only on a call
        // made while FirstEnterInvie is still true.
        if (LC_PersistentData.Instance.FirstEnterInvie)
        {
            LC_PersistentData.Instance.FirstEnterInvie = false;
            ToolKit.UM_Event("pk_invie");
        }
        // Making the panel the last sibling draws it above the other children of the same parent.
        transform.SetAsLastSibling();
        var item = transform.GetChild(0);
        item.localScale = Vector3.zero;
        // The tap handler is bound inside OnComplete, so taps during the 0.5 s pop-in do nothing.
        item.DOScale(Vector3.one, 0.5f).OnComplete(() =>
        {
            C_EventTrigger.Add_PointEvent(transform.gameObject, C_TriggerType_Point.PointerDown, p =>
            {
                SingleFrameworkWithPrefab<LC_GameHall>.Inst.StartGuide();
                transform.gameObject.SetActive(false);
                // The object is already inactive, so the 0.5 s delay before Destroy has no visible
                // effect.
                Destroy(transform.gameObject, 0.5f);
            });
        });
        // The children "headIcon", "levelItem" and "name" must exist under the first child, or
        // Find returns null and the GetComponent call throws.
        var headItem = item.Find("headIcon").GetComponent<LC_HeadIcon>();
        var levelItem = item.Find("levelItem").GetComponent<LC_LevelItem>();
        var nameItem = item.Find("name").GetComponent<Text>();
        nameItem.text = _info.name;
        headItem.InitItem(_info.headIcon);
        levelItem.InitItem(_info.level);
    }
    private void BindCloseEvent()
    {
        C_EventTrigger.Add_PointEvent(transform.gameObject, C_TriggerType_Point.PointerDown, p =>
        {
            SingleFrameworkWithPrefab<LC_GameHall>.Inst.StartGuide();
            transform.gameObject.SetActive(false);
            Destroy(transform.gameObject, 0.5f);
        });
    }
    private void OnPanelPointerDown(UnityEngine.EventSystems.PointerEventData p)
    {
        {
            SingleFrameworkWithPrefab<LC_GameHall>.Inst.StartGuide();
            transform.gameObject.SetActive(false);
            Destroy(transform.gameObject, 0.5f);
        }
    }
}
