/*
 * Picks a text direction for an editable string property: Number forces left-to-right, and every
 * other kind follows the locale, so numbers keep left-to-right order even in right-to-left
 * locales.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class StringPropertyKindToTextDirectionConverter : ValueConverter<StringPropertyKind, TextDirection>
    {
        public static readonly StringPropertyKindToTextDirectionConverter Instance = new StringPropertyKindToTextDirectionConverter();

        private StringPropertyKindToTextDirectionConverter() {}

        /// <summary>
        /// The binding parameter is ignored; only the property kind decides.
        /// </summary>
        protected override TextDirection TypedConvert(StringPropertyKind value, object parameter)
        {
            TextDirection textDirection;
            if (value == StringPropertyKind.Number)
            {
                textDirection = TextDirection.Ltr;
            }
            else
            {
                textDirection = TextDirection.Locale;
            }
            return textDirection;
        }
    }
}
