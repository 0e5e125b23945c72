namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// One frame read from the link.
    /// </summary>
    public class ReceivedBytesMessage : IInboundPipelineMessage
    {
        public ReceivedBytesMessage(byte[] bytes)
        {
            Bytes = bytes;
        }

        public byte[] Bytes { get; }
    }
}
