/*
 * Declares an asynchronous translator from one protobuf object to a domain result promise.
 */
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IAsyncTranslator<in TProto, TDomain>
    {
        IPromise<TranslatedItemResult<TDomain>> ToDomain(TProto proto);
    }
}
