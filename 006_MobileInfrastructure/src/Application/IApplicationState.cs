using System;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// A state of the app or of one of its screens that is either active or not.
    /// </summary>
    public interface IApplicationState
    {
        bool IsActive { get; }

        /// <summary>
        /// Raised when <see cref="IsActive"/> turns true.
        /// </summary>
        event Action Activated;

        /// <summary>
        /// Raised when <see cref="IsActive"/> turns false.
        /// </summary>
        event Action Deactivated;
    }
}
