namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// Asks the channel to read one more frame; it comes in as a <see cref="ReceivedBytesMessage"/>.
    /// </summary>
    public class ReadNextFrameMessage : IOutboundPipelineMessage
    {
    }
}
