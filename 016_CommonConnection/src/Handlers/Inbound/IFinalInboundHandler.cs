using Common.Connection.Connection.Channel.Messages;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// The last inbound handler: raises each message to the subscribers of its type.
    /// </summary>
    public interface IFinalInboundHandler : IInboundHandler
    {
        InboundMessageEvent<TMessage> On<TMessage>() where TMessage : IInboundPipelineMessage;
    }
}
