using Common.Domain.Promises;

namespace Common.Domain.Connection.Promises
{
    /// <summary>
    /// The outcome of a server request: its response, and the error when it failed.
    /// </summary>
    public class PromiseResultWithResponse : PromiseResult
    {
        public PromiseResultWithResponse(bool succeed, object response, Error error) : base(succeed)
        {
            Response = response;
            Error = error;
        }

        /// <summary>
        /// The response message; null when no response came.
        /// </summary>
        public object Response { get; }

        /// <summary>
        /// Null on success.
        /// </summary>
        public Error Error { get; }
    }
}
