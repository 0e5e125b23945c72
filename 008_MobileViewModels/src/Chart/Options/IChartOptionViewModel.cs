using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
    /// <summary>
    /// Checkbox for one chart option.
    /// </summary>
    public interface IChartOptionViewModel : IViewModel, IDisposable
    {
        string Name { get; }

        bool IsSelected { get; set; }
    }
}
