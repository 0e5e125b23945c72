using System;
using System.Collections.Generic;
using Common.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Loads the account's assets from the server.
    /// </summary>
    public interface IAssetLoader
    {
        /// <summary>
        /// Raised with the assets each time they have loaded.
        /// </summary>
        event Action<IEnumerable<IAsset>> Loaded;
    }
}
