/*
 * Shows a view when the bound value equals the binding parameter, and otherwise makes it
 * Invisible, which keeps its layout space.
 */
using Android.Views;
using Core.Binding.Converters;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class EqualToVisibleNotEqualToInvisibleConverter : ValueConverter<object, ViewStates>
    {
        public static readonly EqualToVisibleNotEqualToInvisibleConverter Instance = new EqualToVisibleNotEqualToInvisibleConverter();

        private EqualToVisibleNotEqualToInvisibleConverter() {}

        protected override ViewStates TypedConvert(object value, object parameter)
        {
            // Static object.Equals treats two nulls as equal and otherwise uses value's Equals, so
            // a boxed int 1 does not match a long 1.
            if (!Equals(value, parameter))
            {
                return ViewStates.Invisible;
            }

            return ViewStates.Visible;
        }
    }
}
