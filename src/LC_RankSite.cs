/*
 * Fills one leaderboard row from an LC_RankSiteInfo. InitItem first makes sure Init has cached the
 * child components, which it finds by name, then stores the info and calls UpdateItem. UpdateItem
 * writes the name, an mm:ss time, the level and the head icon, highlights the row when it belongs
 * to the logged-in user, and places a character model from LC_GameHall. ReclaimCharacter returns
 * that model to LC_GameHall.
 */
using UnityEngine;
using UnityEngine.UI;

public class LC_RankSite : LC_UpateItem {
    private Text txt_name;
    private Text txt_time;
    private LC_LevelItem level_item;
    private LC_HeadIcon m_headIcon;
    private Transform tobj_character;
    private Transform m_selfBg;
    private Transform m_self_headIcon_outline;
    private LC_RankSiteInfo rank_info;
    private LC_Character character;

    public override void Init() {
        // The isInit guard makes Init run once, so InitItem can call it on every rebind without
        // repeating the Find lookups.
        if (isInit) {
            return;
        }
        isInit = true;
        txt_name = transform.Find("name").GetComponent<Text>();
        txt_time = transform.Find("time").GetComponent<Text>();
        level_item = transform.Find("level_item").GetComponent<LC_LevelItem>();
        tobj_character = transform.Find("character");
        m_headIcon = transform.Find("headIcon").GetComponent<LC_HeadIcon>();
        m_selfBg = transform.Find("selfBg");
        // The outline is found under the head icon's transform, not under the row, so it must be a
        // child of "headIcon".
        m_self_headIcon_outline = m_headIcon.transform.Find("headIcon_outline_self");
    }

    public void InitItem(LC_RankSiteInfo info) {
        Init();
        rank_info = info;
        UpdateItem();
    }

    public override void UpdateItem() {
        txt_name.text = rank_info.playerInfo.name;

        // Example: time 125 gives min 2 and sec 5, shown as "02:05"; only values below 10 get a
        // leading zero, so 100 minutes or more print three digits.
        int min = Mathf.FloorToInt(rank_info.time / 60f);
        int sec = rank_info.time % 60;
        string str_min = string.Empty;
        string str_sec = string.Empty;
        str_min = min < 10 ? "0" + min.ToString() : min.ToString();
        str_sec = sec < 10 ? "0" + sec.ToString() : sec.ToString();
        txt_time.text = string.Format("{0}:{1}", str_min, str_sec);

        level_item.InitItem(rank_info.playerInfo.level);
        m_headIcon.InitItem(rank_info.playerInfo.headIcon);

        // is_self compares the entry's id with the logged-in UID and switches the name color, the
        // self background and the head outline together.
        bool is_self = rank_info.playerInfo.id == Global.userInfo.UID;
        txt_name.color = is_self ? new Color(0.84f, 0.22f, 0.93f, 1) : Color.white;
        m_selfBg.gameObject.SetActive(is_self);
        m_self_headIcon_outline.gameObject.SetActive(is_self);

        InitCharacter();
    }

    public void InitCharacter() {
        // The animation name comes from GetCharacterIdleName; the model is reparented under the
        // "character" slot and reset to its origin and unit scale.
        character = SingleFrameworkWithPrefab<LC_GameHall>.Instance.GetCharacter(rank_info.playerInfo.character, rank_info.playerInfo.sex, GetCharacterIdleName());
        character.transform.parent = tobj_character;
        character.transform.localPosition = Vector3.zero;
        character.transform.localScale = Vector3.one;
    }

    private string GetCharacterIdleName() {
        // Winning entries play "idle", all others play "lose".
        return rank_info.isWin ? "idle" : "lose";
    }

    public void ReclaimCharacter() {
        // Clearing the field after reclaiming makes a second call do nothing.
        if (character != null) {
            SingleFrameworkWithPrefab<LC_GameHall>.Instance.ReclaimCharacter(character);
            character = null;
        }
    }
}
