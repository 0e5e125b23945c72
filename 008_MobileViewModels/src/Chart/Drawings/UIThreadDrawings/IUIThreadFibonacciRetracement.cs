using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Points;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    /// <summary>
    /// A Fibonacci retracement as the UI thread renders and edits it.
    /// </summary>
    public interface IUIThreadFibonacciRetracement
    {
        string DrawingId { get; }
        UIThreadPoint StartPoint { get; }
        UIThreadPoint EndPoint { get; }
        bool IsLocked { get; }
        Color Color { get; }
        IFibonacciLevel[] Levels { get; }
    }
}
