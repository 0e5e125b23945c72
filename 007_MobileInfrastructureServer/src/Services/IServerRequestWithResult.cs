using System;
using Common.Domain.Server;

namespace Mobile.Infrastructure.Server.Services
{
    /// <summary>
    /// A server request whose response also comes as a domain result.
    /// </summary>
    public interface IServerRequestWithResult<TResult> : IServerRequest
    {
        /// <summary>
        /// Raised with the translated response; never with null.
        /// </summary>
        event Action<TResult> SuccessWithResult;
    }
}
