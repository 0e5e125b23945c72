/*
 * Maps the selected corner of a rectangle to the diagonal arrow icon for that corner.
 */
using System;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings
{
    public static class RectangleSelectedPointPositionExtensions
    {
        /// <summary>
        /// Each corner shows the arrow pointing towards it.
        /// </summary>
        public static SheetDrawingParameterIcon ToIcon(this RectangleSelectedPointPosition position)
        {
            switch (position)
            {
                case RectangleSelectedPointPosition.TopLeft:
                    return SheetDrawingParameterIcon.NorthWest;
                case RectangleSelectedPointPosition.TopRight:
                    return SheetDrawingParameterIcon.NorthEast;
                case RectangleSelectedPointPosition.BottomLeft:
                    return SheetDrawingParameterIcon.SouthWest;
                case RectangleSelectedPointPosition.BottomRight:
                    return SheetDrawingParameterIcon.SouthEast;
                // Any other value, such as an integer cast to the enum, throws instead of falling
                // back to a default icon.
                default:
                    throw new ArgumentOutOfRangeException(nameof(position), position, null);
            }
        }
    }
}
