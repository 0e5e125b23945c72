using Android.Views;
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewKeyboardExtensions
    {
        /// <summary>
        /// Hides the soft keyboard that the screen of <paramref name="self"/> shows, if any.
        /// </summary>
        public static void HideKeyboard(this View self)
        {
            if (self != null)
            {
                Resolver.Instance?.Resolve<IHideKeyboardUIThreadService>().HideKeyboard();
            }
        }
    }
}
