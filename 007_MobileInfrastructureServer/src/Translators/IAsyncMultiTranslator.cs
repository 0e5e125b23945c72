/*
 * Declares an asynchronous translator that turns a sequence of protobuf objects into domain items
 * through a promise.
 */
using System.Collections.Generic;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IAsyncMultiTranslator<in TProto, TDomain>
    {
        IPromise<TranslatedItemsResult<TDomain>> ToDomain(IEnumerable<TProto> protoObjects);
    }
}
