using System;

namespace Core.Binding.Bindings
{
    /// <summary>
    /// A binding whose source follows its binding context's data context.
    /// </summary>
    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { set; }
    }
}
