/*
 * Keeps at most one pending reconnect at a time, each guarded by its own cancellation token. When
 * the delay ends, an action on the main thread clears the pending token and raises
 * ReconnectRequested. OnReconnectSucceeded resets the attempt count and cancels any request that
 * is still waiting.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Connection.Copy
{
    /// <summary>
    /// Asks for a reconnect on the main thread after a delay that doubles with each attempt, from
    /// one second up to half a minute, until a reconnect succeeds.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IReconnectScheduler))]
    public sealed class ReconnectScheduler : IReconnectScheduler
    {
        #region Fields

        private static readonly TimeSpan _firstDelay = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan _maxDelay = TimeSpan.FromSeconds(30);

        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private int _attempt;
        private IPrivateCancellationToken _pending;

        #endregion

        #region Construction

        public ReconnectScheduler(IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _cancellationTokenFactory = cancellationTokenFactory;
        }

        #endregion

        #region Implementation of IReconnectScheduler

        public event Action ReconnectRequested;

        /// <summary>
        /// Does nothing while a reconnect is already waiting.
        /// </summary>
        public void Schedule()
        {
            if (_pending != null)
            {
                return;
            }

            var pending = _pending = _cancellationTokenFactory.Create();
            var token = pending.PublicToken.SystemThreadingToken;
            // The shift is capped at 5. Attempts 0 to 4 wait 1, 2, 4, 8 and 16 seconds, and every
            // later attempt hits the 30-second cap. Capping the shift also keeps the tick count
            // from overflowing.
            var delay = TimeSpan.FromTicks(Math.Min(_firstDelay.Ticks << Math.Min(_attempt++, 5), _maxDelay.Ticks));
            // The continuation runs only if the delay completed. Cancelling the token skips it,
            // and the same token is also handed to the dispatch call.
            Task.Delay(delay, token).ContinueWith(_ => _mainThreadDispatcher.ExecuteAsync(() =>
            {
                // The pending token is cleared before raising the event, so a handler that calls
                // Schedule again is not ignored.
                _pending = null;
                ReconnectRequested.Raise();
            }, token), token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
        }

        public void OnReconnectSucceeded()
        {
            _attempt = 0;
            _pending?.TryCancel();
            _pending = null;
        }

        public void Dispose()
        {
            _pending?.TryCancel();
        }

        #endregion
    }
}
