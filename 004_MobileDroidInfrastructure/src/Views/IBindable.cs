using Core.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A view bound to a view model of type <typeparamref name="TViewModel"/>.
    /// </summary>
    public interface IBindable<TViewModel> : IMvxBindingContextOwner
    {
        TViewModel DataContext { get; }

        void CreateBindings(IBindingSet bindingSet);

        /// <summary>
        /// Called once before binding, with the view model; decides whether binding waits.
        /// </summary>
        BindMode Prebind(TViewModel viewModel);
    }
}
