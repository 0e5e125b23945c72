using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Creates the binding set in which a view describes its bindings.
    /// </summary>
    public interface IBindingSetFactory
    {
        IBindingSet Create<TView, TViewModel>(TView view)
            where TView : class, IMvxBindingContextOwner;
    }
}
