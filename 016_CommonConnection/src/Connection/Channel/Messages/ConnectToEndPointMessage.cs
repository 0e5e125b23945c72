namespace Common.Connection.Connection.Channel.Messages
{
    /// <summary>
    /// Opens the channel to the end point, closing any link it had.
    /// </summary>
    public class ConnectToEndPointMessage : IOutboundPipelineMessage
    {
        public ConnectToEndPointMessage(ConnectionEndPoint endPoint)
        {
            EndPoint = endPoint;
        }

        public ConnectionEndPoint EndPoint { get; }
    }
}
