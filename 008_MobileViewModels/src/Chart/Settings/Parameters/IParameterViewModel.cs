using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    /// <summary>
    /// One editable parameter of a drawing's settings; its owner disposes it.
    /// </summary>
    public interface IParameterViewModel : IViewModel, IDisposable
    {
    }
}
