using System;

namespace Mobile.ViewModels.Chart.Points
{
    /// <summary>
    /// A drawing's point as the UI thread edits it: a price at a time.
    /// </summary>
    public sealed class UIThreadPoint
    {
        public double Price { get; set; }

        public DateTime DateTime { get; set; }
    }
}
