using Common.Domain.Promises;

namespace Common.Domain.Connection.Promises
{
    /// <summary>
    /// The outcome of a server call: it succeeded when no error came back.
    /// </summary>
    public class ServerResult : PromiseResult
    {
        #region Construction

        public ServerResult(Error error)
            : base(error == null)
        {
            Error = error;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null on success.
        /// </summary>
        public Error Error { get; }

        #endregion
    }
}
