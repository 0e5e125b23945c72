using Android.Content;
using Android.Views.InputMethods;
using Core.Container.Attributes;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Infrastructure.Keyboard
{
    /// <summary>
    /// Hides the soft keyboard from the main activity's window.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IHideKeyboardUIThreadService))]
    public sealed class DroidHideKeyboardUIThreadService : IHideKeyboardUIThreadService
    {
        private readonly IMainThreadMainActivityProvider _mainActivityProvider;

        public DroidHideKeyboardUIThreadService(IMainThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public void HideKeyboard()
        {
            // Nothing to hide from while no activity is shown.
            var activity = _mainActivityProvider.MainActivity;
            var windowToken = activity?.Window.DecorView.WindowToken;
            if (windowToken != null)
            {
                ((InputMethodManager)activity.GetSystemService(Context.InputMethodService)).HideSoftInputFromWindow(windowToken, HideSoftInputFlags.None);
            }
        }
    }
}
