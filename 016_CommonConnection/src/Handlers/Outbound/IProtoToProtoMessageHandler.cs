namespace Common.Connection.Handlers.Outbound
{
    /// <summary>
    /// Puts the messages to send into the envelope of the link.
    /// </summary>
    public interface IProtoToProtoMessageHandler : IOutboundHandler
    {
    }
}
