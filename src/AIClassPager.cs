/*
 * Builds a level-selection page when it starts. It looks up its child objects by name and moves
 * the level buttons into its own scroll view, taking them from the container that holds
 * MainPartsControl's first listed button. It then copies the title text from the PartsPager
 * instance and fills in the energy counters. Start runs InitComponent before BindingEvent because
 * the listener is added to a button that InitComponent finds.
 */
using GameFramework.GameStructure;
using UnityEngine;
using UnityEngine.UI;

public class AIClassPager : SingleFrameworkWithPrefab<AIClassPager>
{
    #region UI Components
    /// <summary>
    /// 标题 文本
    /// </summary>
    private Text _text_Title2;
    private const string _str_text_Title2 = "Text_Title";

    /// <summary>
    /// 返回世界 按钮
    /// </summary>
    private Button _btn_BackWorlds;
    private const string _str_btn_BackWorlds = "Btn_BackWorlds";

    /// <summary>
    /// 包含按钮的组
    /// </summary>
    private Transform _tfm_content;
    private const string _str_tfm_content = "content";

    /// <summary>
    /// 标语文字组
    /// </summary>
    private Transform _tfm_LevelEnergy;
    private const string _str_tfm_LevelEnergy = "LevelEnergy";
    #endregion

    void Start()
    {
        InitComponent();
        BindingEvent();
    }

    #region Init
    /// <summary>
    /// 初始化组件
    /// </summary>
    public void InitComponent()
    {
        _btn_BackWorlds = transform.Find(_str_btn_BackWorlds).GetComponent<Button>();
        _tfm_LevelEnergy = transform.Find(_str_tfm_LevelEnergy);
        _tfm_content = transform.Find(_str_tfm_content);
        // The title text sits under the content group, not under this object's root, so it is
        // found relative to _tfm_content.
        _text_Title2 = _tfm_content.Find(_str_text_Title2).GetComponent<Text>();
        //按钮移动到此界面
        InitUI();
    }


    /// <summary>
    /// 初始化UI
    /// </summary>
    private void InitUI()
    {
        InitLevelBtn();
        _text_Title2.text = BasePager<PartsPager>.Instance._Text_Text_Title2.text;
        SetEnergyTxt();
    }
    /// <summary>
    /// 初始化关卡按钮
    /// </summary>
    void InitLevelBtn()
    {
        Transform levels = _tfm_content.Find("ScrollView_Part/Viewport/Content");
        Transform temp = MainPartsControl.Instance.list_levelButton[0].transform.parent;
        int count = temp.childCount;
        // Each pass moves the current first child, because reparenting shifts the remaining
        // children down. With five buttons, count is 5, and five passes empty the container while
        // keeping the buttons' order.
        for (int i = 0; i < count; i++)
        {
            if (temp.childCount != 0)
            {
                Transform child = temp.GetChild(0);
                child.SetParent(levels);
            }
        }
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public void BindingEvent()
    {
        _btn_BackWorlds.onClick.AddListener(Button_Btn_BackWorlds_onClick);

    }
    #endregion

    #region Events

    void Button_Btn_BackWorlds_onClick()
    {
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1, 1);
        // Returns to the OnePartsPager page, showing it before this page is hidden.
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.show();
        this.hide();
    }
    #endregion
    /// <summary>
    /// 设置能量
    /// </summary>
    void SetEnergyTxt()
    {
        Text text1 = _tfm_LevelEnergy.GetChild(0).GetComponent<Text>();
        Text text2 = _tfm_LevelEnergy.GetChild(1).GetComponent<Text>();
        // LevelEnergy needs at least two Text children. The first shows the current score in
        // coloured rich text and the second shows the total, so scores of 12 and 30 read as 12
        // then /30.
        text1.text = string.Format("能量 <color=#FF7B9CFF>{0}</color>", BasePager<PartsPager>.Instance.LevelNowScore);
        text2.text = string.Format("/{0}", BasePager<PartsPager>.Instance.LevelAllScore);
    }
}
