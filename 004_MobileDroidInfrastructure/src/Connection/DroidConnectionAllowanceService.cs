/*
 * Allows network connections only while the application is active and the base class's
 * network-based check also allows them.
 */
using Common.Domain.Network;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Connection;

namespace Mobile.Droid.Infrastructure.Connection
{
    public class DroidConnectionAllowanceService : ConnectionAllowanceServiceBase
    {
        private readonly IActiveApplicationState _activeApplicationState;

        public DroidConnectionAllowanceService(IActiveApplicationState activeApplicationState, INetworkStateProvider networkStateProvider)
            : base(networkStateProvider)
        {
            _activeApplicationState = activeApplicationState;

            // Both transitions raise the base availability notification, so listeners re-read
            // IsConnectionAllowed, whose value depends on IsActive.
            _activeApplicationState.Activated += base.RaiseAvailabilityChanged;
            _activeApplicationState.Deactivated += base.RaiseAvailabilityChanged;
        }

        public override bool IsConnectionAllowed => _activeApplicationState.IsActive && base.IsConnectionAllowed;

        /// <summary>
        /// Unsubscribes before base disposal, so activity changes stop raising notifications from
        /// this instance.
        /// </summary>
        public override void Dispose()
        {
            _activeApplicationState.Activated -= base.RaiseAvailabilityChanged;
            _activeApplicationState.Deactivated -= base.RaiseAvailabilityChanged;
            base.Dispose();
        }
    }
}
