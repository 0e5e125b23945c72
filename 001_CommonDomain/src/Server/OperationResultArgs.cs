using System;

namespace Common.Domain.Server
{
    /// <summary>
    /// How a request ended: with a response message, or with an exception.
    /// </summary>
    public class OperationResultArgs
    {
        private readonly object _response;

        public OperationResultArgs(object response, Exception exception)
        {
            _response = response;
            Exception = exception;
        }

        public Exception Exception { get; }

        /// <summary>
        /// True when the request ended with a response rather than a failure.
        /// </summary>
        public bool Succeed => Exception == null;

        public object Response => _response;

        /// <summary>
        /// Gives the response when it is of the type asked for.
        /// </summary>
        public bool TryGetResponse<TResponse>(out TResponse response) where TResponse : class
        {
            response = _response as TResponse;
            return response != null;
        }
    }
}
