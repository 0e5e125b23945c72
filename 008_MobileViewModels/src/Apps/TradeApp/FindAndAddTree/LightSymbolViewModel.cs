/*
 * A row for one symbol. Its name and description are read from the symbol on every access, and it
 * carries the include toggle and the select command that its creator supplies.
 */
using Common.Domain.Symbols;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public class LightSymbolViewModel : ViewModel, ILightSymbolViewModel
    {
        public LightSymbolViewModel(ISymbol symbol, IncludableSymbolViewModel includableSymbolViewModel, IMobileCommand selectCommand)
        {
            Symbol = symbol;
            IncludableSymbolViewModel = includableSymbolViewModel;
            SelectCommand = selectCommand;
        }

        public ISymbol Symbol { get; }

        public string Name => Symbol.Name;

        public string Description => Symbol.Description;

        public IncludableSymbolViewModel IncludableSymbolViewModel { get; }

        public IMobileCommand SelectCommand { get; }
    }
}
