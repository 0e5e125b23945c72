using Core.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// The app's binding context on Android.
    /// </summary>
    public interface IBindingContext : IMvxBindingContext
    {
        /// <summary>
        /// False stops the data context change notifications.
        /// </summary>
        bool RaiseOnDataContextChange { get; set; }
    }
}
