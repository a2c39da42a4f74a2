/*
 * Shows one seat in a room: either an empty placeholder or a player's name, level badge, seat
 * type, ready mark, close button and character model. SetPlayer is the main entry point and runs
 * the steps in order. It returns any old character model, stores the info and toggles the empty or
 * ready views, applies the seat type and state, and then spawns the character only if the seat
 * holds a player. SetEmpty calls SetPlayer with a placeholder whose id is empty, keeping the
 * current seat type and state. The close button empties the seat and asks LC_Room to add an AI
 * player.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using XLua;
using DG.Tweening;

[Hotfix]
public class LC_RoomSite : LC_UpateItem
{
    #region UI

    private Text txt_name;

    private LC_LevelItem level_item;

    private Transform tobj_site_type;

    private Transform tobj_state;

    private Transform tobj_character;

    private GameObject obj_null;

    private GameObject obj_ready;

    private GameObject btn_close;

    #endregion

    [HideInInspector]
    public LC_PlayerInfo player_info;

    private LC_Character character;

    private LC_PlayerInfo empty_info = new LC_PlayerInfo { id = string.Empty, name = string.Empty };

    private Site_State site_state;

    private Site_Type site_type = Site_Type.Other;

    public override void Init()
    {
        // The guard lets InitItem call Init on every SetPlayer, while child lookups and the
        // pointer handler are registered only once.
        if (isInit)return;
        isInit = true;
        obj_null = transform.Find("null").gameObject;
        obj_ready = transform.Find("ready").gameObject;
        txt_name = obj_ready.transform.Find("name").GetComponent<Text>();
        level_item = obj_ready.transform.Find("level_item").GetComponent<LC_LevelItem>();
        tobj_site_type = obj_ready.transform.Find("type");
        tobj_state = obj_ready.transform.Find("state");
        tobj_character = obj_ready.transform.Find("character");

        btn_close = obj_ready.transform.Find("btn_close").gameObject;
        isInit = true;

        // Pressing close plays the room's removal effect, clears this seat and then has LC_Room
        // start filling seats with AI players.
        C_EventTrigger.Add_PointEvent(btn_close, C_TriggerType_Point.PointerDown, (PointerEventData p) => {


            SingleFrameworkWithPrefab<LC_Room>.Inst.PlayDeletePlayerEffect();
            SetEmpty();
            SingleFrameworkWithPrefab<LC_Room>.Instance.StartAddAINPC();


        });



    }

    /// <summary>
    /// Stores the info and refreshes it; the seat's type, state and model are set only when this is
    /// called through SetPlayer.
    /// </summary>
    public void InitItem(LC_PlayerInfo info)
    {
        Init();

        player_info = info;
        UpdateItem();
    }

    public override void UpdateItem()
    {
        txt_name.text = player_info.name;


        // The null and ready children are mutually exclusive, both driven by whether the player id
        // is empty.
        obj_null.SetActive(IsEmpty());
        obj_ready.SetActive(!IsEmpty());


        InitLevel(player_info.level,player_info.sex);
    }
    /// <summary>
    /// 角色类型
    /// </summary>
    public void InitSiteType(Site_Type type)
    {
        site_type = type;
        //角色类型
        for (int i = 0; i < tobj_site_type.childCount; i++)
        {
            tobj_site_type.GetChild(i).gameObject.SetActive(false);
        }
        // Child 0 marks the room master and child 1 marks a friend; Other leaves every marker
        // hidden.
        switch (site_type)
        {
            case Site_Type.Master:
                //房主
                tobj_site_type.GetChild(0).gameObject.SetActive(true);
                break;
            case Site_Type.Friend:
                //好友
                tobj_site_type.GetChild(1).gameObject.SetActive(true);
                break;
            case Site_Type.Other:
                //陌生人
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 状态
    /// </summary>
    public void InitSiteState(Site_State state)
    {
        site_state = state;

        // Starts LC_Room's begin-button check as a coroutine on this seat, so it re-runs whenever
        // any seat's state changes.
        StartCoroutine(SingleFrameworkWithPrefab<LC_Room>.Instance.CheckBtn_Begin_State());

        // The master seat never shows a state; other seats show child 1 only when Ready.
        if (site_type == Site_Type.Master)
        {
            tobj_state.gameObject.SetActive(false);
        }
        else
        {
            tobj_state.gameObject.SetActive(true);
            //准备状态
            tobj_state.GetChild(1).gameObject.SetActive(site_state == Site_State.Ready);
        }

    }

    /// <summary>
    /// 按钮
    /// </summary>
    public void InitBtn_close()
    {
        // The close button is hidden on the master's seat and on the local user's own seat, so
        // neither can be removed here.
        if (site_type == Site_Type.Master || IsSelfSite())
        {
            btn_close.SetActive(false);
        }
        else
        {
            btn_close.SetActive(true);
        }
    }


    /// <summary>
    /// 角色
    /// </summary>
    private void InitCharacter()
    {

        character = SingleFrameworkWithPrefab<LC_GameHall>.Instance.GetCharacter(player_info.character, player_info.sex, "idle");
        // The model is reparented under the character node and placed at its first child's local
        // position with unit scale.
        character.transform.parent = tobj_character;
        character.transform.localPosition = tobj_character.GetChild(0).localPosition;
        character.transform.localScale = Vector3.one;


    }
    private void ReclaimCharacter()
    {
        if (character != null)
        {
            SingleFrameworkWithPrefab<LC_GameHall>.Instance.ReclaimCharacter(character);
        }
    }
    /// <summary>
    /// 等级
    /// </summary>
    public void InitLevel(int level, Sex_Type sex)
    {
        // Only toggles the badge's visibility; the level value itself is applied by
        // level_item.InitItem in SetPlayer.
        if (IsEmpty())
        {
            level_item.gameObject.SetActive(false);
            return;
        }
        else
        {
            level_item.gameObject.SetActive(true);
        }
    }



    /// <summary>
    /// 清空
    /// </summary>
    public void SetEmpty()
    {
        // Keeps the seat's current type and state, so an emptied friend seat still shows the
        // friend marker.
        SetPlayer(empty_info, site_type, site_state);
    }

    /// <summary>
    /// 是否准备
    /// </summary>
    public bool IsReady()
    {
        return site_state == Site_State.Ready;
    }

    /// <summary>
    /// 设置玩家信息
    /// </summary>
    public void SetPlayer(LC_PlayerInfo info, Site_Type type, Site_State state)
    {
        //回收角色
        if (character != null)
        {
            // Returns the previous model before the new info is applied, so changing players does
            // not stack two models.
            SingleFrameworkWithPrefab<LC_GameHall>.Instance.ReclaimCharacter(character);
            character = null;
        }

        InitItem(info);
        InitSiteType(type);
        InitSiteState(state);
        level_item.InitItem(info.level);

        InitBtn_close();

        if (!IsEmpty())
        {
            InitCharacter();
        }
        else
        {
            ReclaimCharacter();
        }
    }


    public bool IsEmpty()
    {
        // Null and empty ids both count as an empty seat, which matches the placeholder's empty
        // id.
        return string.IsNullOrEmpty(player_info.id);
    }

    public bool IsSelfSite() {
        // Compares with the logged-in user's UID to decide whether the close button is offered.
        return player_info.id == Global.userInfo.UID;
    }

}
