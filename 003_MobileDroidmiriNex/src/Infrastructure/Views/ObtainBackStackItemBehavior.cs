using System;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    /// <summary>
    /// Holds a view's back-stack entry while the view lives: made once the view is created, it
    /// initializes the view with the entry it holds; disposed, it releases the entry.
    /// </summary>
    public sealed class ObtainBackStackItemBehavior<TViewModel> : IDisposable
        where TViewModel : class
    {
        #region Fields

        private readonly IBackStackView _view;

        #endregion

        public ObtainBackStackItemBehavior(IBackStackView view)
        {
            _view = view;
            _view.Initialize();
        }

        public void Dispose()
        {
            _view.BackStackItem = null;
        }
    }
}
