/*
 * Exposes a strategy provider's name and deleted flag to the list row. Both are read from the
 * provider on every access rather than copied, so they always give the provider's current values.
 */
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <inheritdoc cref="IStrategyProviderMainDetailsViewModel" />
    public sealed class StrategyProviderMainDetailsViewModel : ViewModel, IStrategyProviderMainDetailsViewModel
    {
        private readonly IStrategyProvider _strategyProvider;

        public StrategyProviderMainDetailsViewModel(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
        }

        public string Name => _strategyProvider.Name;

        public bool IsDeleted => _strategyProvider.IsDeleted;
    }
}
