/*
 * Drives the character-selection screen: it gathers the per-character item buttons from a scroll
 * view, moves two Spine light animations onto the chosen item and plays a voice clip that depends
 * on the player's sex, shows a floating skill tooltip, and runs a buy panel that spends energy to
 * unlock a character and then switches to a share layout. Init must run first, because it fills
 * the unlock cost table, caches child components and binds the back and share buttons; InitUI then
 * builds the item array lazily and highlights the saved character. The selection lives in
 * LC_PersistentData.Instance.SelfInfo.character, and the id captured in OnEnable is compared on
 * exit to decide whether to post the choice to the server. A successful unlock records
 * m_lastUnlockId, which gates sharing; sharing uploads a rendered card image and hands its URL to
 * the share SDK.
 */
using DG.Tweening;
using Spine.Unity;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LC_SelectCharacter : SingleFrameworkWithPrefab<LC_SelectCharacter>
{
    /// <summary>
    /// 灯光动画
    /// </summary>
    private SkeletonGraphic ani_light;
    /// <summary>
    /// Second light, a one-shot overlay drawn above the item, hidden again 1.2 seconds after each
    /// selection by t_light2.
    /// </summary>
    private SkeletonGraphic ani_light2;

    private GameObject btn_Back;

    /// <summary>
    /// 已解锁的按钮
    /// </summary>
    private LC_SelectItem[] select_items;

    /// <summary>
    /// 技能提示文本
    /// </summary>
    private Text m_txt_tip;

    /// <summary>
    /// 解锁面板
    /// </summary>
    private Transform m_tobj_buyPanel;

    /// <summary>
    /// 解锁面板-能量值文本
    /// </summary>
    private Text m_bP_txtBuyEnergy;

    /// <summary>
    /// 解锁面板-关卡地形
    /// </summary>
    private LC_LevelItem m_bP_levelItem;

    /// <summary>
    /// 解锁面板-角色
    /// </summary>
    private Transform m_bP_character;

    /// <summary>
    /// 解锁面板-技能信息 
    /// </summary>
    private LC_SkillInfo m_skillInfo;

    /// <summary>
    /// 解锁面板-购买按钮 
    /// </summary>
    private Button m_bP_btnBuy;

    /// <summary>
    /// 解锁面板-WeChat分享按钮 
    /// </summary>
    private Button m_bP_btn_shareWeChat;

    /// <summary>
    /// 解锁面板-QQ分享按钮 
    /// </summary>
    private Button m_bP_btn_shareQ;

    /// <summary>
    /// 解锁面板里3D角色
    /// </summary>
    private LC_Character m_bP_LC_character;

    /// <summary>
    /// Boys和Girls的声音
    /// </summary>
    [SerializeField]
    private AudioClip[] m_boyClips;

    /// <summary>
    /// Indexed by character id like m_boyClips; PlayCharacterAudioClips ignores ids outside either
    /// array.
    /// </summary>
    [SerializeField]
    private AudioClip[] m_girlClips;

    /// <summary>
    /// 技能提示文本
    /// </summary>
    private string[][] m_skillTips;

    /// <summary>
    /// 播放音效
    /// </summary>
    [HideInInspector]
    public AudioSource m_audioSource;

    /// <summary>
    /// 技能按钮
    /// </summary>
    [HideInInspector]
    public Transform skills;

    /// <summary>
    /// 解锁能量值
    /// </summary>
    private int[] unlock_energy;

    /// <summary>
    /// 灯光动画位置
    /// </summary>
    private Vector3 pos_ani_light;
    /// <summary>
    /// Both offsets are filled together on the first SelectLight call, while pos_ani_light still
    /// equals Vector3.zero.
    /// </summary>
    private Vector3 pos_ani_light2;

    /// <summary>
    /// Character id and skill button index of the tooltip now showing, both -1 when it is closed;
    /// tapping the same pair again closes it.
    /// </summary>
    private int m_lastSkillId = -1;
    private int m_lastSkillIndex = -1;

    /// <summary>
    /// Character unlocked during this visit; Share does nothing while it is 0 or below, and leaving
    /// the screen resets it to -1.
    /// </summary>
    private int m_lastUnlockId = -1;

    /// <summary>
    /// Character id read when the screen is enabled, compared on exit so only a changed selection
    /// is posted.
    /// </summary>
    private int m_lastSelectId = -1;

    /// <summary>
    /// 进入方式
    /// </summary>
    private string enter_type;
    /// <summary>
    /// When enter_type equals this, back calls ReturnRoom; any other value re-shows the room and
    /// broadcasts a player-join message.
    /// </summary>
    private const string default_enter = "room";

    /// <summary>
    /// Pending call that hides ani_light2, kept so a quick reselection can kill it before it hides
    /// the newly placed light.
    /// </summary>
    private Tween t_light2;

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        // Order matters: InitUI reads unlock_energy, and BindingEvent uses the buttons that
        // InitComponent looks up.
        InitUnlockEnergy();

        InitComponent();

        BindingEvent();
    }

    private void OnEnable()
    {
        m_lastSelectId = LC_PersistentData.Instance.SelfInfo.character;
    }

    /// <summary>
    /// 当主界面打开
    /// </summary>
    /// <param name="_enter_type"></param>
    public void InitUI(string _enter_type = default_enter)
    {
        enter_type = _enter_type;

        CheckUnlockCharacterOne();

        // Items are collected only on the first call. Each Content child holds its LC_SelectItem
        // in its own first child, and the array index doubles as the character id for cost,
        // big-level name and selection, so unlock_energy needs an entry for every item.
        if (select_items == null)
        {
            Transform content = transform.Find("gameScrollViewRoot/ScrollView_LeftToRight/Viewport/Content");
            select_items = new LC_SelectItem[content.childCount];
            for (int i = 0; i < content.childCount; i++)
            {
                LC_SelectItem item = content.GetChild(i).GetChild(0).GetComponent<LC_SelectItem>();
                select_items[i] = item;
            }
        }

        for (int i = 0; i < select_items.Length; i++)
        {
            LC_SelectItem item = select_items[i];
            string bigLevelName = LC_GameHall.Instance.levelManager.GetBigLevelName(i);
            item.InitItem(unlock_energy[i], bigLevelName);

            if (i == LC_PersistentData.Instance.SelfInfo.character)
            {
                SelectLight(item);
            }
        }

        // Re-parents the tooltip container under the holder of the fifth item, so at least five
        // items must exist.
        m_txt_tip.transform.parent.SetParent(select_items[4].transform.parent);
    }

    /// <summary>
    /// 当木星接口返回时更新
    /// </summary>
    public void UpdateItemUI()
    {
        // Re-runs the free unlock check before refreshing, so a registration that just finished
        // shows up on the items.
        CheckUnlockCharacterOne();

        for (int i = 0; i < select_items.Length; i++)
        {
            LC_SelectItem item = select_items[i];
            item.UpdateItem();
        }
    }

    private void InitComponent()
    {
        btn_Back = transform.Find("btn_back").gameObject;
        ani_light = transform.Find("ani_light").GetComponent<SkeletonGraphic>();
        ani_light2 = transform.Find("ani_light2").GetComponent<SkeletonGraphic>();
        m_txt_tip = transform.Find("LC_Tip/Text").GetComponent<Text>();
        // The AudioSource sits on this same GameObject and is paused both on back and on selecting
        // a character.
        m_audioSource = transform.GetComponent<AudioSource>();

        m_tobj_buyPanel = transform.Find("buyPanel");
        m_bP_txtBuyEnergy = m_tobj_buyPanel.Find("txt_energy").GetComponent<Text>();
        m_bP_levelItem = m_tobj_buyPanel.Find("level_item").GetComponent<LC_LevelItem>();
        m_bP_character = m_tobj_buyPanel.transform.Find("character");
        m_skillInfo = m_tobj_buyPanel.transform.Find("skillInfo").GetComponent<LC_SkillInfo>();
        m_bP_btnBuy = m_tobj_buyPanel.transform.Find("btn_buy").GetComponent<Button>();
        m_bP_btn_shareWeChat = m_tobj_buyPanel.transform.Find("btn_shareWeChat").GetComponent<Button>();
        m_bP_btn_shareQ = m_tobj_buyPanel.transform.Find("btn_shareQ").GetComponent<Button>();

        skills = transform.Find("skills");

        // The share result handler is registered only if a share SDK object already exists when
        // Init runs.
        if (Global.shareSDK != null)
        {
            Global.shareSDK.shareHandler = new cn.sharesdk.unity3d.ShareSDK.EventHandler(OnShareResultHandler);
        }
    }

    private void BindingEvent()
    {
        // Back fires on pointer down, not on a full click.
        C_EventTrigger.Add_PointEvent(btn_Back, C_TriggerType_Point.PointerDown, p => { Btn_back_onClick(); });

        m_bP_btn_shareWeChat.onClick.AddListener(ShareW);

        m_bP_btn_shareQ.onClick.AddListener(ShareQ);
    }

    /// <summary>
    /// 点击回到大厅按钮
    /// </summary>
    private void Btn_back_onClick()
    {
        SingleFramework<AudioManager>.Instance.StopUIAudio();

        CloseSkillTip();
        m_audioSource.Pause();
        hide();
        // enter_type is set only by InitUI, so InitUI must have run before back can be pressed.
        if (enter_type.Equals(default_enter))
        {
            LC_Room.Instance.ReturnRoom();
        }
        else
        {
            LC_Room.Instance.Show();
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new Msg_PlayerJoin(LC_PersistentData.Instance.SelfInfo));
        }

        if (m_lastSelectId != LC_PersistentData.Instance.SelfInfo.character)
        {
            LC_HttpMgr.Instance.PostUserSelectCharacter(null);
        }

        m_lastUnlockId = -1;
    }

    /// <summary>
    /// 初始化能量值
    /// </summary>
    private void InitUnlockEnergy()
    {
        // Cost by character id: ids 0 and 1 cost nothing, 2 costs 1500, 3 costs 3000, 4 costs
        // 5000.
        unlock_energy = new int[] { 0, 0, 1500, 3000, 5000 };
    }

    /// <summary>
    /// 选中人物.
    /// </summary>
    public void SelectLight(LC_SelectItem _site)
    {
        CloseSkillTip();

        // The zero vector marks "not yet set", so the offsets are assigned once.
        if (pos_ani_light == Vector3.zero)
        {
            pos_ani_light = new Vector3(0, -252, 0);
            pos_ani_light2 = new Vector3(0, -141, 0);
        }

        // Kills the pending hide, so selecting a second item within 1.2 seconds does not hide the
        // light that was just moved onto it.
        if (t_light2 != null)
        {
            t_light2.Kill();
            t_light2 = null;
        }

        // Re-parents under the selected item; first sibling draws this light behind the item's
        // content, while ani_light2 is made last sibling to draw in front.
        ani_light.transform.SetParent(_site.transform);
        ani_light.transform.SetAsFirstSibling();
        ani_light.transform.localPosition = pos_ani_light;

        {
            ani_light2.gameObject.SetActive(true);
            ani_light2.transform.SetParent(_site.transform);
            ani_light2.transform.SetAsLastSibling();
            ani_light2.transform.localPosition = pos_ani_light;
            // The final true makes the delay ignore Time.timeScale.
            t_light2 = DOVirtual.DelayedCall(1.2f, () => { ani_light2.gameObject.SetActive(false); }, true);
            ani_light2.AnimationState.SetAnimation(0, "animation1", false);
        }

        // 播放灯光动画
        ani_light.AnimationState.SetAnimation(0, "chuxian", false);
        // The idle loop is queued to start once the one-shot entry animation has played.
        ani_light.AnimationState.AddAnimation(0, "idle", true, 0);

        // 播放角色的音效
        PlayCharacterAudioClips(_site.CharacterId);
    }

    /// <summary>
    /// 播放指定id角色的音效
    /// </summary>
    /// <param name="_id"></param>
    public void PlayCharacterAudioClips(int _id)
    {
        // Both clip arrays are bounds-checked, so an id with no clip for either sex plays nothing.
        if (_id < 0 || _id >= m_boyClips.Length || _id >= m_girlClips.Length)
        {
            return;
        }
        AudioClip clip;
        // Any sex other than Boy uses the girl clips.
        if (LC_PersistentData.Instance.SelfInfo.sex == Sex_Type.Boy)
        {
            clip = m_boyClips[_id];
        }
        else
        {
            clip = m_girlClips[_id];
        }

        SingleFramework<AudioManager>.Instance.PlayUIAudio(clip, AudioUIType.basics, 1f);
    }

    /// <summary>
    /// 关闭技能提示
    /// </summary>
    public void CloseSkillTip()
    {
        m_txt_tip.transform.parent.gameObject.SetActive(false);
        m_lastSkillId = -1;
        m_lastSkillIndex = -1;
    }

    /// <summary>
    /// 设置技能提示
    /// </summary>
    /// <param name="_id">角色ID</param>
    public void SetSkillTip(int _id, GameObject _skillbtn)
    {
        // The button's GameObject name must parse as an integer, or int.Parse throws; this index,
        // not the character id, keys skillConfigDics.
        int _index = int.Parse(_skillbtn.name);

        if (m_lastSkillId == _id && m_lastSkillIndex == _index)
        {
            CloseSkillTip();
            return;
        }

        string skilltip = LC_PersistentData.Instance.skillConfigDics[_index].Sk_intro;
        m_txt_tip.text = skilltip;

        m_txt_tip.transform.parent.gameObject.SetActive(true);
        // Places the tooltip two world units to the right of the tapped skill button.
        m_txt_tip.transform.parent.position = _skillbtn.transform.position + Vector3.right * 2;

        m_lastSkillId = _id;
        m_lastSkillIndex = _index;
    }

    /// <summary>
    /// 展示购买面板，并设置购买面板的显示
    /// </summary>
    /// <param name="_characterID"></param>
    public void ShowBuyPanel(int _characterID)
    {
        CloseSkillTip();

        m_tobj_buyPanel.gameObject.SetActive(true);
        // The cost text is reused for the buy button label, e.g. character 3 shows 3000 in both.
        m_bP_txtBuyEnergy.text = unlock_energy[_characterID].ToString();

        // 更新购买按钮
        m_bP_btnBuy.transform.GetChild(1).GetComponent<Text>().text = string.Format("{0} 兑换", m_bP_txtBuyEnergy.text);
        // Clears earlier listeners so reopening the panel for another character does not stack
        // unlock handlers for old ids.
        m_bP_btnBuy.onClick.RemoveAllListeners();
        m_bP_btnBuy.onClick.AddListener(() =>
        {
            UnlockCharacter(_characterID);
        });

        // 更新关卡地形
        Transform parent = m_bP_levelItem.transform.GetChild(0);
        // The level item's first child holds one terrain per character; only the child whose index
        // equals the id stays active.
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            child.gameObject.SetActive(i == _characterID);
        }

        // 更新技能信息
        m_skillInfo.InitItem(_characterID);

        // 更新3D角色
        m_bP_LC_character = LC_GameHall.Instance.GetCharacter(_characterID, LC_PersistentData.Instance.SelfInfo.sex, "idle");
        m_bP_LC_character.transform.parent = m_bP_character;
        m_bP_LC_character.transform.localPosition = Vector3.zero;
        m_bP_LC_character.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 隐藏购买面板
    /// </summary>
    public void HideBuyPanel()
    {
        // Restores the buy layout that OpenShare changed, so the next ShowBuyPanel opens in
        // purchase mode.
        m_tobj_buyPanel.gameObject.SetActive(false);

        m_tobj_buyPanel.Find("title1").gameObject.SetActive(true);
        m_bP_txtBuyEnergy.gameObject.SetActive(true);
        m_skillInfo.gameObject.SetActive(true);
        m_bP_btnBuy.gameObject.SetActive(true);
        m_tobj_buyPanel.Find("title2").gameObject.SetActive(false);
        m_bP_character.transform.localPosition = new Vector3(-267f, -29, 0);
        m_tobj_buyPanel.Find("ani").localPosition = new Vector3(-232f, -55f, 0);
        m_bP_btn_shareWeChat.gameObject.SetActive(false);
        m_bP_btn_shareQ.gameObject.SetActive(false);

        if (m_bP_LC_character != null)
        { LC_GameHall.Instance.ReclaimCharacter(m_bP_LC_character); }
    }

    /// <summary>
    /// 判断可以选择，并选中人物
    /// </summary>
    public void SelectCharacter(int _characterID)
    {
        m_audioSource.Pause();

        // Only the local selection changes here; the server is told when leaving the screen.
        LC_PersistentData.Instance.SelfInfo.character = _characterID;
        UpdateItemUI();
    }

    /// <summary>
    /// 解锁角色
    /// </summary>
    /// <param name="_characterID"></param>
    private void UnlockCharacter(int _characterID)
    {
        // With too little energy it returns silently and the panel stays open, e.g. totalScore
        // 2000 against character 3's 3000.
        if (Global.totalScore < unlock_energy[_characterID])
        {
            return;
        }

        // Posts a negative delta, e.g. -1500 for character 2; the unlock, item refresh and share
        // layout happen only inside the callback passed to PostAddEnergy.
        int changeValue = -unlock_energy[_characterID];
        LC_HttpMgr.Instance.PostAddEnergy(changeValue, () =>
        {
            // 解锁人物来这里
            LC_PersistentData.Instance.SetCharcterUnlock(_characterID);
            select_items[_characterID].UpdateItem();

            m_lastUnlockId = _characterID;
            OpenShare();
        });

    }

    /// <summary>
    /// 购买后订阅面板分享，避免玩家流失
    /// </summary>
    private void OpenShare()
    {
        m_tobj_buyPanel.Find("title1").gameObject.SetActive(false);
        m_bP_txtBuyEnergy.gameObject.SetActive(false);
        m_skillInfo.gameObject.SetActive(false);
        m_bP_btnBuy.gameObject.SetActive(false);
        m_tobj_buyPanel.Find("title2").gameObject.SetActive(true);
        m_bP_character.transform.localPosition = new Vector3(-5f, -71, 0);
        m_tobj_buyPanel.Find("ani").localPosition = new Vector3(0f, -97f, 0);
        m_bP_btn_shareWeChat.gameObject.SetActive(true);
        m_bP_btn_shareQ.gameObject.SetActive(true);
    }

    /// <summary>
    /// 得到技能说明
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_index"></param>
    /// <returns></returns>
    private string GetSkillTips(int _id, int _index)
    {
        if ((_id < 0 || _id >= m_skillTips[_id].Length) && _index < 0 || _index > m_skillTips[_id][_index].Length)
        {
            return string.Empty;
        }

        return m_skillTips[_id][_index];
    }

    /// <summary>
    /// 判断是否绑定，绑定则解锁小狸
    /// </summary>
    private void CheckUnlockCharacterOne()
    {
        // Character 1 is unlocked once for registered users; after that the check does nothing.
        if (!LC_PersistentData.Instance.GetCharcterUnlock(1) && Global.userInfo.IsRegister)
        {
            LC_PersistentData.Instance.SetCharcterUnlock(1);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 分享到微信
    /// </summary>
    private void ShareW()
    {
        Share(cn.sharesdk.unity3d.PlatformType.WeChat);
    }

    /// <summary>
    /// 分享到QQ
    /// </summary>
    private void ShareQ()
    {
        Share(cn.sharesdk.unity3d.PlatformType.QQ);
    }

    /// <summary>
    /// 分享方法(传参->平台选择)
    /// </summary>
    /// <param name="plantform"></param>
    private void Share(cn.sharesdk.unity3d.PlatformType plantform)
    {
        // Rejects -1 (nothing unlocked this visit) and 0, which is free and so never unlocked
        // through the panel.
        if (m_lastUnlockId <= 0)
        {
            return;
        }

        UM_Event();
        // Opens the card UI under this object's grandparent; its callback returns the rendered
        // image path, which is uploaded and shared before the card UI closes.
        LC_CardShareUI.simpleShow(transform.parent.parent, null, 1);
        SingleFrameworkWithPrefab<LC_CardShareUI>.Inst.InitShareCharacter(m_lastUnlockId, (string s) =>
        {
            NewShareTask(s, plantform);
            SingleFrameworkWithPrefab<LC_CardShareUI>.Inst.Close();
        });
    }

    /// <summary>
    /// 友盟事件
    /// </summary>
    private void UM_Event()
    {
        ToolKit.UM_Event("pk_share_role");
        // The second event fires only the first time, since the preference flag is set right after
        // it is sent.
        if (!GameFramework.Preferences.PreferencesFactory.GetBool("pk_share_role_n"))
        {
            ToolKit.UM_Event("pk_share_role_n");
            GameFramework.Preferences.PreferencesFactory.SetBool("pk_share_role_n", true);
        }
    }

    /// <summary>
    /// 分享新任务
    /// </summary>
    /// <param name="imgPath"></param>
    /// <param name="plantform"></param>
    private void NewShareTask(string imgPath, cn.sharesdk.unity3d.PlatformType plantform = cn.sharesdk.unity3d.PlatformType.WeChat)
    {
        ToolKit.UM_Event("fenxiangkapian");
        // The upload name combines the network time as an integer with the user's UID, and the
        // same name is used again to build the image URL.
        string strname = ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime).ToString() + "_" + Global.userInfo.UID + ".jpg";

        //上传图片
        SingleFramework<DataManager>.Instance.UpLoadQiNiuPic(imgPath, strname, (e) =>
        {
            // Result codes below 400 count as a successful upload; anything else shows a
            // network-error tip.
            if (e < 400)
            {
                ToolKit.UM_Event("fenxiangkapian");
                cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();

                // 原图
                content.SetImageUrl(Http.PicPrefix + "/sharepic/" + strname);

                content.SetShareType(cn.sharesdk.unity3d.ContentType.Image);

                // The outcome arrives later in OnShareResultHandler, if it was registered in
                // InitComponent.
                Global.shareSDK.ShareContent(plantform, content);
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("网络异常", 1.5f);
            }
        }, "sharepic/");
    }

    /// <summary>
    /// 分享成功回调函数
    /// </summary>
    private void OnShareResultHandler(int repID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable response)
    {
        // Success only logs, Fail shows a tip, and Cancel does nothing.
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            Debug.Log("分享成功");
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信分享失败", 2f);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
        }
    }
}
