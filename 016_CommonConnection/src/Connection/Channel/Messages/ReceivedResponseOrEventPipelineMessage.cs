namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// A message from the server: the response to a request, or an event.
    /// </summary>
    public class ReceivedResponseOrEventPipelineMessage : IInboundPipelineMessage
    {
        public ReceivedResponseOrEventPipelineMessage(object responseOrEvent, string cmdId)
        {
            ResponseOrEvent = responseOrEvent;
            CmdId = cmdId;
        }

        /// <summary>
        /// The message as its class, or the envelope when its payload code is unknown.
        /// </summary>
        public object ResponseOrEvent { get; }

        /// <summary>
        /// The client message id of the request answered; null for an event.
        /// </summary>
        public string CmdId { get; }
    }
}
