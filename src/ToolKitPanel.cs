/*
 * Shows either a balance tool or a bead-abacus tool inside one panel and tears it down on close.
 * Init finds the close button and both tool components by child name. ShowToolKitPanel activates
 * one tool and records which one in _isBalance. The close handler plays a sound, resets and hides
 * only the recorded tool, then hides the panel, so ShowToolKitPanel must run first for the right
 * tool to be reset.
 */
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using XLua;

public class ToolKitPanel : MonoBehaviour
{

    #region UI数据字段:工具界面相关
    
    //检查算盘情况：取出答案
    private Button _Btn_CloseToolKit;
    private const string _str_Btn_CloseToolKit = "BtnClose";

    //算盘
    private MathsBeadManager _mathsBeadManager;
    private const string _str_mathsBeadManager = "SuanPanManagerInToolkit";
    private ToolKitBalance _toolkitBalance;
    private const string _str_toolkitBalance = "ToolKitBalance";

    private bool _isBalance;

    #endregion
    void Awake()
    {
        Init();
    }

    void Start()
    {

    }

    void Init()
    {
        _Btn_CloseToolKit = transform.Find(_str_Btn_CloseToolKit).GetComponent<Button>();
        _Btn_CloseToolKit.onClick.AddListener(OnCloseToolKitPanel);

        _mathsBeadManager = transform.Find(_str_mathsBeadManager).GetComponent<MathsBeadManager>();
        _toolkitBalance = transform.Find(_str_toolkitBalance).GetComponent<ToolKitBalance>();
    }

    public void ShowToolKitPanel(bool isBalance)
    {
        _isBalance = isBalance;

        if (isBalance)
        {
            _toolkitBalance.gameObject.SetActive(true);
        }
        else
        {
            _mathsBeadManager.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// 关闭工具面板
    /// </summary>
    void OnCloseToolKitPanel()
    {
        // Uses the third clip in the shared effects list, so that list needs at least three
        // entries.
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);//放入声音

        //针对天平的逻辑处理
        if (_isBalance)
        {
            _toolkitBalance.RestPos();
            _toolkitBalance.gameObject.SetActive(false);
        }
        //针对珠算的逻辑处理
        else
        {
            _mathsBeadManager.RestMathsBead();
            _mathsBeadManager.gameObject.SetActive(false);
        }

        this.gameObject.SetActive(false);
    }
}
