using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    /// <summary>
    /// An indicator of the menu; a tap puts it on the chart.
    /// </summary>
    public interface IIndicatorMenuItemViewModel : IViewModel
    {
        string Name { get; }

        IMobileCommand SelectCommand { get; }
    }
}
