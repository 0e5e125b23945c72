using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    /// <summary>
    /// One asset class on the settings tab: its name and the trading mode the user picks for it,
    /// kept in the asset class's writable settings.
    /// </summary>
    public class AssetClassSettingsViewModel : ViewModel
    {
        #region Construction

        public AssetClassSettingsViewModel(IAssetClass assetClass, IAssetClassSettings settings)
        {
            _assetClass = assetClass;
            _settings = settings;

            // The fake spread betting mode comes from the account, so it is never offered here.
            AllowedTradingModes = new[]
            {
                new ListOptionViewModelWithValue<AssetClassTradingMode>(MobileStrings.Lots, AssetClassTradingMode.Lots),
                new ListOptionViewModelWithValue<AssetClassTradingMode>(MobileStrings.StakesAndMargin, AssetClassTradingMode.StakesAndMargin)
            };
        }

        #endregion

        #region Properties

        public string Name => _assetClass.Name;

        public IReadOnlyList<IListOptionViewModelWithValue<AssetClassTradingMode>> AllowedTradingModes { get; }

        /// <summary>
        /// The option of the stored mode; picking another stores its mode.
        /// </summary>
        public IListOptionViewModelWithValue<AssetClassTradingMode> SelectedTradingOption
        {
            get => AllowedTradingModes.FirstOrDefault(option => option.Value == _settings.TradingModeWithoutFakeSpreadBetting);
            set
            {
                if (value == null || value.Value == _settings.TradingModeWithoutFakeSpreadBetting)
                {
                    return;
                }

                _settings.TradingModeWithoutFakeSpreadBetting = value.Value;
                RaisePropertyChanged(nameof(SelectedTradingOption));
            }
        }

        #endregion

        #region Fields

        private readonly IAssetClass _assetClass;
        private readonly IAssetClassSettings _settings;

        #endregion
    }
}
