using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// An exchanger that is usable once its conversion has been worked out; until it is ready,
    /// Exchange gives null.
    /// </summary>
    public interface IDeferExchanger : IAssetExchanger, IReadyStatusProvider, IDisposable
    {
    }
}
