using System.Linq;
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// The market-order form of a symbol. Both button sets trade the one size of the form, so the
    /// size typed with quick trade on stays when it is turned off. The size follows the volume
    /// rules of the symbol among the account's symbols.
    /// </summary>
    [Export(typeof(ISymbolTradeViewModel))]
    public sealed class SymbolTradeViewModel : ViewModel, ISymbolTradeViewModel
    {
        public SymbolTradeViewModel(string symbolName, ISymbolQuotesViewModel quotesViewModel, ISymbolRepository symbolRepository,
            IFactory<string, ISymbolQuotesViewModel, ISizeViewModel, ISymbolQuickTradeViewModel> quickTradeFactory,
            IFactory<string, ISymbolQuotesViewModel, ISizeValuesViewModel, ISymbolRegularTradeViewModel> regularTradeFactory)
        {
            var sizeViewModel = new SizeViewModel(new SizeValuesViewModel(symbolRepository.Symbols.FirstOrDefault(symbol => symbol.Name == symbolName)));
            QuickTradeViewModel = quickTradeFactory.Create(symbolName, quotesViewModel, sizeViewModel);
            RegularTradeViewModel = regularTradeFactory.Create(symbolName, quotesViewModel, sizeViewModel.SizeValuesViewModel);
        }

        #region Properties

        public ISymbolQuickTradeViewModel QuickTradeViewModel { get; }

        public ISymbolRegularTradeViewModel RegularTradeViewModel { get; }

        /// <summary>
        /// The quick-trade setting of the trading settings is not in this build: the panel trades
        /// with one tap.
        /// </summary>
        public bool IsQuickTradeEnabled => true;

        #endregion
    }
}
