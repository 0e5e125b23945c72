using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// A symbol row: its name and description, whether it is in the watchlist, and the command
    /// that opens the symbol.
    /// </summary>
    public interface ILightSymbolViewModel : IViewModel
    {
        string Name { get; }

        string Description { get; }

        IncludableSymbolViewModel IncludableSymbolViewModel { get; }

        IMobileCommand SelectCommand { get; }
    }
}
