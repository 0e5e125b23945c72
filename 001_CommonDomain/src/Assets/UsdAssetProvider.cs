/*
 * Looks up the asset named USD from the asset repository and exposes it once found, becoming ready
 * on success and not ready whenever the repository goes not ready; each time the repository
 * becomes ready the lookup runs again.
 */
using System;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Common.Domain.Assets {
    [Export(InstanceKind.Single, typeof(IUsdAssetProvider))]
    public class UsdAssetProvider : ReadyStatusProviderBase, IUsdAssetProvider {
        private readonly IAssetRepository _assetRepository;
        private IAsset _usdAsset;

        public UsdAssetProvider(IAssetRepository assetRepository) : base(ThreadKind.Ui) {
            _assetRepository = assetRepository;
            _assetRepository.Ready += TryToRequestUsdAsset;
            _assetRepository.NotReady += OnAssetRepositoryNotReady;
            // Covers the case where the repository is already ready when this provider is built.
            TryToRequestUsdAsset();
        }

        public IAsset UsdAsset {
            get {
                if (!IsReady) {
                    throw new InvalidOperationException("Cannot access UsdAsset when not ready");
                }

                // No null check here; the lookup callback already passes its result through
                // NotNull.
                return _usdAsset;
            }
            private set {
                _usdAsset = value;
                IsReady = true;
            }
        }

        private void OnAssetRepositoryNotReady() {
            IsReady = false;
        }

        private void TryToRequestUsdAsset() {
            if (!_assetRepository.IsReady) {
                return;
            }

            // CancellationToken.None means Dispose cannot cancel a lookup that is still running.
            _assetRepository.GetAssetByNameAsync("USD", CancellationToken.None)
                .OnSuccess(r => UsdAsset = r.Asset.NotNull());
        }

        public void Dispose() {
            _assetRepository.Ready -= TryToRequestUsdAsset;
            _assetRepository.NotReady -= OnAssetRepositoryNotReady;
        }
    }
}
