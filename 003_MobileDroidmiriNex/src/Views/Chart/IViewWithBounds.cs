using System;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// A view that tells where it lies on the screen, and when that changes.
    /// </summary>
    public interface IViewWithBounds
    {
        Bounds Bounds { get; }

        event EventHandler BoundsChanged;
    }
}
