namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// A message that goes from the network channel through the inbound handlers.
    /// </summary>
    public interface IInboundPipelineMessage
    {
    }
}
