namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// Bytes the channel writes as one frame.
    /// </summary>
    public class SendBytesMessage : IOutboundPipelineMessage
    {
        public SendBytesMessage(byte[] bytes)
        {
            Bytes = bytes;
        }

        public byte[] Bytes { get; }
    }
}
