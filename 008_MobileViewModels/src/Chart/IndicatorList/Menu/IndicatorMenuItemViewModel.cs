using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    /// <summary>
    /// An indicator of the menu, with the command its menu gives it.
    /// </summary>
    public sealed class IndicatorMenuItemViewModel : ViewModel, IIndicatorMenuItemViewModel
    {
        public IndicatorMenuItemViewModel(string name, IMobileCommand selectCommand)
        {
            Name = name;
            SelectCommand = selectCommand;
        }

        public string Name { get; }

        public IMobileCommand SelectCommand { get; }
    }
}
