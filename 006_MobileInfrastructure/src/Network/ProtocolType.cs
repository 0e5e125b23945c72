namespace Mobile.Infrastructure.Network
{
    /// <summary>
    /// The network protocol a connectivity change concerns.
    /// </summary>
    public enum ProtocolType
    {
        /// <summary>
        /// No protocol reported.
        /// </summary>
        Unset
    }
}
