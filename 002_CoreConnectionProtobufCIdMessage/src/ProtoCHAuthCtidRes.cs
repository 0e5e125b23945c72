namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// The response to a sign-in with password; joined to its generated message.
    /// </summary>
    public sealed partial class ProtoCHAuthCtidRes : IProtoCHAuthCtidRes
    {
    }
}
