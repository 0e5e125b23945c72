/*
 * Turns network-callback changes, and the application returning to the foreground, into one
 * connectivity-invalidated event raised on the main thread. Each trigger reads the current
 * connectivity state, logs it, and posts the raise to the main-thread dispatcher at high priority.
 * The constructor subscribes to both sources, and Dispose removes those subscriptions. Handlers
 * attached to Invalidated stay attached after Dispose.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Application.States;
using System;
using System.Linq;

namespace Mobile.Droid.Infrastructure.Network
{
    public class DroidConnectivityInvalidatedEventSourceFromNetworkCallback : IConnectivityInvalidatedEventSource
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidConnectivityInvalidatedEventSourceFromNetworkCallback");

        private readonly IConnectivity _connectivity;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly INetworkCallback _networkCallback;

        public DroidConnectivityInvalidatedEventSourceFromNetworkCallback(IConnectivity connectivity,
                                                                          INetworkCallback networkCallback,
                                                                          IMainThreadDispatcher mainThreadDispatcher,
                                                                          IForegroundApplicationState foregroundApplicationState)
        {
            _connectivity = connectivity;
            _networkCallback = networkCallback;
            _mainThreadDispatcher = mainThreadDispatcher;
            _foregroundApplicationState = foregroundApplicationState;

            _networkCallback.Invalidated += OnNetworkInvalidated;
            _foregroundApplicationState.Activated += OnForegroundApplicationStateActivated;
        }

        public event Action<ConnectivityChangedEventArgs> Invalidated;

        /// <summary>
        /// Coming back to the foreground is treated like a network change, so listeners re-read
        /// connectivity that may have shifted while the app was in the background.
        /// </summary>
        private void OnForegroundApplicationStateActivated()
        {
            OnNetworkInvalidated();
        }

        /// <summary>
        /// The state is read on the calling thread, and profiles are copied with ToArray before
        /// dispatch. Handlers therefore see the snapshot taken when the trigger fired, not the
        /// state at the time the queued raise runs.
        /// </summary>
        private void OnNetworkInvalidated()
        {
            var eventArgs = new ConnectivityChangedEventArgs(hasInternetAccess: _connectivity.HasInternetAccess,
                                                             connectionProfiles: _connectivity.ConnectionProfiles.ToArray());
            _logger.Info($"Schedule raise changed: [{eventArgs}]");

            // The raise is queued and not awaited, so this method returns before any handler runs.
            _mainThreadDispatcher.ExecuteAsync(() => Invalidated.Raise(eventArgs), priority: DispatcherPriority.High);
        }

        public void Dispose()
        {
            _networkCallback.Invalidated -= OnNetworkInvalidated;
            _foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;
        }
    }
}
