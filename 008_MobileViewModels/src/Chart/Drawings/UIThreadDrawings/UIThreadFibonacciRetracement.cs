/*
 * Holds a Fibonacci retracement for the UI thread. The id, colour and levels are fixed by the
 * constructor, while the two anchor points and the lock flag may change afterwards.
 */
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Points;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadFibonacciRetracement : IUIThreadFibonacciRetracement
    {
        public UIThreadFibonacciRetracement(string drawingId, Color color, IFibonacciLevel[] levels)
        {
            DrawingId = drawingId;
            Color = color;
            Levels = levels;
        }

        public string DrawingId { get; }

        /// <summary>
        /// Points start without a time until the drawing is placed.
        /// </summary>
        public UIThreadPoint StartPoint { get; } = new UIThreadPoint();
        public UIThreadPoint EndPoint { get; } = new UIThreadPoint();
        public bool IsLocked { get; set; }
        public Color Color { get; }
        /// <summary>
        /// The array is stored by reference, so later changes the caller makes to its elements show
        /// up here.
        /// </summary>
        public IFibonacciLevel[] Levels { get; }
    }
}
