/*
 * Hides the soft keyboard by asking the input method manager to close input for the main activity
 * window's token. It runs directly and does not dispatch to another thread.
 */
using Android.Content;
using Android.Views.InputMethods;
using Core.Container.Attributes;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Infrastructure.Services
{
    /// <summary>
    /// Hides the keyboard of the main activity's window, if the activity is there.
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
            var activity = _mainActivityProvider.MainActivity;
            // With no activity the manager is null, so the next call is skipped and the window is
            // never touched.
            var inputMethodManager = (InputMethodManager)activity?.GetSystemService(Context.InputMethodService);
            // The decor view's token identifies the whole window, so the keyboard closes whichever
            // view in that window has focus.
            inputMethodManager?.HideSoftInputFromWindow(activity.Window.DecorView.WindowToken, HideSoftInputFlags.None);
        }
    }
}
