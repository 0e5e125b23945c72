using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.ValueSources.Threading
{
    /// <summary>
    /// Shows the value of a value source to views; <see cref="Value"/> is raised as changed when
    /// the source's value changes.
    /// </summary>
    public interface IThreadSafeValueSourceViewModel<out T> : IViewModel, IDisposable
    {
        T Value { get; }
    }
}
