using System;
using Common.Domain.Application.Ready;
using Common.Domain.User;

namespace Common.Domain.Connection
{
    /// <summary>
    /// State of the main connection to the identity server: ready while connected, with the user
    /// logged in through it.
    /// </summary>
    public interface ICIdMainConnectionStatusProvider : IReadyStatusProvider
    {
        /// <summary>
        /// Null while no user is logged in.
        /// </summary>
        IUser LoggedInUser { get; }

        /// <summary>
        /// Raised after the server has sent a new profile of the logged-in user.
        /// </summary>
        event Action ProfileUpdated;
    }
}
