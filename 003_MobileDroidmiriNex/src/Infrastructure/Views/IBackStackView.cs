using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    /// <summary>
    /// A view that shows one entry of the back stack.
    /// </summary>
    public interface IBackStackView
    {
        IBackStackItem BackStackItem { get; set; }

        void Initialize();
    }
}
