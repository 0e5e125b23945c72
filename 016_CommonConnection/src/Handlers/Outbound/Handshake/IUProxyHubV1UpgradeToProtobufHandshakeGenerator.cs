namespace Common.Connection.Handlers.Outbound.Handshake
{
    /// <summary>
    /// The client's side of the upgrade of a proxy hub link to protobuf.
    /// </summary>
    public interface IUProxyHubV1UpgradeToProtobufHandshakeGenerator
    {
        /// <summary>
        /// The frame sent once the socket is open.
        /// </summary>
        byte[] CreateRequest();

        /// <summary>
        /// Whether the hub's first frame accepts the upgrade.
        /// </summary>
        bool IsAccepted(byte[] answer);
    }
}
