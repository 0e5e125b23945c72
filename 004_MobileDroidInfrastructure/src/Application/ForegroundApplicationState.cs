/*
 * Mirrors the UI thread's foreground state into the application state base. The constructor
 * subscribes to both activation events and copies the current value. Each later event queues a
 * fresh read of that state on the main thread dispatcher, so IsActive is only written there
 * afterwards. Dispose removes both handlers.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Droid.Infrastructure.Application
{
    /// <summary>
    /// The foreground state of the UI thread, followed on the main thread: each change is taken
    /// over, and its event raised, in the main thread's queue.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IForegroundApplicationState), typeof(IActiveApplicationState))]
    public sealed class ForegroundApplicationState : ApplicationStateBase, IForegroundApplicationState, IActiveApplicationState, IDisposable
    {
        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public ForegroundApplicationState(IForegroundUIThreadApplicationState foregroundUIThreadApplicationState,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _foregroundUIThreadApplicationState = foregroundUIThreadApplicationState;
            _mainThreadDispatcher = mainThreadDispatcher;

            _foregroundUIThreadApplicationState.Activated += OnUIThreadStateChanged;
            _foregroundUIThreadApplicationState.Deactivated += OnUIThreadStateChanged;
            // The value is read after subscribing, so a change that happens in between still
            // reaches the handler.
            IsActive = _foregroundUIThreadApplicationState.IsActive;
        }

        private void OnUIThreadStateChanged()
        {
            // The state is read when the queued action runs, not when the event fired, so a quick
            // flip back and forth settles on the latest value.
            _mainThreadDispatcher.ExecuteAsync(() => IsActive = _foregroundUIThreadApplicationState.IsActive);
        }

        public void Dispose()
        {
            _foregroundUIThreadApplicationState.Activated -= OnUIThreadStateChanged;
            _foregroundUIThreadApplicationState.Deactivated -= OnUIThreadStateChanged;
        }
    }
}
