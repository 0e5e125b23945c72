using System;
using Common.Domain.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    /// <summary>
    /// Recognizes a finger touching a view, lifting and the touch being cancelled.
    /// </summary>
    public interface ITouchGestureRecognizer
    {
        /// <summary>
        /// Raised with the touch's position in the view.
        /// </summary>
        event Action<PixelCoordinates> TouchDown;

        event Action<PixelCoordinates> TouchUp;

        event Action<PixelCoordinates> TouchCancelled;

        /// <summary>
        /// Stops recognizing.
        /// </summary>
        void Release();
    }
}
