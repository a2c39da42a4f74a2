/// <summary>
/// A receiver registered with MessageDispatcher for one message code.
/// </summary>
public interface IMessageBaseReceive
{
    MessageCode GetMessageCode();

    void MessageBagReceive(object[] infos);
}
