using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.RangeSlider
{
    /// <summary>
    /// A range chosen within fixed bounds, as a slider with two thumbs shows it.
    /// </summary>
    public interface IRangeViewModel : IViewModel, IDisposable
    {
        decimal MinValue { get; }

        decimal MaxValue { get; }

        decimal From { get; set; }

        decimal To { get; set; }

        /// <summary>
        /// Widens the range to the bounds.
        /// </summary>
        void Reset();
    }
}
