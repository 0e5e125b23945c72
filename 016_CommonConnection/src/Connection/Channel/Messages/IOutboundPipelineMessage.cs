namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// A message that goes through the outbound handlers to the network channel.
    /// </summary>
    public interface IOutboundPipelineMessage
    {
    }
}
