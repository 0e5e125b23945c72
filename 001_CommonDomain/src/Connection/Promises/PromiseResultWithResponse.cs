namespace Common.Domain.Connection.Promises
{
    /// <summary>
    /// The outcome of a request: the server's response message, or the error it ended with.
    /// </summary>
    public class PromiseResultWithResponse : ServerResult
    {
        #region Construction

        public PromiseResultWithResponse(object response, Error error)
            : base(error)
        {
            Response = response;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The response message; null when the request failed.
        /// </summary>
        public object Response { get; }

        #endregion
    }
}
