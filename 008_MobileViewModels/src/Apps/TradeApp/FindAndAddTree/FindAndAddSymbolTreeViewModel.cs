/*
 * A screen that lets the user choose which symbols the current watchlist holds. Once both the
 * symbol repository and the watchlist repository are ready, Load wraps each symbol in a row with
 * an include toggle, preset from the watchlist, and an open command. It groups the rows by asset
 * class and fills the tree adapter. An empty filter shows the tree; any other text hides it and
 * shows a flat, filtered list instead. Apply saves the included names and closes the screen, and
 * Dispose detaches the readiness handlers and disposes the commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    [Export(typeof(IFindAndAddSymbolTreeViewModel))]
    public class FindAndAddSymbolTreeViewModel : ViewModel, IFindAndAddSymbolTreeViewModel
    {
        #region Construction

        public FindAndAddSymbolTreeViewModel(ISymbolRepository symbolRepository, ICurrentWatchlistRepository currentWatchlistRepository,
            IMobileRelayCommandFactory commandFactory, INavigationService navigationService, IFactory<ISymbolOverviewViewModel> symbolOverviewViewModelFactory)
        {
            _symbolRepository = symbolRepository;
            _currentWatchlistRepository = currentWatchlistRepository;
            _commandFactory = commandFactory;
            _navigationService = navigationService;
            _symbolOverviewViewModelFactory = symbolOverviewViewModelFactory;

            // Clearing goes through the FilterText setter, so the tree is shown again and the flat
            // list is emptied.
            ClearFilterCommand = commandFactory.Create(() => FilterText = string.Empty, null, true);
            // Disabled until both repositories are ready; Load raises the check again on every
            // readiness change.
            ApplyCommand = commandFactory.Create(Apply, () => !IsLoading, true);

            // Either repository becoming ready runs Load again; the direct call covers the case
            // where both are ready already.
            _symbolRepository.IsReadyChanged += Load;
            _currentWatchlistRepository.IsReadyChanged += Load;
            Load();
        }

        #endregion

        #region IFindAndAddSymbolTreeViewModel

        public IExpandableCollectionAdapter GroupedSymbols => _groupedSymbols;

        /// <summary>
        /// Only null or empty text shows the tree; whitespace counts as a filter, so " " hides the
        /// tree and lists the symbols containing a space.
        /// </summary>
        public bool AreGroupedSymbolsVisible => string.IsNullOrEmpty(FilterText);

        public IReadOnlyList<ILightSymbolViewModel> Symbols { get; private set; } = Array.Empty<ILightSymbolViewModel>();

        public string FilterText
        {
            get => _filterText;
            set
            {
                // Runs only on a real change, so setting the same text again does nothing.
                if (SetProperty(ref _filterText, value))
                {
                    UpdateSymbols();
                    RaisePropertyChanged(nameof(AreGroupedSymbolsVisible));
                }
            }
        }

        public string FindSymbolHint => MobileStrings.FindSymbol;

        public IMobileCommand ClearFilterCommand { get; }

        public IMobileCommand ApplyCommand { get; }

        public bool IsLoading => !_symbolRepository.IsReady || !_currentWatchlistRepository.IsReady;

        #endregion

        #region Methods

        /// <summary>
        /// Builds the rows once both the symbols and the watchlist are known; a symbol starts
        /// included when the watchlist holds it.
        /// </summary>
        private void Load()
        {
            // Raised before the early return, so the loading state and Apply's enabled state
            // update even while data is still missing.
            RaisePropertyChanged(nameof(IsLoading));
            ApplyCommand.RaiseCanExecuteChanged();
            if (IsLoading)
            {
                return;
            }

            var watchlistSymbols = _currentWatchlistRepository.Current.Symbols;
            // Rebuilt from scratch on every Load, so include toggles the user changed are reset to
            // the watchlist's contents whenever a repository becomes ready again.
            _allSymbols = _symbolRepository.Symbols
                .Select(symbol => new LightSymbolViewModel(symbol,
                    new IncludableSymbolViewModel(watchlistSymbols.Contains(symbol.Name), _commandFactory),
                    _commandFactory.Create(() => OpenSymbol(symbol), null, true)))
                .ToList();

            // The old groups are detached before they are replaced, so discarded groups no longer
            // rebuild the adapter when expanded.
            foreach (var group in _groups)
            {
                group.IsExpandedChanged -= UpdateGroupedSymbols;
            }

            // GroupBy keeps groups in the order in which each asset class first appears in the
            // symbol list.
            _groups = _allSymbols
                .GroupBy(symbol => symbol.Symbol.AssetClass)
                .Select(symbols => new AssetClassSymbolsGroupViewModel(symbols.Key, symbols.ToList<ILightSymbolViewModel>(), _commandFactory))
                .ToList();

            foreach (var group in _groups)
            {
                group.IsExpandedChanged += UpdateGroupedSymbols;
            }

            UpdateGroupedSymbols();
            UpdateSymbols();
        }

        private void UpdateGroupedSymbols()
        {
            // Example: group A is expanded with symbols x and y, and group B is collapsed; the
            // adapter then holds A, x, y, B.
            _groupedSymbols.Reset(_groups.SelectMany(group => group.IsExpanded
                ? new object[] { group }.Concat(group.Symbols)
                : new object[] { group }));
        }

        /// <summary>
        /// The flat list holds the symbols whose name or description contains the filter, in any
        /// case.
        /// </summary>
        private void UpdateSymbols()
        {
            // Example: the filter "usd" matches the name EURUSD and any description containing
            // USD, in any case. With an empty filter, the flat list is emptied.
            Symbols = AreGroupedSymbolsVisible
                ? Array.Empty<ILightSymbolViewModel>()
                : _allSymbols.Where(symbol => Contains(symbol.Name) || Contains(symbol.Description)).ToList();
            RaisePropertyChanged(nameof(Symbols));
        }

        private bool Contains(string text)
        {
            // A null name or description never matches.
            return text != null && text.Contains(FilterText, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Keeps the watchlist's order: the symbols still included stay where they were, and the
        /// newly included ones follow in the order of the list.
        /// </summary>
        private void Apply()
        {
            // The included names, in the order of the symbol list.
            var included = _allSymbols.Where(symbol => symbol.IncludableSymbolViewModel.IsIncluded).Select(symbol => symbol.Name).ToList();
            // Example: the watchlist is C, A, B and the included names are A, C, D. Kept in
            // watchlist order are C and A, then D is added, giving C, A, D; B is dropped.
            var symbols = _currentWatchlistRepository.Current.Symbols.Where(included.Contains)
                .Concat(included.Except(_currentWatchlistRepository.Current.Symbols))
                .ToList();

            _currentWatchlistRepository.Save(symbols);
            // The screen closes only after the save call returns.
            _navigationService.Close(this);
        }

        private void OpenSymbol(ISymbol symbol)
        {
            var viewModel = _symbolOverviewViewModelFactory.Create();
            // Initialisation is not awaited, so the overview page is pushed at once and fills in
            // as it loads.
            _ = viewModel.InitializeAsync(new SymbolOverviewViewModelParameters { SymbolName = symbol.Name });
            _navigationService.Push(viewModel);
        }

        public void Dispose()
        {
            _symbolRepository.IsReadyChanged -= Load;
            _currentWatchlistRepository.IsReadyChanged -= Load;
            ClearFilterCommand.Dispose();
            ApplyCommand.Dispose();
        }

        #endregion

        #region Fields

        private readonly ISymbolRepository _symbolRepository;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IMobileRelayCommandFactory _commandFactory;
        private readonly INavigationService _navigationService;
        private readonly IFactory<ISymbolOverviewViewModel> _symbolOverviewViewModelFactory;
        /// <summary>
        /// A single adapter for the screen's whole life; Reset replaces its contents, so the view's
        /// binding stays the same.
        /// </summary>
        private readonly ExpandableCollectionAdapter _groupedSymbols = new ExpandableCollectionAdapter();

        /// <summary>
        /// Both lists start empty, so UpdateSymbols and the detach loop work before the first
        /// successful Load.
        /// </summary>
        private List<LightSymbolViewModel> _allSymbols = new List<LightSymbolViewModel>();
        private List<AssetClassSymbolsGroupViewModel> _groups = new List<AssetClassSymbolsGroupViewModel>();
        private string _filterText;

        #endregion
    }
}
