using System;

namespace Core.Binding.Core
{
    /// <summary>
    /// Runs the bindings' updates of their views on the thread that owns the views.
    /// </summary>
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action);
    }
}
