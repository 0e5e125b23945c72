/*
 * Supplies the asset in which a symbol's minimum commission is charged. For the quote-asset
 * commission type that asset is taken at once and the repository is never watched; otherwise the
 * asset is looked up by name each time the repository becomes ready, and readiness drops when it
 * goes not ready. Dispose detaches and cancels the token passed to lookups.
 */
using System;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Assets {
    public class MinCommissionAssetProvider : ReadyStatusProviderBase, IMinCommissionAssetProvider {
        private readonly IAssetRepository _assetRepository;
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly ISymbol _symbolModel;

        private IAsset _asset;

        public MinCommissionAssetProvider(ISymbol symbolModel, IAssetRepository assetRepository) : base(ThreadKind.Ui) {
            _symbolModel = symbolModel;
            _assetRepository = assetRepository;
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;

            if (_symbolModel.MinCommissionType == MinCommissionType.QuoteAsset) {
                // Setting Asset makes the provider ready here in the constructor, before any
                // handler can be attached.
                Asset = _symbolModel.QuoteAsset;
                return;
            }

            _assetRepository.Ready += TryRequestAssetFromRepository;
            _assetRepository.NotReady += SetNotReady;
            TryRequestAssetFromRepository();
        }

        public IAsset Asset {
            get {
                // Guards reads while the repository is not ready, even though _asset may still
                // hold an earlier value.
                if (!IsReady) {
                    throw new InvalidOperationException("Cannot access Asset when not ready");
                }

                return _asset.NotNull();
            }
            private set {
                _asset = value;
                // If already ready, the base setter returns early, so replacing the asset raises
                // no events.
                IsReady = true;
            }
        }

        private void SetNotReady() {
            IsReady = false;
        }

        private void TryRequestAssetFromRepository() {
            if (!_assetRepository.IsReady) {
                return;
            }

            _assetRepository.GetAssetByNameAsync(_symbolModel.MinCommissionAssetName, _cancellationToken).OnSuccess(r =>
                Asset = r.Asset.NotNull());
        }

        public void Dispose() {
            _assetRepository.Ready -= TryRequestAssetFromRepository;
            _assetRepository.NotReady -= SetNotReady;
            _cancellationTokenSource.CancelAndDispose();
        }
    }
}
