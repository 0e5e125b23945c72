/*
 * Shows a view when the bound string is null or empty, and removes it from the layout with Gone
 * otherwise; a string of spaces counts as content and so gives Gone.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class NullOrEmptyStringToVisibleOtherwiseGoneConverter : ValueConverter<string, ViewStates>
    {
        public static readonly NullOrEmptyStringToVisibleOtherwiseGoneConverter Instance = new NullOrEmptyStringToVisibleOtherwiseGoneConverter();

        private NullOrEmptyStringToVisibleOtherwiseGoneConverter() {}

        protected override ViewStates TypedConvert(string value, object parameter)
        {
            return String.IsNullOrEmpty(value)
                ? ViewStates.Visible
                : ViewStates.Gone;
        }
    }
}
