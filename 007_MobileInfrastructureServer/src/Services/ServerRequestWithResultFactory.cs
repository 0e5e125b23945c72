/*
 * Creates a ServerRequestWithResult around a request and a translator; the wrapper subscribes to
 * the request's completion when it is constructed, so creating it starts listening for the
 * response.
 */
using Common.Domain.Connection;
using Common.Domain.Server;
using Mobile.Infrastructure.Server.Translators;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.Services
{
	public class ServerRequestWithResultFactory<TProtoResponse, TResult> : IServerRequestWithResultFactory<TProtoResponse, TResult> where TProtoResponse : class
	{
		public IServerRequestWithResult<TResult> Create(IServerRequest serverRequest, IAsyncTranslator<TProtoResponse, TResult> translator)
		{
			return new ServerRequestWithResult<TProtoResponse, TResult>(serverRequest, translator);
		}
	}
}
