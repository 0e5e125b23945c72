using System.Collections.Generic;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// The translated items, in the order of their protos; null on failure.
    /// </summary>
    public class TranslatedItemsResult<TDomain> : PromiseResult
    {
        public TranslatedItemsResult(bool succeed, IReadOnlyList<TDomain> items) : base(succeed)
        {
            Items = items;
        }

        public IReadOnlyList<TDomain> Items { get; }
    }
}
