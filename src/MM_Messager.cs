/*
 * Wraps one Messenger in a singleton so that any code can broadcast BaseMessage objects and add or
 * remove handlers per message type.
 */
using GameFramework.Messaging;

/// <summary>
/// 框架消息提醒,消息类型BaseMessage,监听Messenger.MessageListenerDelegate
/// /添加监听非常危险,会引起消息泄露,需要维护代码保证逻辑安全
/// </summary>
public class MM_Messager : SingleFramework<MM_Messager>
{
    private Messenger messenger;

    /// <summary>
    /// The Messenger exists only after Awake; before that, each call below is skipped without any
    /// error.
    /// </summary>
    private void Awake()
    {
        messenger = new Messenger();
    }

    /// <summary>
    /// 广播消息
    /// </summary>
    public void TriggerMessage(BaseMessage msg)
    {
        if (messenger != null) messenger.TriggerMessage(msg);
    }

    /// <summary>
    /// 把自身的函数添加到消息体里面,当有消息出现时,可以调用
    /// </summary>
    public void AddListener<T>(Messenger.MessageListenerDelegate handler) where T : BaseMessage
    {
        if (messenger != null) messenger.AddListener<T>(handler);
    }

    /// <summary>
    /// 从消息体中移除监听
    /// </summary>
    public void RomoveListener<T>(Messenger.MessageListenerDelegate handler) where T : BaseMessage
    {
        if (messenger != null) messenger.RemoveListener<T>(handler);
    }

}
