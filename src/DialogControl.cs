/*
 * Singleton entry point of the dialog system: it wires one DialogFrame to two playback drivers and
 * starts a conversation on one of them. Init looks the three children up by name when any
 * reference is unset. It then initializes the frame before the drivers, since each driver copies
 * the frame's text component, which only exists after the frame binds it. CallDialog loads the
 * conversation into the frame, then starts either the sentence driver (whole lines) or the word
 * driver (typed character by character). dialogOpen and dialogClose only toggle the frame's
 * GameObject.
 */
using UnityEngine;

/// <summary>
/// 代表单个对话库
/// </summary>
public class DialogControl : SingleFrameworkWithPrefab<DialogControl>
{
    public DialogFrame dialogFrame;
    public DialogTimerDrive_Sentence dialogTimerDrive_Sentence;
    public DialogTimerDrive_Word dialogTimerDrive_Word;
    public override void Init()
    {
        // If even one reference is missing, all three are looked up again, overwriting any that
        // were already assigned.
        if (dialogFrame == null || dialogTimerDrive_Sentence == null || dialogTimerDrive_Word == null)
        {
            dialogFrame = transform.Find("DialogFrame").GetComponent<DialogFrame>();
            dialogTimerDrive_Word = transform.Find("TimerDrive_Word").GetComponent<DialogTimerDrive_Word>();
            dialogTimerDrive_Sentence = transform.Find("TimerDrive_Sentence").GetComponent<DialogTimerDrive_Sentence>();
        }
        dialogFrame.Init();
        dialogTimerDrive_Word.Init(dialogFrame);
        dialogTimerDrive_Sentence.Init(dialogFrame);

    }

    public void dialogClose()
    {
        dialogFrame.gameObject.SetActive(false);
    }

    public void dialogOpen()
    {
        dialogFrame.gameObject.SetActive(true);
    }
    /// <summary>
    /// 剧情:此处通过单个给定的剧情库以及是否是静态播放，来调用剧情内容
    /// </summary>
    /// <param name="Conversition"></param>
    /// <param name="useSentence"></param>
    public void CallDialog(ConversitionItem Conversition, bool useSentence)
    {
        dialogFrame.EnQueueConversition(Conversition);
        if (useSentence)
        {
            dialogTimerDrive_Sentence.DialogStart();
        }
        else
        {
            dialogTimerDrive_Word.DialogStart();
        }
    }
    /// <summary>
    /// 引导页面:页面的对话条数可以自定义，传入对话人物，和对话句子，和是否可执行标志符
    /// </summary>
    /// <param name="useSentence"></param>
    public void CallDialog(bool useSentence, bool isShowResultBtn = false, Dlg_ResultConversition dlg_Result = null, params DialogRoleInfo[] roles)
    {

        dialogFrame.EnQueueConversition(isShowResultBtn, dlg_Result, roles);
        if (useSentence)
        {
            dialogTimerDrive_Sentence.DialogStart();
        }
        else
        {
            dialogTimerDrive_Word.DialogStart();
        }
    }
}
