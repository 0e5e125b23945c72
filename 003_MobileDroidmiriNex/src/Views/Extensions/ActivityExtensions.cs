/*
 * Forces the window's layout direction to RTL or LTR on Android versions below API 24, using a
 * cached culture service resolved from the root container.
 */
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.Core.Content;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ActivityExtensions
    {
        public static void InitLayoutDirection(this Activity activity)
        {
            // On API 24 and above the method returns without touching the layout direction.
            if ((int)Build.VERSION.SdkInt >= 24)
            {
                return;
            }
           
            var cachedCultureService = Common.Domain.Application.RootResolver.Instance.Resolve<IDroidCachedCultureUIThreadService>();

            // The direction is changed only when the culture is cached and the phone culture
            // differs from the app culture; otherwise the window keeps its default.
            if (!cachedCultureService.HasValue)
            {
                return;
            }

            if (!cachedCultureService.IsPhoneCultureDiffersFromAppCulture)
            {
                return;
            }

            activity.Window.NotNull().DecorView.LayoutDirection =
                cachedCultureService.IsRightToLeftLayout
                ? LayoutDirection.Rtl
                : LayoutDirection.Ltr;
        }
    }
}
