using System;
using Common.Domain.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    /// <summary>
    /// Recognizes scrolling with one finger on a view.
    /// </summary>
    public interface ISinglePointerScrollGestureRecognizer
    {
        /// <summary>
        /// Raised with the finger's position and its move since the last event.
        /// </summary>
        event Action<PixelCoordinates, PixelDelta> Scroll;

        /// <summary>
        /// Raised when a second finger touches the view.
        /// </summary>
        event Action ExtraPointerDetected;

        /// <summary>
        /// Stops recognizing.
        /// </summary>
        void Release();
    }
}
