/*
 * Wraps a server request so that, when it completes with a response of type TProtoResponse, the
 * response is translated asynchronously and SuccessWithResult is raised with the domain value.
 * Complete and the explicitly implemented Success are forwarded to the wrapped request, so their
 * subscribers attach directly to it.
 */
using System;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Extensions;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Server;
using Mobile.Infrastructure.Server.Translators;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.Services
{
	public class ServerRequestWithResult<TProtoResponse, TResult> : IServerRequestWithResult<TResult> where TProtoResponse : class
	{
		private readonly IServerRequest _serverRequest;
		private readonly IAsyncTranslator<TProtoResponse, TResult> _translator;

		public ServerRequestWithResult(IServerRequest serverRequest, IAsyncTranslator<TProtoResponse, TResult> translator)
		{
			_serverRequest = serverRequest;
			_translator = translator;
			// Subscribed at construction, so completion is caught even before any caller attaches
			// to this wrapper's events.
			serverRequest.Complete += OnComplete;
		}

		public event Action<OperationResultArgs> Complete
		{
			add => _serverRequest.Complete += value;
			remove => _serverRequest.Complete -= value;
		}

		public event Action<TResult> SuccessWithResult;

		event Action IServerRequest.Success
		{
			add => _serverRequest.Success += value;
			remove => _serverRequest.Success -= value;
		}

		public string ClientMessageId => _serverRequest.ClientMessageId;

		private void OnComplete(OperationResultArgs operationResultArgs)
		{
			// A response of another type, or no response, leaves SuccessWithResult unraised; only
			// a successful translation goes on.
			if (operationResultArgs.TryGetResponse<TProtoResponse>(out var response))
				_translator.ToDomain(response).OnSuccess(OnResponseTranslated);
		}

		private void OnResponseTranslated(TranslatedItemResult<TResult> translatedItemResult)
		{
			var result = translatedItemResult.Item;
			if (result == null)
			{
				throw new InvalidOperationException("Value in success result never can be null");
			}

			SuccessWithResult.Raise(result);
		}
	}
}
