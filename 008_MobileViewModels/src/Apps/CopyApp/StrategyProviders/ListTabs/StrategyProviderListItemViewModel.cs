/*
 * A list row for one strategy provider: it holds the provider's main details and a favourite flag
 * that the user can toggle. The flag starts from the provider's own favourite state. Running the
 * command flips the flag at once and asks the service to store the new value in the background. If
 * the call throws, the error is logged and the flag goes back to what it was before.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Copy.StrategyProviders;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <inheritdoc cref="IStrategyProviderListItemViewModel" />
    public sealed class StrategyProviderListItemViewModel : ViewModel, IStrategyProviderListItemViewModel
    {
        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StrategyProviderListItemViewModel));

        private readonly IStrategyProvider _strategyProvider;
        private readonly IStrategyProvidersService _strategyProvidersService;
        private bool _isOnFavoritesList;

        #endregion

        public StrategyProviderListItemViewModel(IStrategyProvider strategyProvider, IStrategyProvidersService strategyProvidersService, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _strategyProvider = strategyProvider;
            _strategyProvidersService = strategyProvidersService;
            // A local copy, so the star can change before the service answers; the provider's own
            // value is read only here.
            _isOnFavoritesList = strategyProvider.IsFavorite;
            MainDetailsViewModel = new StrategyProviderMainDetailsViewModel(strategyProvider);
            // The returned task is discarded, but ToggleIsFavoriteStatusAsync catches every
            // exception from the service itself, so a failure never goes unobserved.
            ToggleIsFavoriteStatusCommand = mobileRelayCommandFactory.Create(() => _ = ToggleIsFavoriteStatusAsync(), null, true);
        }

        #region Properties

        public IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }

        public bool IsOnFavoritesList
        {
            get => _isOnFavoritesList;
            private set => SetProperty(ref _isOnFavoritesList, value);
        }

        public IMobileCommand ToggleIsFavoriteStatusCommand { get; }

        #endregion

        #region Private Methods

        /// <summary>
        /// The star changes at once; when the server refuses, it goes back.
        /// </summary>
        private async Task ToggleIsFavoriteStatusAsync()
        {
            // Example: a row shown as a favourite (true) gets false here, shows false at once, and
            // asks the service to store false.
            var isFavorite = !IsOnFavoritesList;
            IsOnFavoritesList = isFavorite;
            try
            {
                await _strategyProvidersService.SetIsFavoriteAsync(_strategyProvider, isFavorite);
            }
            catch (Exception exception)
            {
                _logger.Error($"The favourite status was not changed: {exception}");
                // Restores the value from before the tap, which is true in the example above; the
                // view updates through SetProperty.
                IsOnFavoritesList = !isFavorite;
            }
        }

        #endregion
    }
}
