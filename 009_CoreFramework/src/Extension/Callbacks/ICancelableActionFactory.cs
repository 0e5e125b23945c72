using System;
using System.Threading;

namespace Core.Framework.Extension.Callbacks
{
    /// <summary>
    /// Wraps callbacks so that they can be cancelled before they run and awaited through a task.
    /// </summary>
    public interface ICancelableActionFactory
    {
        ICancelableActionWithTask Create(Action action, CancellationToken cancellationToken);
    }
}
