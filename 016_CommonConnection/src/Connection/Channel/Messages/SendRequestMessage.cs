namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// A message to send to the server.
    /// </summary>
    public class SendRequestMessage : IOutboundPipelineMessage
    {
        public SendRequestMessage(object message, string clientMessageId)
        {
            Message = message;
            ClientMessageId = clientMessageId;
        }

        public object Message { get; }

        /// <summary>
        /// The id the response carries back; null when no response is awaited by id.
        /// </summary>
        public string ClientMessageId { get; }
    }
}
