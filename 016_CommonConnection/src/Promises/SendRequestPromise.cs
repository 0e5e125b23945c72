using System;
using System.Threading;
using Common.Connection.Connection.CId.Translators;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Server;

namespace Common.Connection.Promises
{
    /// <summary>
    /// Completes with the response to a sent request: as a failure with the translated error for
    /// an error response, and with the connection error when no response came.
    /// </summary>
    public class SendRequestPromise : Promise<PromiseResultWithResponse>
    {
        private readonly Func<Error> _connectionErrorFactory;
        private readonly ICIdErrorTranslator _errorTranslator;

        public SendRequestPromise(IServerRequest serverRequest, ICIdErrorTranslator errorTranslator, Func<Error> connectionErrorFactory, CancellationToken? cancellationToken = null)
            : base(cancellationToken)
        {
            _errorTranslator = errorTranslator;
            _connectionErrorFactory = connectionErrorFactory;
            serverRequest.Complete += OnComplete;
        }

        private void OnComplete(OperationResultArgs operationResultArgs)
        {
            if (operationResultArgs.Exception != null)
            {
                RaiseCompleted(new PromiseResultWithResponse(null, _connectionErrorFactory()));
                return;
            }

            _errorTranslator.TryTranslate(operationResultArgs.Response, out var error);
            RaiseCompleted(new PromiseResultWithResponse(operationResultArgs.Response, error));
        }
    }
}
