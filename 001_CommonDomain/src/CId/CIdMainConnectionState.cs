namespace Common.Domain.CId
{
    /// <summary>
    /// Where the main connection to the identity server stands: closed, open but not signed in, or
    /// signed in.
    /// </summary>
    public enum CIdMainConnectionState
    {
        Disconnected,
        Unauthenticated,
        Authenticated
    }
}
