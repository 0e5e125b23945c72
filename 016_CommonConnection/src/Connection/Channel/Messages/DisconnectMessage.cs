namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// Closes the channel's link. Nothing of the closed link comes in after it.
    /// </summary>
    public class DisconnectMessage : IOutboundPipelineMessage
    {
    }
}
