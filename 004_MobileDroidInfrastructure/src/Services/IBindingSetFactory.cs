using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Services
{
    public interface IBindingSetFactory
    {
        IBindingSet Create<TView, TViewModel>(TView view)
            where TView : class, IMvxBindingContextOwner;
    }
}
