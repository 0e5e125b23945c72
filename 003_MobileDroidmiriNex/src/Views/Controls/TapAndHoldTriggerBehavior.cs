/*
 * Turns a view's touches into tap-and-hold events. On Down a one-shot timer waits one delay; if
 * the press is still active when it fires, Triggered is raised and then repeats every delay
 * through a main-looper Handler. Up or Cancel stops both and raises ButtonUpTriggered with whether
 * the hold was reached. Example: a 300 ms delay and a 1 s hold raise Triggered at 300, 600 and 900
 * ms, then ButtonUpTriggered(true); a 200 ms tap raises only ButtonUpTriggered(false). Both events
 * are queued on the UI dispatcher at background priority under a token that disposal cancels.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Threading.Timers;
using Common.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class TapAndHoldTriggerBehavior : Java.Lang.Object, View.IOnTouchListener
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();

        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly TimeSpan _delayBetweenTriggers;
        private readonly IUIThreadTimer _timer;
        private readonly View _view;
        /// <summary>
        /// True once the first delay has passed during the current press.
        /// </summary>
        private bool _buttonWasHold;
        /// <summary>
        /// Non-null exactly while a press is active; it both marks the press and schedules the
        /// repeats.
        /// </summary>
        private Handler _handler;

        private TapAndHoldTriggerBehavior(View view, TimeSpan delayBetweenTriggers) : base()
        {
            _view = view;
            _delayBetweenTriggers = delayBetweenTriggers;
            // Installs this object as the view's touch listener, replacing any listener set
            // before.
            _view.SetOnTouchListener(this);
            _timer = Resolver.Instance.Resolve<IUIThreadTimerFactory>()
                .CreateUIThreadTimer(OnTick, delayBetweenTriggers);
            _cancellationToken = new PrivateCancellationToken();
        }

        public bool OnTouch(View view, MotionEvent e)
        {
            // Only the attached view is accepted; any other view throws.
            if (view != _view)
            {
                throw new InvalidOperationException($"The view {view} differs from the attached view {_view}.");
            }

            if (e == null)
            {
                return false;
            }

            // Only Down, Up and Cancel are handled; every other action returns false.
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    return OnButtonDown();
                case MotionEventActions.Up:
                    return OnButtonUp();
                case MotionEventActions.Cancel:
                    return OnButtonUp();
                default:
                    return false;
            }
        }

        public event Action Triggered;
        public event Action<bool> ButtonUpTriggered;

        public static TapAndHoldTriggerBehavior Attach(View view, TimeSpan delayBetweenTriggers)
        {
            return new TapAndHoldTriggerBehavior(view, delayBetweenTriggers);
        }

        /// <summary>
        /// Stops the timer on its first tick, after one delay; the handler then repeats Triggered
        /// while the view is held.
        /// </summary>
        private void OnTick()
        {
            ThreadAssert.IsUI();

            _timer.Stop();
            _buttonWasHold = true;

            TriggerAndScheduleNextTrigger();
        }

        private void TriggerAndScheduleNextTrigger()
        {
#pragma warning disable
            _uiThreadDispatcher.ExecuteAsync(() => Triggered?.Invoke(), DispatcherPriority.Background,
                _cancellationToken.PublicToken);
#pragma warning restore
            // Each run schedules the next one after the delay; once a release has cleared
            // _handler, nothing more is scheduled.
            _handler?.PostDelayed(TriggerAndScheduleNextTrigger, (long)_delayBetweenTriggers.TotalMilliseconds);
        }

        private void ButtonUpTrigger(bool buttonWasHold)
        {
#pragma warning disable
            _uiThreadDispatcher.ExecuteAsync(() => ButtonUpTriggered.Raise(buttonWasHold),
                DispatcherPriority.Background, _cancellationToken.PublicToken);
#pragma warning restore
        }

        private bool OnButtonDown()
        {
            // A second Down during an active press is ignored but still consumed.
            if (_handler != null)
            {
                return true;
            }

            _handler = new Handler(Looper.MainLooper);
            _buttonWasHold = false;
            _timer.Start();

            // Returning true on Down keeps the rest of the gesture coming to this listener.
            return true;
        }

        private bool OnButtonUp()
        {
            // Up or Cancel without an active press does nothing.
            if (_handler == null)
            {
                return true;
            }

            _timer.Stop();
            _handler.RemoveCallbacks(TriggerAndScheduleNextTrigger);
            // Clearing the handler also ends the repeat chain, since TriggerAndScheduleNextTrigger
            // schedules only through it.
            _handler = null;

            // Reports the hold flag, then resets it for the next press.
            ButtonUpTrigger(_buttonWasHold);
            _buttonWasHold = false;

            return true;
        }

        #region Dispose

        /// <summary>
        /// Removing the repeat and cancelling the token drop any queued trigger callbacks after
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the view first so no new press can start during disposal.
                _view.SetOnTouchListener(null);
                _handler?.RemoveCallbacks(TriggerAndScheduleNextTrigger);
                _cancellationToken.Cancel();
                _timer.Stop();
                _timer.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
