using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
    /// <summary>
    /// Gives the asset a symbol's minimum commission is set in.
    /// </summary>
    public interface IMinCommissionAssetProvider : IReadyStatusProvider, IDisposable
    {
        IAsset Asset { get; }
    }
}
