/*
 * Dialog window component that owns the current conversation's sentence queue and its on-screen
 * widgets, and is shared by both playback drivers. Init binds children by fixed paths and hooks
 * the button listeners; EnQueueConversition replaces the conversation. Drivers pull sentences with
 * DeQueueConversition and render them through LoadSentenceInfo. Player input reaches the drivers
 * through IsClickFlag, a one-shot flag raised by HideHand and cleared by the first read.
 * Func_EndDialog puts the controls into their end state at the last sentence, and the skip button
 * jumps straight there.
 */
using GameDevWare.Dynamic.Expressions;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 对话列队的组成:
/// 人物肖像(左或右带个人标志)14*12
/// 说话内容
/// 二选一按钮（是 否）
/// 对话显示模块(章节结束将没有说话内容)
///              创建类似于讯飞的状态显示模块，运行过程中显示不同的状态
/// 
/// 对话在对列管理中，使用逻辑为：
/// 出队列进行逐句播报
/// 
/// 对话列队管理需要的功能：1.对话管理
///                       2.收到特定命令时对话才完成，
///                       3.退出键：中途退出，回到某个特定对话
/// 基本构成为：对话列队 对话
/// </summary>

public partial class DialogFrame : MonoBehaviour
{
    //这里不会new DialogRoleInfo[] 是params机制,会以一定的规则自动new变量
    public ConversitionItem conversitionItem = new ConversitionItem(false);
    public Image BackGround;
    Text content;
    public Button btnSkip;

    public Button btnYes;
    public Button btnNo;
    //左侧图片
    public Image rolePicLeft;
    public Text rolePicNameLeft;
    //右侧图片
    public Image rolePicRight;
    public Text rolePicNameRight;
    /// <summary>
    /// 结尾，点击关闭时，显示此按钮（默认右侧第三个按钮）
    /// 自带重置方法
    /// </summary>
    public Button btnExit;
    public Text tbtnExit;

    public Button PanelButtonGoOn;
    readonly Color transparentColor = new Color(1, 1, 1, 0);
    readonly Color trueColor = new Color(1, 1, 1, 1);
    public SentenceItem nowSentence;

    public Dlg_EndConversition dlg_EndConversition;
    public Dlg_ResultConversition dlg_ResultCvs;
    public Dlg_BtnExitOnclick dlg_btnExitOnClick;


    /// <summary>
    /// Set true by the word driver when it starts a sentence; that driver's Update adds no more
    /// characters while this is false.
    /// </summary>
    public bool IsWordOneByOne;
    bool isInited;
    //是否可以跳出打字状态，点击鼠标的时候决定的。true为下一步操作。
    bool isClickFlag;
    public bool handIsShow;
    //单次点击事件
    public bool IsClickFlag
    {
        // Reading returns true at most once per set, because the getter clears the flag, so
        // whichever check reads it first consumes the click and operand order in the drivers'
        // conditions matters.
        get
        {
            if (isClickFlag)
            {
                isClickFlag = false;
                return true;
            }
            return false;
        }
        set
        {
            isClickFlag = value;
        }
    }

    public void Init()
    {
        // isInited is set at the end of BindingComponent, so later Init calls do not add duplicate
        // button listeners.
        if (!isInited)
        {
            BindingComponent();
            BindingEvent();
        }
    }
    void BindingComponent()
    {
        // Lookups are relative paths under this object; a renamed or missing child makes Find
        // return null and the following GetComponent call throw.
        BackGround = transform.GetComponent<Image>();
        //背景文字
        content = transform.Find("Container/panelMain/panelTxt/Content").GetComponent<Text>();
        btnSkip = transform.Find("Container/panelMain/panelTxt/Skip").GetComponent<Button>();

        YesNoGmObj = transform.Find("Container/panelMain/panelTxt/YesNo").gameObject;
        btnYes = YesNoGmObj.transform.Find("Yes").GetComponent<Button>();
        btnNo = YesNoGmObj.transform.Find("No").GetComponent<Button>();
        //左侧图片
        panelLeft = transform.Find("Container/panelMain/panelPhoto/panelLeft").gameObject;
        rolePicLeft = panelLeft.transform.Find("Img").GetComponent<Image>();
        rolePicNameLeft = panelLeft.transform.Find("Img/NameBg/name").GetComponent<Text>();
        //右侧图片   
        panelRight = transform.Find("Container/panelMain/panelPhoto/panelRight").gameObject;
        rolePicRight = panelRight.transform.Find("Img").GetComponent<Image>();
        rolePicNameRight = panelRight.transform.Find("Img/NameBg/name").GetComponent<Text>();

        panelMenu = transform.Find("Container/panelMain/panelMenu").gameObject;
        btnExit = transform.Find("Container/panelMain/panelMenu/BtnExit").GetComponent<Button>();
        tbtnExit = btnExit.transform.Find("Text").GetComponent<Text>();
        //小手，主对话类型中存在
        TeachHand = transform.Find("Container/panelMain/panelTxt/TeachHand").gameObject;
        PanelButtonGoOn = transform.Find("Container/panelMain/PanelButtonGoOn").GetComponent<Button>();

        isInited = true;
    }
    void BindingEvent()
    {
        btnSkip.onClick.AddListener(BtnSkipOnClick);
        btnYes.onClick.AddListener(BtnYesOnClick);
        btnNo.onClick.AddListener(BtnNoOnClick);
        btnExit.onClick.AddListener(BtnExitOnClick);
        PanelButtonGoOn.onClick.AddListener(HideHand);
    }
    /// <summary>
    /// 用于背景动画绑定尺寸伸缩
    /// </summary>
    public Text getTextComponent()
    {
        return content;
    }
    void BtnSkipOnClick()
    {
        //跳过时跳过片头，针对剧情来说，每章最后一句话提早到达。
        if (conversitionItem.queueSentence.Count == 0)
        {
            // Nothing is left to skip once the queue is empty, for example after the last sentence
            // was already shown.
            return;
        }
        int count = conversitionItem.queueSentence.Count;
        // Drops all but the last sentence: with 4 queued, 3 are discarded and the 4th is shown at
        // once, leaving the queue empty so the drivers treat the dialog as finished.
        for (int i = 0; i < count - 1; i++)
        {
            conversitionItem.queueSentence.Dequeue();
        }
        SentenceItem temp = conversitionItem.queueSentence.Dequeue();
        //根据剧情同时处理图片和说话人
        LoadSentenceInfo(temp);
        // A word driver stops typing the sentence it was on, which would run on after this one.
        IsWordOneByOne = false;
        content.text = temp.Sentence;
        //修改按钮状态，使点击事件失效，最后一句话要单独处理
        Func_EndDialog();
    }

    void BtnYesOnClick()
    {
        conversitionItem.result = true;
        //只对剧情有效，默认两个按钮时此回调为null
        if (this.conversitionItem._dlg_Result != null)
        {
            this.conversitionItem._dlg_Result.Invoke(true);
        }
    }

    void BtnNoOnClick()
    {
        conversitionItem.result = false;
        //只对剧情有效，默认两个按钮时此回调为null
        if (this.conversitionItem._dlg_Result != null)
        {
            this.conversitionItem._dlg_Result.Invoke(true);
        }
    }

    void BtnExitOnClick()
    {
        Debug.Log("点击了离开按钮~~~");
    }
    /// <summary>
    /// 结束对话，修改快进和退出的按钮功能，不影响正常业务触发
    /// </summary>
    public void Func_EndDialog()
    {
        //修改跳过为空
        btnSkip.gameObject.SetActive(false);

        HideHand();
        //修改为Yes/No
        if (conversitionItem.IsShowResultBtn)
        {
            // Yes/No appear only at the end of a conversation, and only when the item asks for
            // result buttons.
            YesNoGmObj.SetActive(true);
        }
        else
        {
            YesNoGmObj.SetActive(false);
        }
    }
    /// <summary>
    /// 引导性对话重载，分为剧情和非剧情引导，用于外部入队一整段话
    /// </summary>
    /// <param name="Conversition"></param>
    public void EnQueueConversition(ConversitionItem Conversition)
    {
        // Clears any pending click, such as the one HideHand raised when the previous dialog
        // ended, so the new first sentence is not advanced past immediately.
        isClickFlag = false;
        conversitionItem = Conversition;
    }

    public void EnQueueConversition(bool isShowResultBtn = false, Dlg_ResultConversition dlg_Result = null, params DialogRoleInfo[] dialoginfo)
    {
        isClickFlag = false;
        conversitionItem = new ConversitionItem(isShowResultBtn, dlg_Result, dialoginfo);

    }
    /// <summary>
    /// 出队列:单次单句出队列只会出一句话，并将当前句子返回
    /// </summary>
    public SentenceItem DeQueueConversition()
    {
        // Returns null rather than throwing when the queue is empty, and nowSentence is left null
        // as well.
        nowSentence = null;
        if (conversitionItem.queueSentence.Count > 0)
        {
            nowSentence = conversitionItem.queueSentence.Dequeue();
        }
        return nowSentence;
    }
    /// <summary>
    /// 根据单次说话人的切换，修改图片，传递要说话的句子，调用该图片和句子
    /// </summary>
    public void LoadSentenceInfo(SentenceItem sentenceItem)
    {
        // posFlag picks the side: even values (0, 2) show the left portrait and name, odd values
        // (1, 3) the right, and the other side is hidden.
        if (sentenceItem.posFlag % 2 == 0)
        {
            panelLeft.SetActive(true);
            panelRight.SetActive(false);
            rolePicLeft.sprite = sentenceItem.photoImg;
            rolePicNameLeft.text = sentenceItem.name;
        }
        else
        {
            panelLeft.SetActive(false);
            panelRight.SetActive(true);
            rolePicRight.sprite = sentenceItem.photoImg;
            rolePicNameRight.text = sentenceItem.name;
        }
    }

    public void ShowHand()
    {
        TeachHand.SetActive(true);
        handIsShow = true;
    }
    /// <summary>
    /// 点击小手图片之后点击事件失效
    /// </summary>
    public void HideHand()
    {
        // Hiding the hand counts as a click, so tapping PanelButtonGoOn and reaching
        // Func_EndDialog both raise the one-shot flag.
        IsClickFlag = true;
        TeachHand.SetActive(false);
        handIsShow = false;
    }
    //背景看不见
    public void BackGroundOn()
    {
        // Only alpha changes; a white tint leaves the image's own colours as they are.
        BackGround.color = trueColor;
    }
    //背景可见，用于查看企鹅浴缸时
    public void BackGroundOff()
    {
        BackGround.color = transparentColor;
    }
}
