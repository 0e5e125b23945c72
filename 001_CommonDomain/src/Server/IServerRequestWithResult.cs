using System;

namespace Common.Domain.Server
{
    /// <summary>
    /// A server request whose response is also handed on as a domain result.
    /// </summary>
    public interface IServerRequestWithResult<TResult> : IServerRequest
    {
        /// <summary>
        /// Raised with the translated response; never with null.
        /// </summary>
        event Action<TResult> SuccessWithResult;
    }
}
