/*
 * Builds the asset settings tab as one row per asset class in the repository, each paired with
 * that class's writable settings. The list is rebuilt from scratch on construction and on every
 * Updated event of the settings service. Dispose detaches the tab from that event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.AssetClasses;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    /// <summary>
    /// Settings tab with one row per asset class of the account, rebuilt whenever the asset class
    /// settings are rebuilt.
    /// </summary>
    [Export(typeof(AssetsSettingsTabViewModel))]
    public class AssetsSettingsTabViewModel : ViewModel, IDisposable
    {
        #region Construction

        public AssetsSettingsTabViewModel(IAssetClassRepository assetClassRepository, IMobileAssetClassSettingsService assetClassSettingsService)
        {
            _assetClassRepository = assetClassRepository;
            _assetClassSettingsService = assetClassSettingsService;

            // Subscribed before the first build, so every later update reaches the tab.
            _assetClassSettingsService.Updated += UpdateAssets;
            UpdateAssets();
        }

        #endregion

        #region Properties

        public IReadOnlyList<AssetClassSettingsViewModel> Assets { get; private set; }

        #endregion

        #region Methods

        private void UpdateAssets()
        {
            // Creates new row view models on every rebuild, so rows from the previous list are
            // replaced rather than updated; ToList fixes the list as of this moment.
            Assets = _assetClassRepository.AssetClasses
                .Select(assetClass => new AssetClassSettingsViewModel(assetClass, _assetClassSettingsService.GetWritableSettings(assetClass)))
                .ToList();
            RaisePropertyChanged(nameof(Assets));
        }

        public void Dispose()
        {
            // Without this, the service keeps a reference to the tab and goes on rebuilding its
            // rows.
            _assetClassSettingsService.Updated -= UpdateAssets;
        }

        #endregion

        #region Fields

        private readonly IAssetClassRepository _assetClassRepository;
        private readonly IMobileAssetClassSettingsService _assetClassSettingsService;

        #endregion
    }
}
