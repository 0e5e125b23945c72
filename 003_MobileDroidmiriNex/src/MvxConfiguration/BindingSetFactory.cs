using Core.Binding.BindingContext;
using Core.Container.Attributes;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
    /// <summary>
    /// Makes a view's binding set: a fluent set over the view's binding context, in a wrapper.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IBindingSetFactory))]
    public sealed class BindingSetFactory : IBindingSetFactory
    {
        public IBindingSet Create<TView, TViewModel>(TView view)
            where TView : class, IMvxBindingContextOwner
        {
            return new BindingSetWrapper<TView, TViewModel>(new MvxFluentBindingDescriptionSet<TView, TViewModel>(view));
        }
    }
}
