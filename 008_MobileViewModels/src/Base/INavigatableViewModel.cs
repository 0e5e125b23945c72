using System;

namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// A view model of a screen that navigation opens and closes; it is disposed once closed.
    /// </summary>
    public interface INavigatableViewModel : IViewModel, IDisposable
    {
    }
}
