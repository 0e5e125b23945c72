/*
 * Declares a factory that pairs a server request with an asynchronous translator, turning its
 * protobuf response into a typed result request.
 */
using Common.Domain.Connection;
using Common.Domain.Server;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Services
{
    public interface IServerRequestWithResultFactory<TProtoResponse, TResult> where TProtoResponse : class
    {
        IServerRequestWithResult<TResult> Create(IServerRequest serverRequest,
                                                 IAsyncTranslator<TProtoResponse, TResult> translator);
    }
}
