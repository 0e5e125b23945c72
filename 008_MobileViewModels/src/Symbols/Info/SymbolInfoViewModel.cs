/*
 * Shows a symbol's name, description and watchlist membership, and toggles that membership on the
 * current watchlist. The state is fixed at Enabled, and both price deviations and the day's high
 * and low are null. ManageSymbolInWatchlistsCommand works only while a current watchlist exists.
 * DescribeSymbolStateCommand shows the state's enum name in a message box.
 */
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// A symbol's name and description from the account's symbols, and its place on the current
    /// watchlist. Its trading state and its change, high and low of the day come with the
    /// trading sessions and daily bars, which the server does not send in this build: the symbol
    /// shows as trading and the day as unknown.
    /// </summary>
    [Export(typeof(ISymbolInfoViewModel))]
    public sealed class SymbolInfoViewModel : ViewModel, ISymbolInfoViewModel
    {
        private readonly ICurrentWatchlistRepository _watchlists;
        private readonly IDialogService _dialogService;

        public SymbolInfoViewModel(string symbolName, ISymbolRepository symbolRepository, ICurrentWatchlistRepository watchlists,
            IDialogService dialogService, IMobileRelayCommandFactory commandFactory)
        {
            _watchlists = watchlists;
            _dialogService = dialogService;
            Name = symbolName;
            // Null when the repository has no symbol list or no symbol of that name; the name
            // match is exact and case-sensitive.
            Description = symbolRepository.Symbols?.FirstOrDefault(symbol => symbol.Name == symbolName)?.Description;
            // Built with a null value, so both deviation properties read null.
            SymbolPriceDeviationInPercentage = new SymbolPriceDeviation(null, Status.SymbolState);
            // One instance serves both units, since neither has a value.
            SymbolPriceDeviationInPips = SymbolPriceDeviationInPercentage;
            ManageSymbolInWatchlistsCommand = commandFactory.Create(ToggleInWatchlist, () => _watchlists.Current != null, true);
            DescribeSymbolStateCommand = commandFactory.Create(DescribeState, () => true, true);
        }

        #region Properties

        public SymbolStatus Status { get; } = new SymbolStatus(SymbolState.Enabled);

        /// <summary>
        /// Comparing with true turns a missing watchlist or a missing symbol list into false.
        /// </summary>
        public bool IsBelongsToCurrentWatchlist => _watchlists.Current?.Symbols?.Contains(Name) == true;

        public string Name { get; }

        public string Description { get; }

        public ISymbolPriceDeviation SymbolPriceDeviationInPercentage { get; }

        public decimal? PriceDeviationInPercentage => SymbolPriceDeviationInPercentage.Value;

        public ISymbolPriceDeviation SymbolPriceDeviationInPips { get; }

        public decimal? PriceDeviationInPips => SymbolPriceDeviationInPips.Value;

        public decimal? High => null;

        public decimal? Low => null;

        public IMobileCommand ManageSymbolInWatchlistsCommand { get; }

        public IMobileCommand DescribeSymbolStateCommand { get; }

        #endregion

        private void ToggleInWatchlist()
        {
            // Works on a copy, removing the name if present and appending it otherwise. Example:
            // toggling GBPUSD on [EURUSD, GBPUSD] saves [EURUSD], and toggling it again saves
            // [EURUSD, GBPUSD].
            var symbols = _watchlists.Current.Symbols?.ToList() ?? new System.Collections.Generic.List<string>();
            if (!symbols.Remove(Name))
            {
                symbols.Add(Name);
            }

            // The whole list is saved before membership is raised, so bound views read the saved
            // state.
            _watchlists.Save(symbols);
            RaisePropertyChanged(nameof(IsBelongsToCurrentWatchlist));
        }

        private void DescribeState()
        {
            // The message text is the enum name of the state.
            _dialogService.ShowMessageBoxAsync(Name, Status.SymbolState.ToString(), MobileStrings.OK, new PrivateCancellationToken());
        }
    }
}
