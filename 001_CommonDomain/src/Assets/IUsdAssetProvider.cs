/*
 * Supplies the USD asset, reports when it is ready, and can be disposed.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
    public interface IUsdAssetProvider : IReadyStatusProvider, IDisposable
    {
        IAsset UsdAsset { get; }
    }
}
