/*
 * Renders an HTML string to plain text: the markup is parsed into a Spanned and only its
 * characters are returned, so tags are removed and styling is lost; null passes through as null.
 */
using Android.Content.Res;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class HtmlStringFormatConverter : ValueConverter<string, string>
    {
        public static readonly HtmlStringFormatConverter Instance = new HtmlStringFormatConverter();
        private HtmlStringFormatConverter() {}

        protected override string TypedConvert(string value, object parameter)
        {
            if (value == null)
            {
                return null;
            }

            // The two-argument FromHtml with ModeLegacy exists from API 24; older devices use the
            // single-argument overload.
            var textFrom = (int) Build.VERSION.SdkInt >= 24 ? Html.FromHtml(value, FromHtmlOptions.ModeLegacy) : Html.FromHtml(value);
            var resultSpannableString = new SpannableString(textFrom);
            return resultSpannableString.ToString();
        }
    }
}
