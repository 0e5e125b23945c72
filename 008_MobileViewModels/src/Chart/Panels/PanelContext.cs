using System;
using Common.Domain.Chart;
using Common.Domain.Geometry;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.Views.Panels;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// The chart's panel: its visible range of times and prices laid over its size, in pixels from
    /// its top-left corner, later times to the right and higher prices up. Used on the UI thread.
    /// </summary>
    [Export(InstanceKind.Singleton, "Chart", typeof(IPanelContext))]
    public sealed class PanelContext : IPanelContext
    {
        #region Fields

        private Bounds _bounds;
        private DateTime _from;
        private double _highPrice;
        private double _lowPrice;
        private DateTime _to;

        #endregion

        #region Implementation of IPanelContext

        public Bounds Bounds
        {
            set => _bounds = value;
        }

        public void SetVisibleRange(DateTime from, DateTime to, double lowPrice, double highPrice)
        {
            _from = from;
            _to = to;
            _lowPrice = lowPrice;
            _highPrice = highPrice;
        }

        public PixelCoordinates GetPixelCoordinates(Point point)
        {
            return new PixelCoordinates((point.DateTime - _from).Ticks * _bounds.Width / (_to - _from).Ticks,
                                        (_highPrice - point.Price) * _bounds.Height / (_highPrice - _lowPrice));
        }

        public Point GetPoint(PixelCoordinates pixelCoordinates)
        {
            return new Point(_highPrice - pixelCoordinates.Y * (_highPrice - _lowPrice) / _bounds.Height,
                             _from.AddTicks((long)Math.Round(pixelCoordinates.X * (_to - _from).Ticks / _bounds.Width)));
        }

        #endregion
    }
}
