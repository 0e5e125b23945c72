using System;

namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Something that is ready to use only part of the time, and says when that changes.
    /// </summary>
    public interface IReadyStatusProvider
    {
        bool IsReady { get; }

        event Action Ready;
        event Action NotReady;
        event Action IsReadyChanged;
    }
}
