/*
 * Routes messages by code to registered receivers. Each receiver is filed under the code it
 * reports, in a bag that keeps receivers in registration order. Sending a code passes one argument
 * array to every receiver in that bag, so receivers must register before a send to get it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MessageDispatcher : SingleFramework<MessageDispatcher>
{
    // 存储消息接收者详情
    public Dictionary<MessageCode, MessageBag> dicMessageBags = new Dictionary<MessageCode, MessageBag>();

    #region 消息接收者注册

    /// <summary>
    /// A new code creates a bag seeded with this receiver; a known code appends to the existing
    /// bag, which drops duplicates.
    /// </summary>
    public void _RegisterMessageBagReceiver(IMessageBaseReceive receiver)
    {
        var code = receiver.GetMessageCode();
        if(dicMessageBags.ContainsKey(code))
        {
            dicMessageBags[code].AddReceiver(receiver);
        }
        else
        {
            dicMessageBags.Add(code, MessageBag.CreateNewBag(code, receiver));
        }
    }
    #endregion

    #region 发送消息
    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="infos">不同消息对应参数数目</param>
    public void _SendMessageBag(MessageCode code, params object[] infos)
    {
        if (!dicMessageBags.ContainsKey(code))
        {
            Debug.Log("当前消息无相关接收者~~~");
            return;
        }

        // The count is re-read on each pass, so a receiver added for this code during delivery is
        // also called in the same send.
        for (int i = 0; i < dicMessageBags[code].messageReceivers.Count; i++)
        {
            dicMessageBags[code].messageReceivers[i].MessageBagReceive(infos);
        }
    }
    #endregion
}

public class MessageBag
{
    // 消息名称
    public MessageCode messageCode;

    // 消息接收者详情
    public List<IMessageBaseReceive> messageReceivers;

    public MessageBag(MessageCode code, List<IMessageBaseReceive> receivers)
    {
        this.messageCode = code;
        this.messageReceivers = receivers;
    }

    public void AddReceiver(IMessageBaseReceive receiver)
    {
        for (int i = 0; i < messageReceivers.Count; i++)
        {
            // Interface operands compare by reference, so registering one receiver twice for a
            // code only logs and leaves a single entry.
            if (messageReceivers[i] == receiver)
            {
                Debug.Log("重复注册消息~~~");
                return;
            }
        }

        messageReceivers.Add(receiver);
    }

    public static MessageBag CreateNewBag(MessageCode code, IMessageBaseReceive receiver)
    {
        List<IMessageBaseReceive> _receivers = new List<IMessageBaseReceive>();
        _receivers.Add(receiver);
        return new MessageBag(code, _receivers);
    }
}
