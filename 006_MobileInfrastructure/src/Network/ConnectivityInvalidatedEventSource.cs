/*
 * Merges two triggers into one Invalidated event that carries connectivity state: platform
 * connectivity changes and the application becoming active in the foreground. Change notifications
 * are posted to the main thread dispatcher at background priority. Activation raises at once with
 * a fresh snapshot read from IConnectivity. If the application is already active at construction,
 * an initial snapshot is queued, so listeners get a first value without waiting for a later
 * activation. Dispose removes both subscriptions.
 */
using System;
using System.Linq;
using System.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Infrastructure.Network
{
    public class ConnectivityInvalidatedEventSource : IConnectivityInvalidatedEventSource
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger();

        private readonly IConnectivity _connectivity;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public ConnectivityInvalidatedEventSource(IConnectivity connectivity, IForegroundApplicationState foregroundApplicationState, IMainThreadDispatcher mainThreadDispatcher)
        {
            _connectivity = connectivity;
            _foregroundApplicationState = foregroundApplicationState;
            _mainThreadDispatcher = mainThreadDispatcher;
            _connectivity.ConnectivityChangedInUIThread += OnConnectivityChangedInUIThread;
            _foregroundApplicationState.Activated += OnForegroundApplicationStateActivated;

            if (_foregroundApplicationState.IsActive)
            {
                // Calling the handler directly here would raise Invalidated while the instance is
                // still being constructed, before anyone could subscribe. Queuing it on the
                // dispatcher defers the raise.
                _mainThreadDispatcher.ExecuteAsync(OnForegroundApplicationStateActivated, DispatcherPriority.Background, default(CancellationToken));
            }
        }

        public event Action<ConnectivityChangedEventArgs> Invalidated;

        private void OnForegroundApplicationStateActivated()
        {
            // This snapshot sets no protocol, so ProtocolType is Unset. ToArray fixes the profile
            // list at this moment.
            var eventArgs = new ConnectivityChangedEventArgs(
                _connectivity.HasInternetAccess, _connectivity.ConnectionProfiles.ToArray());
            _logger.Info($"{nameof(OnForegroundApplicationStateActivated)}: {eventArgs.FormatForLog()}");

            RaiseInvalidated(eventArgs);
        }

        private void OnConnectivityChangedInUIThread(object sender, ConnectivityChangedEventArgs args)
        {
            _logger.Info("Schedule raise Invalidated: " + args.FormatForLog());
            // The received arguments are forwarded unchanged. The raise is deferred to a
            // background-priority dispatcher pass even though the event already arrives on the UI
            // thread.
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                RaiseInvalidated(args);
            }, DispatcherPriority.Background, PublicCancellationToken.None);
        }

        private void RaiseInvalidated(ConnectivityChangedEventArgs args)
        {
            Invalidated.Raise(args);
        }

        public void Dispose()
        {
            // Only the two subscriptions are removed. A raise already queued on the dispatcher is
            // not cancelled here.
            _connectivity.ConnectivityChangedInUIThread -= OnConnectivityChangedInUIThread;
            _foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;
        }
    }
}
