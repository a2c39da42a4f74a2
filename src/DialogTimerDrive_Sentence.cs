/*
 * Plays a conversation one whole sentence at a time: each step clears the text, takes the next
 * sentence from the frame, shows it in full and shows the hand hint. DialogStart shows the first
 * sentence. Update then advances on each consumed click, and once the queue is empty it puts the
 * frame into its end state and invokes dlg_EndConversition, if set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用于控制显示句子的状态：为句子显示  
///   常用为：一次性显示整句话，每帧逐词显示。
/// </summary>
public class DialogTimerDrive_Sentence : MonoBehaviour
{

    public DialogFrame dialogFrame;
    bool isStart;
    SentenceItem nowSentence;
    /// <summary>
    /// 外部传进来的画布对象赋值类
    /// </summary>
    public Text content;
    public void Init(DialogFrame _dialogFrame)
    {
        dialogFrame = _dialogFrame;
        content = _dialogFrame.getTextComponent();
    }

    /// <summary>
    /// 每次调用开始时
    /// </summary>
    public void DialogStart()
    {
        DialogNext();
    }

    void ResetContentIsEmpty()
    {
        content.text = string.Empty;
    }
    /// <summary>
    /// 对下一句话处理，下一句话都不存在时返回false.
    /// </summary>
    /// <returns></returns>
    public bool DialogNext()
    {
        if (dialogFrame.conversitionItem.queueSentence.Count == 0)
        {
            return false;
        }
        ResetContentIsEmpty();
        isStart = true;
        dialogFrame.IsWordOneByOne = false;
        nowSentence = dialogFrame.DeQueueConversition();
        dialogFrame.LoadSentenceInfo(nowSentence);
        content.text = nowSentence.Sentence;
        //每次调用显示
        dialogFrame.ShowHand();
        return true;
    }

    public void DialogEnd()
    {
        isStart = false;
    }

    //每帧检测当前是否已经结束，结束则清空残留内容，恢复到正常情况
    private void Update()
    {
        // IsClickFlag is read first and so is consumed on every frame while started. With one
        // queued sentence DialogStart empties the queue, so the next frame ends the dialog without
        // waiting for a click.
        if (isStart && (dialogFrame.IsClickFlag || dialogFrame.conversitionItem.queueSentence.Count == 0))
        {
            //若是最后一句话，结束对白，还原。
            DialogNext();
            if (dialogFrame.conversitionItem.queueSentence.Count == 0)
            {
                //修改结束按钮
                dialogFrame.Func_EndDialog();
                DialogEnd();

                if (dialogFrame.dlg_EndConversition != null)
                {
                    dialogFrame.dlg_EndConversition.Invoke();
                }
            }
        }
    }
}
