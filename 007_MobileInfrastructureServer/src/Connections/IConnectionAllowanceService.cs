namespace Mobile.Infrastructure.Server.Connections
{
    /// <summary>
    /// Tells whether the device may open server connections now, e.g. while the app is active and
    /// has a network.
    /// </summary>
    public interface IConnectionAllowanceService
    {
        bool IsConnectionAllowed { get; }

        /// <summary>
        /// Raised when <see cref="IsConnectionAllowed"/> may have changed.
        /// </summary>
        event System.Action AvailabilityChanged;
    }
}
