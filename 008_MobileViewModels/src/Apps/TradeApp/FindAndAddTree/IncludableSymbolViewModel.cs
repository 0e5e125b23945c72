using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// Whether a symbol is in the watchlist being edited. The same instance serves the symbol's row
    /// in its group and in the filtered list, so both show the same state.
    /// </summary>
    public class IncludableSymbolViewModel : ViewModel
    {
        public IncludableSymbolViewModel(bool isIncluded, IMobileRelayCommandFactory commandFactory)
        {
            _isIncluded = isIncluded;
            ToggleIsIncludedCommand = commandFactory.Create(() => IsIncluded = !IsIncluded, null, true);
        }

        public bool IsIncluded
        {
            get => _isIncluded;
            private set => SetProperty(ref _isIncluded, value);
        }

        public IMobileCommand ToggleIsIncludedCommand { get; }

        private bool _isIncluded;
    }
}
