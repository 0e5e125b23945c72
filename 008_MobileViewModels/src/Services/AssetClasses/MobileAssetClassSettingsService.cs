/*
 * Hands out one AssetClassSettings per asset class, caching them in a dictionary and giving each
 * the shared memento and account info. Whenever the asset class repository's readiness changes,
 * the cache is emptied and then Updated is raised; objects handed out before that are no longer
 * returned. GetSettings asserts the main thread, while the explicit GetWritableSettings reaches
 * the same cache without that assertion. The service's TradingModeChangedEvent is a VoidEvent and
 * separate from each settings object's own event. Dispose removes the readiness subscription.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Symbols;
using Common.Domain.Account;
using Mobile.ViewModels.Persistence.Mementoes;
using IocRegistration = Core.Container.Attributes.ExportAttribute;

namespace Mobile.ViewModels.Services.AssetClasses
{
    using Common.Domain.Application.Events;

    [IocRegistration(typeof(AssetClass.IAssetClassSettingsService), typeof(IMobileAssetClassSettingsService))]
    public class MobileAssetClassSettingsService : AssetClass.IAssetClassSettingsService, IMobileAssetClassSettingsService, IDisposable
    {
        #region Construction

        public MobileAssetClassSettingsService(AssetsSettingsMemento assetsSettingsMemento, IAssetClassRepository assetClassRepository, ITradingAccountInfo tradingAccountInfo)
        {
            _assetsSettingsMemento = assetsSettingsMemento;
            _assetClassRepository = assetClassRepository;
            _tradingAccountInfo = tradingAccountInfo;

            _assetClassRepository.IsReadyChanged += OnAssetClassRepositoryIsReadyChanged;
        }

        #endregion

        #region IAssetClassSettingsService

        public AssetClass.IAssetClassSettings GetSettings(IAssetClass assetClass)
        {
            ThreadAssert.IsMain();
            return GetSettingsInternal(assetClass);
        }

        public IEvent<AssetClass.IAssetClassTradingModeChangedEventListener> TradingModeChangedEvent { get; } =
            new VoidEvent<AssetClass.IAssetClassTradingModeChangedEventListener>();

        #endregion

        #region IMobileAssetClassSettingsService

        AssetClass.IAssetClassSettings IMobileAssetClassSettingsService.GetWritableSettings(IAssetClass assetClass)
        {
            return GetSettingsInternal(assetClass);
        }

        public event Action Updated;

        #endregion

        #region Methods

        private AssetClassSettings GetSettingsInternal(IAssetClass assetClass)
        {
            // Keyed by the asset class object. Two objects that do not compare equal get separate
            // settings objects, which still read and write the same memento entry through the
            // shared id.
            return _assetClassSettings.GetOrCreateItem(assetClass, ac => new AssetClassSettings(ac, _assetsSettingsMemento, _tradingAccountInfo));
        }

        private void OnAssetClassRepositoryIsReadyChanged()
        {
            // Only the wrappers are dropped. Stored trading modes stay in the memento, and newly
            // created wrappers read them again.
            _assetClassSettings.Clear();
            Updated?.Invoke();
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _assetClassRepository.IsReadyChanged -= OnAssetClassRepositoryIsReadyChanged;
        }

        #endregion

        #region Properties

        private readonly IAssetClassRepository _assetClassRepository;
        private readonly AssetsSettingsMemento _assetsSettingsMemento;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        #endregion

        #region Fields

        /// <summary>
        /// Holds the wrappers built by GetSettingsInternal until the next readiness change.
        /// </summary>
        private readonly Dictionary<IAssetClass, AssetClassSettings> _assetClassSettings = new Dictionary<IAssetClass, AssetClassSettings>();

        #endregion
    }
}
