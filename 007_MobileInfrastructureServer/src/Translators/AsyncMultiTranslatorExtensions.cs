/*
 * Adapts a batch translator to a single item by wrapping the proto in a one-element array,
 * translating it, and completing the returned promise with the one resulting item, or with a false
 * result and a default item when the batch translation fails.
 */
using System.Linq;
using Common.Domain.Promises;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Server.Translators
{
    public static class AsyncMultiTranslatorExtensions
    {
        public static IPromise<TranslatedItemResult<TDomain>> ToDomain<TProto, TDomain>(this IAsyncMultiTranslator<TProto, TDomain> translator, TProto proto)
        {
            var resultPromise = new Promise<TranslatedItemResult<TDomain>>();
            translator.ToDomain(proto.AsArray()).OnSuccess(r =>
            {
                // Single requires the batch to return exactly one item and throws inside this
                // callback otherwise.
                resultPromise.RaiseCompleted(new TranslatedItemResult<TDomain>(true, r.Items.Single()));
            }).OnFailure(r =>
            {
                resultPromise.RaiseCompleted(new TranslatedItemResult<TDomain>(false, default(TDomain)));
            });
            return resultPromise;
        }
    }
}
