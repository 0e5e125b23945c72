using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
    /// <summary>
    /// The fluent binding set of a view, as the binding behavior hands it to the view.
    /// </summary>
    public sealed class BindingSetWrapper<TView, TViewModel> : IBindingSet
        where TView : class, IMvxBindingContextOwner
    {
        public BindingSetWrapper(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            BindingSet = bindingSet;
        }

        public MvxFluentBindingDescriptionSet<TView, TViewModel> BindingSet { get; }

        public void Apply()
        {
            BindingSet.Apply();
        }
    }
}
