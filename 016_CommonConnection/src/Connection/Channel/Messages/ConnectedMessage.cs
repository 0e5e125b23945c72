namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// The link to the end point is open.
    /// </summary>
    public class ConnectedMessage : IInboundPipelineMessage
    {
        public ConnectedMessage(ConnectionEndPoint endPoint)
        {
            EndPoint = endPoint;
        }

        public ConnectionEndPoint EndPoint { get; }
    }
}
