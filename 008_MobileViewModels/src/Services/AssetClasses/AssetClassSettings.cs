/*
 * Holds the trading-mode setting for one asset class, stored in a shared memento dictionary keyed
 * by the asset class id. A fake spread betting account always reports FakeSpreadBetting. Otherwise
 * the stored mode is used, and it is created on first read from the asset class's lot flag.
 * Writing the mode replaces the memento entry and notifies every TradingModeChangedEvent listener
 * with this asset class.
 */
using Common.Domain.Application.Events;
using Common.Domain.ValueSources;
using Common.Domain.Symbols;
using Common.Domain.Account;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Services.AssetClasses
{
    [Export(typeof(AssetClass.IAssetClassSettings))]
    public class AssetClassSettings : AssetClass.IAssetClassSettings
    {
        #region Construction

        public AssetClassSettings(IAssetClass assetClass, AssetsSettingsMemento assetsSettingsMemento, ITradingAccountInfo tradingAccountInfo)
        {
            _assetClass = assetClass;
            _assetsSettingsMemento = assetsSettingsMemento;
            _tradingAccountInfo = tradingAccountInfo;
            TradingModeChangedEvent = new Event<AssetClass.ITradingModeChangedListener>();
        }

        #endregion
        

        #region IAssetClassSettings

        public IValueSourcePerDependency<AssetClass.AssetClassTradingMode> CreateValueSource()
        {
            // TradingMode is read once here and passed as a value, so later writes to the setting
            // do not reach a source created earlier.
            return new ConstantValueSource<AssetClass.AssetClassTradingMode>(TradingMode);
        }

        /// <summary>
        /// On a fake spread betting account, writing TradingModeWithoutFakeSpreadBetting still
        /// stores the mode, but this property keeps returning FakeSpreadBetting.
        /// </summary>
        public AssetClass.AssetClassTradingMode TradingMode => _tradingAccountInfo.IsFakeSpreadBetting ?
            AssetClass.AssetClassTradingMode.FakeSpreadBetting :
            TradingModeWithoutFakeSpreadBetting;

        public AssetClass.AssetClassTradingMode TradingModeWithoutFakeSpreadBetting
        {
            get
            {
                // When there is no entry for the id, the default built here is Lots for assets
                // with TradeInLots set, and StakesAndMargin otherwise. Once stored, that entry is
                // returned even if TradeInLots later changes.
                return _assetsSettingsMemento.AssetClasses.GetOrCreateItem(_assetClass.Id, id => new TradingModeMemento()
                {
                    AssetClassTradingMode = _assetClass.TradeInLots ?
                        AssetClass.AssetClassTradingMode.Lots :
                        AssetClass.AssetClassTradingMode.StakesAndMargin
                }).AssetClassTradingMode;
            }

            set
            {
                // Replaces the entry with a new memento instead of editing the old one. Listeners
                // are notified even when the new mode equals the old one.
                _assetsSettingsMemento.AssetClasses[_assetClass.Id] = new TradingModeMemento() { AssetClassTradingMode = value };

                TradingModeChangedEvent.ForEachListener(listener =>
                {
                    listener.OnTradingModeChanged(_assetClass);
                });
            }
        }

        public Event<AssetClass.ITradingModeChangedListener> TradingModeChangedEvent { get; }

        #endregion

        #region Fields

        private readonly IAssetClass _assetClass;
        private readonly AssetsSettingsMemento _assetsSettingsMemento;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        #endregion
    }
}
