/*
 * Drives a singleton prefab of pop-up feedback: a timed toast sized to its text, a spinning wait
 * indicator with an optional timeout, a one-button notice panel, a yes/no panel, a mobile-network
 * download prompt, a dismissible hint panel and a floating reward number. Init must run before any
 * other member, because it resolves every widget from the prefab hierarchy and wires the button
 * listeners. Update drives the time-based parts: it counts down the toast, and it spins and times
 * out the wait indicator. Panels keep the caller's callbacks in fields, and each handler that runs
 * one hides its panel first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GameFramework.GameStructure;

public class ShowTip : SingleFrameworkWithPrefab<ShowTip>
{
    Transform trans_EnergyGroup;
    Text delayTipText;
    Image imgDelayTip;
    Text delayTipText_isp;
    Image imgDelayTip_isp;
    /// <summary>
    /// Seconds left before the toast is hidden; Update only counts it down while it is positive.
    /// </summary>
    float ShowTime = 0;
    [HideInInspector]
    public GameObject waitObject;
    bool isWaiting = false;
    Image waitImage;
    Text waitText;
    Action actionWaitEnd;
    Action actionWaitTimeOut;
    /// <summary>
    /// Set only by StartWaitingDealTimeOut; while true, Update decrements waitTimeoutNum and runs
    /// the timeout path once it reaches zero.
    /// </summary>
    bool isWaitTimerOut = false;
    float waitTimeoutNum = 0;
    [HideInInspector]
    public GameObject MaskBlock_Text;      //背景框物体
    [HideInInspector]
    public GameObject Panel_Text;
    Text Panel_TextTitle;            // 消息面板的标题
    Text Panel_TextContent;         // 消息面板的内容

    Button btnKnow;
    Text btnKnowText;

    [HideInInspector]
    public GameObject MaskBlock_Result;      //背景框物体
    [HideInInspector]
    public GameObject Panel_Result;
    Text Panel_ResultTitle;            // 结果面板的标题
    Text Panel_ResultContent;         // 结果面板的内容
    Button btnApply;              // 结果面板-确定按钮
    Text btnApplyText;            // 结果面板-确定按钮-文本
    Button btnCancel;             // 结果面板-取消按钮
    Text btnCancelText;           // 结果面板-取消按钮按钮-文本
    Action _OnClickYes;
    Action _OnClickNo;
    Action _OnClickKnow;
    /// <summary>
    /// Records whether the yes/no panel was last closed with apply (true) or cancel (false), so
    /// callers that passed no callbacks can read the choice afterwards.
    /// </summary>
    [HideInInspector]
    public bool LastClickResult = false;    // 结果面板上一次点击结果

    #region 网络状态信息

    [HideInInspector]
    public GameObject NetTipObj;
    Text NetTipTitle;            // 结果面板的标题
    Text NetTipContent;         // 结果面板的内容
    Button NetTipbtnCancel;             // 结果面板-取消按钮
    Button NetTipbtnApply;              // 结果面板-确定按钮
   

    Action NetTipClickYes;
    Action NetTipClickNo;

    #endregion

    public override void Init()
    {
        // Text element animated by ShareBackNum.
        trans_EnergyGroup = transform.Find("ShowTipPager/ShowTipPage/CellTipPanel/Text_value");
        delayTipText = transform.Find("ShowTipPager/ShowTipPage/CellTipDelayHide/TipTxt").gameObject.GetComponent<Text>();
        imgDelayTip = transform.Find("ShowTipPager/ShowTipPage/CellTipDelayHide").gameObject.GetComponent<Image>();


        delayTipText_isp = transform.Find("ShowTipPager/ShowTipPage/CellTipDelayHide_PorTrait/TipTxt").gameObject.GetComponent<Text>();
        imgDelayTip_isp = transform.Find("ShowTipPager/ShowTipPage/CellTipDelayHide_PorTrait").gameObject.GetComponent<Image>();

        // Index paths like this depend on the exact sibling order in the prefab; reordering
        // children makes these lookups return the wrong objects or throw.
        waitObject = transform.GetChild(0).GetChild(0).GetChild(2).gameObject;
        waitImage = waitObject.transform.GetChild(0).GetComponent<Image>();
        waitText = waitObject.transform.GetChild(1).GetComponent<Text>();

        MaskBlock_Text = transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject;
        Panel_Text = MaskBlock_Text.transform.GetChild(0).gameObject;
        Panel_TextTitle = Panel_Text.transform.GetChild(2).GetComponent<Text>();
        Panel_TextContent = Panel_Text.transform.GetChild(3).GetComponent<Text>();
        btnKnow = Panel_Text.transform.GetChild(4).GetComponent<Button>();
        btnKnowText = btnKnow.transform.GetChild(0).GetComponent<Text>();

        MaskBlock_Result = transform.GetChild(0).GetChild(0).GetChild(0).GetChild(1).gameObject;
        Panel_Result = MaskBlock_Result.transform.GetChild(0).gameObject;
        Panel_ResultTitle = Panel_Result.transform.GetChild(2).GetComponent<Text>();
        Panel_ResultContent = Panel_Result.transform.GetChild(3).GetComponent<Text>();
        btnCancel = Panel_Result.transform.Find("btnCancel").GetComponent<Button>();
        btnCancelText = btnCancel.transform.GetChild(0).GetComponent<Text>();
        btnApply = Panel_Result.transform.Find("btnApply").GetComponent<Button>();
        btnApplyText = btnApply.transform.GetChild(0).GetComponent<Text>();

        btnKnow.onClick.AddListener(btnKnow_OnClick);
        btnApply.onClick.AddListener(btnApply_OnClick);
        btnCancel.onClick.AddListener(btnCancel_OnClick);

        //net
        NetTipObj = transform.Find("ShowTipPager/ShowTipPage/CellTipPanel/NetTip_Result").gameObject;
        NetTipTitle = transform.Find("ShowTipPager/ShowTipPage/CellTipPanel/NetTip_Result/Panel_Result/TipTitle").gameObject.GetComponent<Text>();
        NetTipContent = transform.Find("ShowTipPager/ShowTipPage/CellTipPanel/NetTip_Result/Panel_Result/TipContent").gameObject.GetComponent<Text>();
        NetTipbtnCancel = transform.Find("ShowTipPager/ShowTipPage/CellTipPanel/NetTip_Result/Panel_Result/btnCancel").gameObject.GetComponent<Button>();
        NetTipbtnApply = transform.Find("ShowTipPager/ShowTipPage/CellTipPanel/NetTip_Result/Panel_Result/btnApply").gameObject.GetComponent<Button>();

        NetTipbtnCancel.onClick.AddListener(NetTipCancel_OnClick);
        NetTipbtnApply.onClick.AddListener(NetTipApply_OnClick);

        // Wires the hint panel's buttons here, so ShowMaskDel_Result can be called any time after
        // Init.
        BindingMaskDel_Result();
    }

    void Update()
    {
        #region 短暂的提示信息
        //隐藏短暂信息
        if (ShowTime > 0)
        {
            ShowTime -= Time.deltaTime;
            // Both orientation variants are hidden because ShowMessageDelayHide may have shown
            // either one.
            if (ShowTime < 0)
            {
                imgDelayTip.gameObject.SetActive(false);
                imgDelayTip_isp.gameObject.SetActive(false);
            }
        }
        #endregion

        #region 显示缓冲图标
        if (isWaiting)
        {
            // Turns 3 degrees per frame, so the spin speed follows the frame rate.
            waitImage.transform.Rotate(Vector3.back, 3);

            //超时处理
            if (isWaitTimerOut)
            {
                waitTimeoutNum -= Time.deltaTime;
                if (waitTimeoutNum <= 0)
                {
                    // The toast is shown before TimerOutWaiting, which clears isWaiting and
                    // isWaitTimerOut, so this branch fires only once per timed wait.
                    ShowMessageDelayHide("网络异常", 1.5f);
                    //执行超时处理
                    TimerOutWaiting();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    /// 
    public void ShowMessageDelayHide(string msg, float showTime = 1.5f)
    {
        // Hiding both variants first leaves only the one chosen below visible; resetting ShowTime
        // restarts the countdown for the new message.
        imgDelayTip_isp.gameObject.SetActive(false);
        imgDelayTip.gameObject.SetActive(false);
        ShowTime = showTime;

        //增加横竖屏检测
        if (Screen.orientation == ScreenOrientation.Portrait)
        {
            // Portrait screens use the _isp variant; every other orientation falls through to the
            // landscape variant.
            imgDelayTip_isp.gameObject.SetActive(true);
            
            delayTipText_isp.text = msg;
            if (msg.Length>10)
            {
                imgDelayTip.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(518+(msg.Length-10)*35,112);  
            }
            else
            {
                imgDelayTip.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(518, 112);
            }
        }
        else
        {
            imgDelayTip.gameObject.SetActive(true);
        
            delayTipText.text = msg;
            //遇到长关键字时边框根据字符多少而延长，
            //比如说边框最好的大小是可以容纳10个汉字，那么如果显示一个长关键字，是11个汉字，那么这个黑色边框会容纳11个汉字的量
            if (msg.Length>10)
            {
                // Width grows by 35 per character past ten: a 14-character message gives 518 + 4 *
                // 35 = 658, while ten or fewer keep 518; the height stays 112.
                imgDelayTip.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(518+(msg.Length-10)*35,112);  
            }
            else
            {
                imgDelayTip.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(518, 112);
            }
        }
    }

    public void ShowMaskBlock_BindTip()
    {
        transform.Find("ShowTipPager/ShowTipPage/CellTipPanel/MaskBlock_BindTip").gameObject.SetActive(true);
    }
    /// <summary>
    /// 复制微信号并提示玩家即将跳转至微信
    /// </summary>
    /// <param name="wechat"></param>
    public void CopyShowPayWeChat(string wechat = "DEMO_WECHAT_ID")
    {
        //复制微信号
        UniClipboard.SetText(wechat);
        //显示提示信息
        ShowMessageDelayHide("复制成功\n正在跳转微信", 1.5f);
        //延迟两秒执行
        DOVirtual.DelayedCall(2, () =>
        {
            // Runs two seconds after the copy, once the 1.5-second toast has expired; OpenWeChat
            // reports through the callback, and only a false result shows the failure toast.
            NotificationTest.OpenWeChat((bool bo) =>
            {
                if (!bo)
                {
                    ShowMessageDelayHide("微信打开失败", 1.5f);
                }
            });
        });
    }

    /// <summary>
    /// 显示载入摇摇杆
    /// </summary>
    public void ShowCellLoadingobj()
    {
        // Uses the default message and no end action, and arms no timeout of its own; the spinner
        // stays up until EndWaiting or HideCellLoadingobj.
        StartWaiting();
    }

    /// <summary>
    /// 隐藏载入摇摇杆
    /// </summary>
    public void HideCellLoadingobj()
    {
        EndWaiting();
    }


    #region  Waiting
    /// <summary>
    /// 开始等待
    /// </summary>
    /// <param name="waitMessage">等待提示信息</param>
    /// <param name="endAction">等待结束处理</param>
    public void StartWaiting(string waitMessage = "请稍候...", Action endAction = null)
    {
        //显示消息框
        waitObject.SetActive(true);
        waitText.text = waitMessage;
        // Overwrites any earlier end action, so a null endAction clears it; EndWaiting is what
        // runs it.
        actionWaitEnd = endAction;
        // Starts the spinning and timeout checks in Update.
        isWaiting = true;
    }

    /// <summary>
    /// 开始等待,并处理超时
    /// </summary>
    /// <param name="waitMessage">等待提示信息</param>
    /// <param name="timeout">等待超时的时长</param>
    /// <param name="overaAtion">等待结束动作</param>
    /// <param name="timeroutAction">等待超时动作</param>
    public void StartWaitingDealTimeOut(string waitMessage, float timeout, Action overaAtion = null, Action timeroutAction = null)
    {
        // StartWaiting runs first to show the indicator and store the end action, then the timeout
        // fields arm the countdown. Example: with timeout 10 and no EndWaiting within ten seconds,
        // Update shows the error toast and runs timeroutAction.
        StartWaiting(waitMessage, overaAtion);
        this.actionWaitTimeOut = timeroutAction;
        //配置超时时长
        this.isWaitTimerOut = true;
        this.waitTimeoutNum = timeout;
    }

    //等待超时，强制结束等待
    void TimerOutWaiting()
    {
        //隐藏消息框
        waitObject.SetActive(false);
        waitText.text = "请稍候...";
        //恢复超时处理设定
        isWaiting = false;
        isWaitTimerOut = false;
        //执行超时动作
        if (actionWaitTimeOut != null)
        {
            // Dropping the end action keeps a later EndWaiting from also running a completion
            // callback for this wait, so only the timeout action fires.
            actionWaitEnd = null;
            actionWaitTimeOut();
        }
    }

    /// <summary>
    /// 结束显示
    /// </summary>
    public void EndWaiting()
    {
        //隐藏消息框
        waitObject.SetActive(false);
        waitText.text = "请稍候...";
        //恢复超时处理设定
        isWaiting = false;
        isWaitTimerOut = false;
        //执行结束等待动作
        if (actionWaitEnd != null)
        {
            // Mirrors TimerOutWaiting: whichever path finishes with its own callback set discards
            // the other path's callback before running.
            actionWaitTimeOut = null;
            actionWaitEnd();
        }
    }
    
    #endregion
    


    /// <summary>
    /// 显示面板消息
    /// </summary>
    /// <param name="message">消息文本</param>
    /// <param name="OnClickKnow">知道了按钮点击事件</param>
    /// <param name="title">面板标题文本</param>
    /// <param name="btnKnowName">知道了按钮点击文本</param>
    public void ShowPanelMessage(string message, Action OnClickKnow = null, string title = "提示信息", string btnKnowName = "知道了")
    {
        Debug.Log(message);

        // The assignment replaces MainManager's closeUiAction, so from now on it hides this mask,
        // whatever panel registered before.
        SingleFramework<MainManager>.Instance.closeUiAction = () =>
        {
            MaskBlock_Text.SetActive(false);
        };
        // The default null also clears the previous notice's callback, so an old action cannot
        // fire on this notice.
        _OnClickKnow = OnClickKnow;
        MaskBlock_Text.SetActive(true);
        Panel_TextTitle.text = title;
        Panel_TextContent.text = message;
        btnKnowText.text = btnKnowName;
    }



    /// <summary>
    /// 显示面板消息
    /// </summary>
    /// <param name="message">消息文本</param>
    /// <param name="OnClickYes">确定按钮点击事件</param>
    /// <param name="OnClickNo">取消按钮点击事件</param>
    /// <param name="title">面板标题文本</param>
    /// <param name="btnApplyName">确定按钮点击文本</param>
    /// <param name="btnCancelName">取消按钮点击文本</param>
    public void ShowPanelGetResult(string message, Action OnClickYes = null, Action OnClickNo = null, string title = "提示信息", string btnApplyName = "好的", string btnCancelName = "取消")
    {
        SingleFramework<MainManager>.Instance.closeUiAction = () =>
        {
            MaskBlock_Result.SetActive(false);
        };
        // Passing null for either callback clears the one stored by the previous panel, so stale
        // actions cannot fire on this panel's buttons.
        _OnClickYes = OnClickYes;
        _OnClickNo = OnClickNo;
        MaskBlock_Result.SetActive(true);
        Panel_ResultTitle.text = title;
        Panel_ResultContent.text = message;
        btnApplyText.text = btnApplyName;
        btnCancelText.text = btnCancelName;
    }

    /// <summary>
    /// 隐藏结果面板
    /// </summary>
    public void HidePanelGetResult()
    {
        // Closes without running either callback or changing LastClickResult. It also drops the
        // notice panel's callback, although that panel itself stays as it is.
        MaskBlock_Result.SetActive(false);
        _OnClickYes = null;
        _OnClickNo = null;
        _OnClickKnow = null;
    }
    public void btnKnow_OnClick()
    {
        SingleFramework<AudioManager>.Instance.PlayEffect(AudioManager.ST_ANNIU_NORMAL);

        // Hiding before invoking lets the callback open a new panel without it being hidden right
        // after.
        MaskBlock_Text.SetActive(false);
        _OnClickKnow?.Invoke();
    }

    public void btnApply_OnClick()
    {
        SingleFramework<AudioManager>.Instance.PlayEffect(AudioManager.ST_ANNIU_NORMAL);
        // Set before the callback runs, so the callback can already read the choice.
        LastClickResult = true;
        MaskBlock_Result.SetActive(false);
        _OnClickYes?.Invoke();
    }

    public void btnCancel_OnClick()
    {
        SingleFramework<AudioManager>.Instance.PlayEffect(AudioManager.ST_ANNIU_NORMAL);
        LastClickResult = false;
        MaskBlock_Result.SetActive(false);
        _OnClickNo?.Invoke();
    }
    /// <summary>
    /// 提示网络环境
    /// </summary>
    public void ShowNetPanelGetResult(Action OnClickYes = null, Action OnClickNo = null, string title = "下载需要1000M", string content = "您现在处于移动网络状态,是否继续下载课程?")
    {
        SingleFramework<MainManager>.Instance.closeUiAction = () =>
        {
            NetTipObj.SetActive(false);
        };
        // Unlike the other panels, these callbacks are cleared after either button runs, so each
        // prompt's actions run at most once.
        NetTipClickYes = OnClickYes;
        NetTipClickNo = OnClickNo;
        NetTipObj.SetActive(true);
        NetTipTitle.text = title;
        NetTipContent.text = content;
    }
    void NetTipApply_OnClick()  //确认按钮
    {
        NetTipObj.SetActive(false);
        if (NetTipClickYes != null)
        {
            NetTipClickYes();
        }

        // Both are cleared whichever button was pressed, so the unused action is not carried to
        // the next prompt.
        NetTipClickYes = null;
        NetTipClickNo = null;
    }
    void NetTipCancel_OnClick()   //取消按钮
    {
        NetTipObj.SetActive(false);
        if (NetTipClickNo!=null)
        {
            NetTipClickNo();
        }

        NetTipClickYes = null;
        NetTipClickNo = null;
    }

    #region 消灭字母操作提示
    public GameObject MaskDel_Result;  //删除字母操作提示

    void BindingMaskDel_Result()  //下次不提示绑定
    {
        MaskDel_Result = transform.Find("ShowTipPager/ShowTipPage/CellTipPanel/MaskDel_Result").gameObject;

        // This local Panel_Result holds the cancel button's transform and hides the field of the
        // same name inside this method.
        Transform Panel_Result = MaskDel_Result.transform.Find("Panel_Result/btnCancel");
        Button btnForctTip = Panel_Result.gameObject.GetComponent<Button>();
        btnForctTip.onClick.AddListener(()=> {
            // Only the cancel button writes the PlayerPrefs key donotTipDown with "1"; the apply
            // button below just closes the panel.
            PlayerPrefs.SetString("donotTipDown", "1");  //本地唯一记录玩家选择
            CloseMaskDel_Result();
        });
        Transform Panel_Result_sure = MaskDel_Result.transform.Find("Panel_Result/btnApply");
        Button btnForctTip_sure = Panel_Result_sure.gameObject.GetComponent<Button>();
        btnForctTip_sure.onClick.AddListener(CloseMaskDel_Result);
    }
    public void ShowMaskDel_Result()
    {
        MaskDel_Result.SetActive(true);
    }
    public void CloseMaskDel_Result()
    {
        MaskDel_Result.SetActive(false);
    }
    #endregion

    #region 分享奖励动画
    public void ShareBackNum(int shownum)
    {
        trans_EnergyGroup.gameObject.SetActive(true);
        // Shows the value with a leading plus sign, for example 5 becomes "+5".
        trans_EnergyGroup.gameObject.GetComponent<Text>().text = "+"+shownum;
        // The tween rises 300 local units over 1.5 s; the 2.5 s delayed call subtracts the same
        // 300 after the tween has ended, so the text returns to its starting height (y 0 → 300 →
        // 0).
        trans_EnergyGroup.DOLocalMoveY(trans_EnergyGroup.localPosition.y + 300, 1.5f);

        //播放+分恭喜音效
        if (GameManager.IsActive)
        {
            // Plays the second clip of the game-over list, and only when a GameManager is active.
            GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameOverAudio[1]);
        }

        DOVirtual.DelayedCall(2.5f, () => {

            //延迟归为原始值
            trans_EnergyGroup.localPosition -= new Vector3(0, 300, 0);
            trans_EnergyGroup.gameObject.SetActive(false);
        });

    }
    #endregion
    private void OnDestroy()
    {
    }
}
