/*
 * Drives one pop-up that shows a single panel at a time: level unlock, level entry, a text notice
 * or a purchase offer, chosen by the LC_ShowTipType passed to Show. Show hides the close button
 * and collapses the panel root to zero scale. It then lets one Open method activate a child panel
 * and record it in trans_active, and tweens the root back to full size before closing is allowed
 * again. Hide turns off trans_active and the shared level preview and shrinks the root. Init must
 * run before Show, since it looks up every child and registers a listener that closes the pop-up
 * and refreshes the hall on a main-page refresh message.
 */
#region Using

using System;
using DG.Tweening;
using GameFramework.Messaging;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;

#endregion

/// <summary>
/// Selects the panel Show opens; Unlock, Enter and Buy read Show's level argument, while Energy and
/// ProgressLock ignore it.
/// </summary>
public enum LC_ShowTipType
{
    Unlock,
    Enter,
    Energy,
    ProgressLock,
    Buy,
}

public class LC_ShowTip : SingleFrameworkWithPrefab<LC_ShowTip>
{
    #region 数据定义

    /// <summary>
    /// Read by fixed position: OpenBuy plays element 0 and OpenProgressLock plays element 1, so at
    /// least two clips are needed.
    /// </summary>
    [SerializeField]
    private AudioClip[] m_clips;

    /// <summary>
    /// Indexed by big level minus 2 in OpenEnter, so big level 2 plays element 0.
    /// </summary>
    [SerializeField]
    private AudioClip[] m_enterClips;

    /// <summary>
    /// Indexed by big level minus 1 in OpenUnlock, so big level 1 plays element 0.
    /// </summary>
    [SerializeField]
    private AudioClip[] m_unlockClips;

    private Transform trans_parent;

    private GameObject btn_close;
    private GameObject btn_buy;

    //解锁界面 
    private Transform trans_unlock;
    //进入特训界面
    private Transform trans_enter;
    //点击激活的界面
    private Transform trans_buy;

    private Text txt_buy2;
    private Text txt_buy3;
    private Text txt_buy4;
    /// <summary>
    /// One preview shared by the unlock and enter panels, reparented into whichever panel opens;
    /// Hide deactivates it but leaves it under the last panel that took it.
    /// </summary>
    private LC_LevelItem levelItem;
    //激活的界面
    private Transform trans_active;

    private Text txt_tip;

    /// <summary>
    /// Set by OpenBuy1 to OpenBuy4 and run on pointer-down of btn_buy; Hide does not clear it, so
    /// it keeps the last offer's action.
    /// </summary>
    private Action DoBuy;

    #endregion
    
    /// <summary>
    /// 初始化界面
    /// </summary>
    public override void Init()
    {
        // Components are looked up before the listener is added, because the handler calls Hide,
        // which uses them.
        InitComponent();
        SingleFramework<MM_Messager>.Instance.AddListener<MessageCallBack>(OnChangeRefreshUI);
    }

    /// <summary>
    /// 界面销毁
    /// </summary>
    private void OnDestroy()
    {
        // Matches the registration made in Init, so the handler is no longer called for this
        // instance once it is destroyed.
        SingleFramework<MM_Messager>.Instance.RomoveListener<MessageCallBack>(OnChangeRefreshUI);
    }
    /// <summary>
    /// 组件初始化
    /// </summary>
    private void InitComponent()
    {
        //分配界面父物体
        trans_parent = transform.GetChild(0);
        //按钮界面
        btn_close = transform.GetChild(1).gameObject;
        //解锁界面
        trans_unlock = trans_parent.Find("unlock");
        //进入特训界面
        trans_enter = trans_parent.Find("enter");
        //点击界面
        trans_buy = trans_parent.Find("buy");

        // The buy panel must contain children named btn, txt2, txt3 and txt4; Find returns null
        // for a missing name, and the member access after it then throws.
        btn_buy = trans_buy.Find("btn").gameObject;
        txt_buy2 = trans_buy.Find("txt2").GetComponent<Text>();
        txt_buy3 = trans_buy.Find("txt3").GetComponent<Text>();
        txt_buy4 = trans_buy.Find("txt4").GetComponent<Text>();
        //关卡预览
        levelItem = trans_parent.Find("levelItem").GetComponent<LC_LevelItem>();
        //文字信息
        txt_tip = trans_parent.Find("txt_tip").GetComponent<Text>();
        //层级设置
        btn_close.transform.SetAsFirstSibling();

        // Fires on pointer-down; the null check covers a press before any offer has set DoBuy.
        C_EventTrigger.Add_PointEvent(
            btn_buy,
            C_TriggerType_Point.PointerDown,
            p =>
            {
                if (DoBuy != null) DoBuy();
            }
        );
    }

    /// <summary>
    /// 显示layertip
    /// </summary>
    /// <param name="type"></param>
    public void Show(LC_ShowTipType type, int level = -1)
    {
        // The close button stays hidden and the root stays at zero scale until the 0.3 second
        // pop-in ends, so the pop-up cannot be closed mid-animation.
        btn_close.SetActive(false);
        trans_parent.localScale = Vector3.zero;

        switch (type)
        {
            case LC_ShowTipType.Unlock:
                OpenUnlock(level);
                break;
            case LC_ShowTipType.Enter:
                OpenEnter(level);
                break;
            case LC_ShowTipType.Energy:
                OpenEnergy();
                break;
            case LC_ShowTipType.ProgressLock:
                OpenProgressLock();
                break;
            case LC_ShowTipType.Buy:
                OpenBuy(level);
                break;
            default:
                break;
        }
        trans_parent.DOScale(Vector3.one, 0.3f).OnComplete(
            () =>
            {
                btn_close.SetActive(true);
            }
        );
    }

    /// <summary>
    /// 解锁界面
    /// </summary>
    /// <param name="level"></param>
    private void OpenUnlock(int level)
    {
        // A negative level, including Show's default of -1, calls Hide instead of filling the
        // panel.
        if (level < 0)
        {
            Hide();
            return;
        }
        trans_unlock.gameObject.SetActive(true);

        levelItem.gameObject.SetActive(true);
        // Passing false keeps the preview's local values, so the next two lines reset them to sit
        // it centred at unit scale in the slot.
        levelItem.transform.SetParent(trans_unlock.Find("levelItem"), false);

        levelItem.transform.localPosition = Vector3.zero;
        levelItem.transform.localScale = Vector3.one;
        levelItem.InitItem(level);

        trans_active = trans_unlock;

        // BigLevel is read after InitItem(level); a BigLevel of 3 plays m_unlockClips[2].
        SingleFramework<AudioManager>.Instance.PlayUIAudio(m_unlockClips[levelItem.BigLevel - 1], AudioUIType.basics, 1f);
    }

    /// <summary>
    /// 开启进入特训
    /// </summary>
    /// <param name="level"></param>
    private void OpenEnter(int level)
    {
        if (level < 0)
        {
            Hide();
            return;
        }

        trans_enter.gameObject.SetActive(true);

        levelItem.gameObject.SetActive(true);
        levelItem.transform.SetParent(trans_enter.Find("levelItem"), false);

        levelItem.transform.localPosition = Vector3.zero;
        levelItem.transform.localScale = Vector3.one;
        levelItem.InitItem(level);

        Text txt_name = trans_enter.Find("t_name").GetComponent<Text>();
        // The room title comes from the hall's level manager, keyed by the preview's big level.
        txt_name.text = SingleFrameworkWithPrefab<LC_GameHall>.Instance.levelManager.GetBigLevelRoomName(levelItem.BigLevel);

        trans_active = trans_enter;

        // Offset by 2, unlike the unlock sound: BigLevel 2 plays m_enterClips[0] and BigLevel 3
        // plays m_enterClips[1].
        SingleFramework<AudioManager>.Instance.PlayUIAudio(m_enterClips[levelItem.BigLevel - 2], AudioUIType.basics, 1f);
    }

    /// <summary>
    /// 能量不足的情况
    /// </summary>
    private void OpenEnergy()
    {
        // Uses only the shared text panel and plays no sound.
        OpenTip("魔数能量不足哦~");
    }

    /// <summary>
    /// 进度不足的情况
    /// </summary>
    private void OpenProgressLock()
    {
        SingleFramework<AudioManager>.Instance.PlayUIAudio(m_clips[1], AudioUIType.basics, 1f);
        OpenTip("关卡还没有解锁哦\n请完成前面的关卡吧");
    }

    /// <summary>
    /// 购买介绍
    /// </summary>
    private void OpenBuy(int level)
    {
        // The buy panel becomes trans_active before its contents are chosen, so Hide closes it for
        // any level. A level outside 1 to 4 shows it with the texts and DoBuy left by the previous
        // offer.
        SingleFramework<AudioManager>.Instance.PlayUIAudio(m_clips[0], AudioUIType.basics, 1f);
        trans_buy.gameObject.SetActive(true);
        trans_active = trans_buy;
        if (level == 1)
        {
            OpenBuy1();
        }
        else if (level == 2)
        {
            OpenBuy2();
        }
        else if (level == 3)
        {
            OpenBuy3();
        }
        else if (level == 4)
        {
            OpenBuy4();
        }
    }

    /// <summary>
    /// 开启购买1
    /// </summary>
    private void OpenBuy1()
    {
        // Layout 1 hides the fourth text and lowers the button and texts; the course label is
        // picked from two options by the user's study stage.
        InitBuy1();
        if (Global.userInfo.StudyStage == "幼升小")
        {
            txt_buy2.text = "幼小M2阶段";
            txt_buy3.text = "(第3章 20以内进位加法)";
        }
        else
        {
            txt_buy2.text = "1A系统课";
            txt_buy3.text = "(第3章 20以内进位加法)";
        }
        
        DoBuy = () =>
        {
            GoToBuy(1);
        };
    }

    private void GoToBuy(int level)
    {
        SingleFramework<AudioManager>.Instance.StopUIAudio();
        // UI audio is stopped first, and the value sent is one above the offer number: offer 1
        // passes 2 and offer 4 passes 5.
        SingleFramework<HomeCourseDataManger>.Instance.GameBuyClass(level + 1);
    }

    private void OpenBuy2()
    {
        // Offers 2 to 4 share the higher layout with the fourth text shown.
        InitBuy2();
        txt_buy2.text = "系统课1B";
        txt_buy3.text = "(第3章 乘法与2-4乘法口诀)";
        DoBuy = () =>
        {
            GoToBuy(2);
        };
    }

    private void OpenBuy3()
    {
        InitBuy2();
        txt_buy2.text = "2A课程";
        txt_buy3.text = "(第1章 除法与乘法口诀求商)";
        DoBuy = () =>
        {
            GoToBuy(3);

        };
    }

    private void OpenBuy4()
    {
        InitBuy2();
        txt_buy2.text = "2A课程";
        txt_buy3.text = "(第1章 除法与乘法口诀求商)";
        DoBuy = () =>
        {
            GoToBuy(4);

        };
    }


    private void InitBuy1()
    {
        // Compared with InitBuy2, each element sits 17 to 18 units lower, taking the space freed
        // by hiding txt_buy4.
        btn_buy.transform.localPosition = new Vector3(143, -50f, 0f);
        txt_buy2.transform.localPosition = new Vector3(-129, -37f, 0f);
        txt_buy3.transform.localPosition = new Vector3(-127, -75f, 0f);
        txt_buy4.gameObject.SetActive(false);
    }

    private void InitBuy2()
    {
        btn_buy.transform.localPosition = new Vector3(143, -32f, 0f);
        txt_buy2.transform.localPosition = new Vector3(-129, -20f, 0f);
        txt_buy3.transform.localPosition = new Vector3(-127, -58f, 0f);
        txt_buy4.gameObject.SetActive(true);
    }

    /// <summary>
    /// 开启文字信息
    /// </summary>
    /// <param name="txt"></param>
    private void OpenTip(string txt)
    {
        // The text becomes the active panel, so Hide turns it off like any other panel.
        txt_tip.text = txt;
        txt_tip.gameObject.SetActive(true);

        trans_active = txt_tip.transform;
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        // The active panel and preview turn off at once, while the root shrinks over 0.15 seconds;
        // simpleHide runs only when that tween completes.
        SingleFramework<AudioManager>.Instance.StopUIAudio();
        btn_close.SetActive(false);
        trans_parent.DOScale(Vector3.zero, 0.15f).OnComplete(
            () =>
            {
                simpleHide();
            }
        );
        if (trans_active != null)
            trans_active.gameObject.SetActive(false);

        if (levelItem.gameObject.activeSelf)
            levelItem.gameObject.SetActive(false);
    }

    /// <summary>
    /// 解锁关卡页面关闭信号监听回调方法
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    private bool OnChangeRefreshUI(BaseMessage msgMessage)
    {
        // The cast expects every message delivered here to be a MessageCallBack, and true is
        // returned whether or not the name matches.
        MessageCallBack msg = (MessageCallBack)msgMessage;
        if ("RefreshUi_Mainpage" == msg.UiName)
        {
            Hide();
            SingleFrameworkWithPrefab<LC_GameHall>.Instance.UpdateUI();
        }

        return true;
    }
}
