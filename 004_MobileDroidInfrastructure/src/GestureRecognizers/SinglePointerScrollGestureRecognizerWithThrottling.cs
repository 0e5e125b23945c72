/*
 * Wraps another single-pointer scroll recognizer and forwards its Scroll and ExtraPointerDetected
 * events at most once per 25 milliseconds each, dropping any event that arrives sooner. The two
 * events are throttled independently, each with its own last-raised timestamp. The constructor
 * subscribes to the inner recognizer, and Release unsubscribes.
 */
using System;
using Common.Domain.Geometry;
using Common.Domain.Time;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.Infrastructure.GestureRecognizers
{
    public class SinglePointerScrollGestureRecognizerWithThrottling : ISinglePointerScrollGestureRecognizer
    {
        public const int ThrottlingMilliseconds = 25;

        private readonly ILocalTimeService _localTimeService;
        private readonly ISinglePointerScrollGestureRecognizer _singlePointerScrollGestureRecognizer;

        #region FullConstructor

        public SinglePointerScrollGestureRecognizerWithThrottling(ISinglePointerScrollGestureRecognizer singlePointerScrollGestureRecognizer,
            ILocalTimeService localTimeService)
        {
            _singlePointerScrollGestureRecognizer = singlePointerScrollGestureRecognizer;
            _localTimeService = localTimeService;

            _singlePointerScrollGestureRecognizer.Scroll += OnScroll;
            _singlePointerScrollGestureRecognizer.ExtraPointerDetected += OnExtraPointerDetected;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Both timestamps start at DateTime.MinValue, so the first event of each kind always
        /// passes the check.
        /// </summary>
        private DateTime _lastExtraPointerDetectedDateTime = DateTime.MinValue;
        private DateTime _lastScrollingDateTime = DateTime.MinValue;

        #endregion

        #region Interface Implementations

        #region ISinglePointerScrollGestureRecognizer

        public event Action<PixelCoordinates, PixelDelta> Scroll;
        public event Action ExtraPointerDetected;

        public void Release()
        {
            _singlePointerScrollGestureRecognizer.Scroll -= OnScroll;
            _singlePointerScrollGestureRecognizer.ExtraPointerDetected -= OnExtraPointerDetected;
        }

        #endregion

        #endregion

        #region Event Handlers

        private void OnScroll(PixelCoordinates coordinates, PixelDelta delta)
        {
            // Example: after a raise at t=0 ms, an event at t=10 is dropped because 0+25 > 10, and
            // one at t=25 passes because 25 > 25 is false. Dropped events do not move the
            // timestamp, so the window counts from the last forwarded event.
            if (_lastScrollingDateTime.AddMilliseconds(ThrottlingMilliseconds) > _localTimeService.LocalNow)
            {
                return;
            }

            Scroll.Raise(coordinates, delta);
            // Stamped after raising, with a fresh LocalNow read, so time spent in subscribers
            // extends the window.
            _lastScrollingDateTime = _localTimeService.LocalNow;
        }

        private void OnExtraPointerDetected()
        {
            if (_lastExtraPointerDetectedDateTime.AddMilliseconds(ThrottlingMilliseconds) > _localTimeService.LocalNow)
            {
                return;
            }

            ExtraPointerDetected.Raise();
            _lastExtraPointerDetectedDateTime = _localTimeService.LocalNow;
        }

        #endregion
    }
}
