/*
 * Gives the current account's symbols and looks one symbol up by name or by id; each lookup
 * answers later through a promise and takes a token to cancel it.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols
{
    public interface ISymbolRepository : IReadyStatusProvider
    {
        /// <summary>
        /// The symbols of the current account; empty while not ready.
        /// </summary>
        IReadOnlyList<ISymbol> Symbols { get; }

        IPromise<GetSymbolModelResult> GetSymbolModelByName(string symbolName, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Answers with the same result type as the lookup by name.
        /// </summary>
        IPromise<GetSymbolModelResult> GetSymbolModelById(long symbolId, IPublicCancellationToken cancellationToken);
    }
}
