using System;
using Android.App;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.MvxConfiguration;

namespace Mobile.Tests.App.Binding
{
    /// <summary>
    /// A view as the app's views bind: its binding behavior makes the set when the view model
    /// comes, hands it to CreateBindings and applies it.
    /// </summary>
    public sealed class BindableOwner<TViewModel> : IBindable<TViewModel>, IMvxLayoutInflaterHolder
    {
        private readonly Action<MvxFluentBindingDescriptionSet<BindableOwner<TViewModel>, TViewModel>> _createBindings;

        public BindableOwner(Action<MvxFluentBindingDescriptionSet<BindableOwner<TViewModel>, TViewModel>> createBindings)
        {
            _createBindings = createBindings;
            BindingContext = new Mobile.Droid.miriNex.MvxConfiguration.BindingContext(this, null);
        }

        public IMvxBindingContext BindingContext { get; }

        public TViewModel DataContext => (TViewModel)BindingContext.DataContext;

        public LayoutInflater LayoutInflater => LayoutInflater.From(Application.Context);

        public void CreateBindings(IBindingSet bindingSet) => _createBindings(((BindingSetWrapper<BindableOwner<TViewModel>, TViewModel>)bindingSet).BindingSet);

        public BindMode Prebind(TViewModel viewModel) => BindMode.Default;
    }
}
