using System.Collections.Generic;
using System.Collections.ObjectModel;
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    /// <summary>
    /// The symbols that a broker's message concerns, opened from the message; each row leads to
    /// its symbol's overview.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(AffectedSymbolListViewModel))]
    public sealed class AffectedSymbolListViewModel : ViewModel, INavigatableViewModel
    {
        #region Fields

        private readonly ISymbolRepository _symbolRepository;
        private readonly INavigationService _navigationService;
        private readonly IFactory<ISymbolOverviewViewModel> _symbolOverviewViewModelFactory;
        private readonly PrivateCancellationToken _cancellationToken = new PrivateCancellationToken();

        #endregion

        public AffectedSymbolListViewModel(ISymbolRepository symbolRepository, INavigationService navigationService,
            IFactory<ISymbolOverviewViewModel> symbolOverviewViewModelFactory)
        {
            _symbolRepository = symbolRepository;
            _navigationService = navigationService;
            _symbolOverviewViewModelFactory = symbolOverviewViewModelFactory;
        }

        /// <summary>
        /// A row for each symbol the repository knows, added as it is found.
        /// </summary>
        public ObservableCollection<AffectedSymbolItemViewModel> Items { get; } = new ObservableCollection<AffectedSymbolItemViewModel>();

        /// <summary>
        /// Looks the message's symbols up; names the repository does not know get no row.
        /// </summary>
        public void Initialize(IEnumerable<string> symbolNames)
        {
            foreach (var symbolName in symbolNames)
            {
                _symbolRepository.GetSymbolModelByName(symbolName, _cancellationToken)
                    .OnSuccess(result => Items.Add(new AffectedSymbolItemViewModel(result.SymbolModel, ShowSymbolOverview)));
            }
        }

        public void Dispose()
        {
            _cancellationToken.TryCancel();
        }

        private void ShowSymbolOverview(string symbolName)
        {
            var symbolOverviewViewModel = _symbolOverviewViewModelFactory.Create();
            symbolOverviewViewModel.InitializeAsync(new SymbolOverviewViewModelParameters { SymbolName = symbolName });
            _navigationService.Push(symbolOverviewViewModel);
        }
    }
}
