namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// What every sign-in response carries: the profile of the user signed in.
    /// </summary>
    public interface IProtoCHAuthCtidRes
    {
        ProtoCHCtidProfile Profile { get; }
    }
}
