using System;
using Common.Domain.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu.Items
{
    /// <summary>
    /// Base of the menu items. When the current culture changes, the item reloads its texts in
    /// <see cref="HandleCurrentCultureChanged"/> and then its title is raised as changed.
    /// </summary>
    public abstract class MenuItemViewModelBase : ViewModel, IMenuItemViewModel, ICurrentCultureChangedListener, IDisposable
    {
        #region Construction

        protected MenuItemViewModelBase(ICurrentCultureService currentCultureService)
        {
            _currentCultureService = currentCultureService;
            // Removed in Dispose.
            _currentCultureService.CurrentCultureChangedEvent.Subscribe(this);
        }

        #endregion

        #region IMenuItemViewModel

        public abstract bool IsVisible { get; }

        public abstract string Title { get; }

        public virtual MenuIconType? MenuIconType => null;

        public virtual bool IsDangerousAction => false;

        public IMobileCommand Command { get; protected set; }

        #endregion

        #region Methods

        /// <summary>
        /// Reloads the texts the item keeps in the new culture.
        /// </summary>
        protected abstract void HandleCurrentCultureChanged();

        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            HandleCurrentCultureChanged();
            RaisePropertyChanged(nameof(Title));
        }

        public virtual void Dispose()
        {
            _currentCultureService.CurrentCultureChangedEvent.Unsubscribe(this);
        }

        #endregion

        #region Fields

        private readonly ICurrentCultureService _currentCultureService;

        #endregion
    }
}
