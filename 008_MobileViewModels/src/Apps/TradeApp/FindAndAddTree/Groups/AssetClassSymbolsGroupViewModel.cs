/*
 * A group header for one asset class. Expanding and collapsing come from the base; this class
 * supplies only the header's name.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    /// <summary>
    /// The symbols of one asset class.
    /// </summary>
    public class AssetClassSymbolsGroupViewModel : ExpandableSymbolsGroupViewModelBase
    {
        public AssetClassSymbolsGroupViewModel(IAssetClass assetClass, IReadOnlyList<ILightSymbolViewModel> symbols, IMobileRelayCommandFactory commandFactory)
            : base(symbols, commandFactory)
        {
            _assetClass = assetClass;
        }

        /// <summary>
        /// A null asset class gives a null name and does not throw.
        /// </summary>
        public override string Name => _assetClass?.Name;

        private readonly IAssetClass _assetClass;
    }
}
