using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    /// <summary>
    /// One level of a Fibonacci retracement: its percentage of the pivot range and whether it is
    /// shown.
    /// </summary>
    public interface IFibonacciLevel
    {
        bool IsDisplayed { get; set; }
        double Percentage { get; set; }
        int LineWidth { get; set; }
        int LineDash { get; set; }
        Color? Color { get; set; }
    }
}
